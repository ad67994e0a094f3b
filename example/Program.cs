// The start: dotnet run --project example -- SCENE [--android] [--lang LANGUAGE] [--seed N] [--versus bluetooth|google]
// Reads commands from standard input (see Host.cs) until the input ends or the game quits; the scene loads
// before the first command that is not `pref`, so saved data given first is there when the game starts.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.Error.WriteLine("usage: example SCENE [--android] [--lang LANGUAGE] [--seed N] [--versus bluetooth|google]   (scenes: " + string.Join(", ", Scenes.Names) + ")");
			return 2;
		}
		for (int i = 1; i < args.Length; i++)
		{
			if (args[i] == "--android") Application.platform = RuntimePlatform.Android;
			else if (args[i] == "--lang") Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true);
			else if (args[i] == "--seed") UnityEngine.Random.seed = int.Parse(args[++i]);
			else if (args[i] == "--versus" && args[i + 1] == "bluetooth") { GlobalData.mBluetoothCheck = true; i++; }
			else if (args[i] == "--versus" && args[i + 1] == "google") { GlobalData.mGoogleMultiCheck = true; i++; }
			else { Console.Error.WriteLine("unknown option " + args[i]); return 2; }
		}
		Engine.SceneBuilder = Scenes.Build;
		var host = new Host(args[0]);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) host.Run(line);
		host.Load();
		return 0;
	}
}
