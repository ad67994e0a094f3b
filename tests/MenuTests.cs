using System;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

/// <summary>The menu demo, the single-play transition and lives.</summary>
public class MenuTests
{
	static string Place(string output, string name, string position)
	{
		return Regex.Match(output, "object " + Regex.Escape(name) + "\nactive (True|False)\nposition " + Regex.Escape(position)).Value;
	}

	[Fact]
	public void MenuDemoBlocksComeFromEachSideByTheirRoundAndLeaveTheirQuarksAsPrintPieces()
	{
		string output = Run.Example("MainMenu --seed 1",
			"wait 0.5", "show Block(Clone)", "show BlockDownPos", "show StarBackGround0", "show StarBackGround2",
			"wait 10", "show Block(Clone)",
			"wait 8.5", "show Block(Clone)", "show BlockUpPos", "show PrintQuarkRed(Clone)",
			"wait 13", "show Block(Clone)");
		string[] parts = output.Split("object Block(Clone)");

		// First round: from below at 60 units a second, the down anchor with it, three blue quarks riding it.
		Assert.Contains("position (0, -341, 0)", parts[1]);
		Assert.Contains("children QuarkBlue(Clone), QuarkBlue(Clone), QuarkBlue(Clone)", parts[1]);
		Assert.NotEmpty(Place(output, "BlockDownPos", "(0, -341, 0)"));
		// Stars on a menu rectangle move away once and are scaled; others stay.
		Assert.Empty(Place(output, "StarBackGround0", "(0, 350, 80)"));
		Assert.Contains("scale (0.6, 0.6, 1)", output.Split("object StarBackGround0")[1]);
		Assert.NotEmpty(Place(output, "StarBackGround2", "(250, 500, 80)"));
		// Round 2 warps to the up anchor, round 3 to the left one, round 0 to the right one.
		Assert.Contains("position (0, 430, 0)", parts[2]);
		Assert.Contains("position (-250, 180, 0)", parts[3]);
		Assert.Contains("position (250, 180, 0)", parts[4]);
		// The anchors snapped back for the new block; the red quarks became print pieces at the centre.
		Assert.NotEmpty(Place(output, "BlockUpPos", "(0, 430, 0)"));
		Assert.NotEmpty(Place(output, "PrintQuarkRed(Clone)", "(-52, 242, 0)"));
	}

	[Fact]
	public void StarsKeepTheirScaleOncePastTheTopScoreBand()
	{
		string output = Run.Example("MainMenu --seed 1", "pref MyTotalScore 4000000", "wait 0.1", "show StarBackGround0", "show StarBackGround1");

		Assert.Equal(2, Regex.Matches(output, @"scale \(1, 1, 1\)").Count);
	}

	[Fact]
	public void SingleGameSlidesTheMenuOffFadesTheBlueprintInAndLoadsMainGameAfterSixSeconds()
	{
		string output = Run.Example("SingleGame", "pref TutorialClear 1",
			"wait 0.6", "show Block(Clone)", "show UpPos",
			"wait 2", "show SinglePlay", "show Setting", "show Title", "show SingleBackground", "show Prize2_1",
			"wait 3.35", "show", "wait 0.1");

		Assert.Contains("object Block(Clone)\nactive False", output);
		Assert.Contains("object UpPos\nactive True", output);
		Assert.NotEmpty(Place(output, "SinglePlay", "(-1075, -105, 0)"));
		Assert.NotEmpty(Place(output, "Setting", "(1075, -105, 0)"));
		Assert.NotEmpty(Place(output, "Title", "(0, 1275, 0)"));
		Assert.Contains("color RGBA(0, 0, 0, 0.847)", output);
		Assert.Contains("tint RGBA(1, 1, 1, 0.532)", output);
		Assert.Contains("scene SingleGame", output);
		Assert.EndsWith("load MainGame\n", output);
	}

	/// <summary>The saved clock some minutes before now, away from a minute's end so a run stays in one minute.</summary>
	static string ClockAgo(int minutesAgo)
	{
		while (DateTime.Now.Second >= 58) Thread.Sleep(200);
		DateTime saved = DateTime.Now.AddMinutes(-minutesAgo);
		return "pref Year " + saved.Year + "\npref Month " + saved.Month + "\npref Day " + saved.Day + "\npref Hour " + saved.Hour + "\npref Minute " + saved.Minute;
	}

