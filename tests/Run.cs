using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Runs the example program, as a user would, on a scene with the given input; returns what it printed.</summary>
public static class Run
{
	public static string Example(string args, params string[] input)
	{
		return Example(args, w => w.Write(string.Join("\n", input) + "\n"));
	}

	/// <summary>As above, with the input written as the run goes (it may wait on the real clock).</summary>
	public static string Example(string args, System.Action<StreamWriter> input)
	{
		var start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(System.AppContext.BaseDirectory, "example.dll") + "\" " + args)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
		};
		using (Process p = Process.Start(start))
		{
			var error = p.StandardError.ReadToEndAsync();
			var read = p.StandardOutput.ReadToEndAsync();
			input(p.StandardInput);
			p.StandardInput.Close();
			string output = read.Result;
			Assert.True(p.WaitForExit(120000), "the example did not end");
			Assert.True(p.ExitCode == 0, "exit " + p.ExitCode + ": " + error.Result);
			return output;
		}
	}

	/// <summary>How many printed lines are exactly this line.</summary>
	public static int Count(string output, string line) { return Regex.Matches(output, "^" + Regex.Escape(line) + "$", RegexOptions.Multiline).Count; }
}