	static string RunAt(int minutesAgo, string args, params string[] input)
	{
		return Run.Example(args, ClockAgo(minutesAgo), string.Join("\n", input));
	}

	[Fact]
	public void CountdownShowsTimeToTheNextLifeAndHeartCheckGivesTheDueOnesAndMovesTheClockOn()
	{
		// 45 minutes after the clock with no hearts: 14 minutes to the next life; two are due.
		string output = RunAt(45, "MainMenu", "pref Heart 0", "wait 0.1", "show",
			"send MainMenuMgr HeartCheck", "wait 0.1", "show", "send MainMenuMgr HeartCheck", "show");
		string[] shows = output.Split("scene MainMenu");

		Assert.Contains("hearts 0", shows[1]);
		Assert.Matches(@"text HeartPlusText: 14:\d\d\n", shows[1]);
		Assert.Contains("hearts 2", shows[2]);
		Assert.Matches(@"text HeartPlusText: 14:\d\d\n", shows[2]);
		// The clock moved on by the 40 minutes given, so nothing more is due yet.
		Assert.Contains("hearts 2", shows[3]);
		// Exactly 40 minutes after the clock a new 20-minute wait begins.
		Assert.Matches(@"text HeartPlusText: 19:\d\d\n", RunAt(40, "MainMenu", "pref Heart 0", "wait 0.1", "show"));
	}

	[Fact]
	public void MainGameCountdownReachingZeroGivesTheDueLifeThroughMainGameMgr()
	{
		// 19 minutes after the clock the countdown reads 00:ss; at 00:00, in the minute's last second, it asks for the check.
		string clock = ClockAgo(19);
		string output = Run.Example("MainGame", w =>
		{
			w.WriteLine(clock + "\npref TutorialClear 1\npref Heart 1\nwait 0.1\nshow");
			w.Flush();
			while (DateTime.Now.Second < 59) Thread.Sleep(50);
			w.WriteLine("wait 0.5\nshow");
		});
		string[] shows = output.Split("scene MainGame");

		Assert.Contains("hearts 1", shows[1]);
		Assert.Matches(@"text HeartPlusText: 00:\d\d\n", shows[1]);
		Assert.Contains("hearts 2", shows[2]);
	}

	[Fact]
	public void HeartCheckStopsAtTheTablesHeartCountCountsFromTheSavedDayAndTheCountdownHides()
	{
		string output = RunAt(65, "MainMenu", "pref Heart 1", "wait 0.1", "send MainMenuMgr HeartCheck", "wait 0.1", "show");

		Assert.Contains("hearts 3", output);
		Assert.DoesNotContain("HeartPlusText", output);
		// A clock saved this time yesterday: a day has passed, so all lives are due.
		Assert.Contains("hearts 3", RunAt(24 * 60, "MainMenu", "pref Heart 1", "wait 0.1", "send MainMenuMgr HeartCheck", "show"));
	}

	[Fact]
	public void HeartMissingShowsTheTimeLeftLocalizedOnAndroidAndClosesAfterThreeSecondsOrOnATap()
	{
		// 45 minutes after the clock, across the hour or not: 14 minutes left.
		string pc = RunAt(45, "MainMenu", "wait 0.1", "show", "tap 320 0", "show HeartMissing", "tap 0 0", "show HeartMissing");
		Assert.Matches(@"text PcHeartText: 14:\d+ till \+1 life\.\n", pc);
		Assert.Contains("color RGBA(1, 1, 1, 0.5)", pc);
		Assert.EndsWith("no object HeartMissing\n", pc);
		Assert.Single(Regex.Matches(pc, "(?m)^object HeartMissing"));

		string korean = RunAt(0, "MainMenu --android --lang Korean", "wait 2.9", "show", "wait 0.2", "show HeartMissing");
		Assert.Matches(@"text AndroidHeartText: \+1 생명 추가 까지\\n19:\d+\n", korean);
		Assert.DoesNotContain("PcHeartText", korean);
		Assert.EndsWith("no object HeartMissing\n", korean);
	}
}
