using System.Linq;
using Xunit;

/// <summary>The tutorial that a first MainGame plays (TutorialMgr, MainGameTextMgr, StartText).</summary>
public class TutorialTests
{
	// From a fresh start to step 1: the intro fades in, a touch starts the fast demo, its clear brings step 1's block.
	static readonly string[] ToStepOne = { "wait 6", "tap 0 0", "wait 21", "show" };

	static string[] Input(params string[] more) { return ToStepOne.Concat(more).ToArray(); }

	[Fact]
	public void EveryStepWaitsForItsGestureThenTheClearSavesAndLoadsTheMenu()
	{
		string output = Run.Example("MainGame", Input(
			"tap 0 -300", "swipe 100 -300 100 -100", "wait 6", "show",   // touch to start, slide up
			"tap 200 -300", "wait 2", "tap -200 -300", "wait 12", "show", // turn right, then left
			"tap 250 180", "wait 3", "show",                             // teleport right
			"swipe 250 75 50 75", "wait 4", "show",                      // slide left
			"tap -250 180", "wait 3", "show",                            // teleport left
			"swipe -250 75 -50 75", "wait 14", "show",                   // slide right; the gravity note
			"tap 0 0", "wait 2", "tap 0 0", "wait 1", "tap 0 0", "wait 3", "show", // the notes, one tap each
			"swipe 0 100 0 -200", "wait 13", "show",                     // slide down; the star note
			"tap 0 0", "wait 3", "show", "tap 0 0", "wait 10", "show",    // two overlaps
			"tap 0 0", "wait 12", "show", "wait 4", "show"));             // three overlaps, the end

		int at = 0;
		foreach (string line in new[] { "tutorial 1", "text PcSlideUpText: Slide to direct", "tutorial 2", "text PcRotRightText:",
			"tutorial 3", "text PcTeleportRightText:", "tutorial 4", "text PcSlideLeftText:", "tutorial 5", "text StTeleportLeftText:",
			"tutorial 6", "text StSlideRightText:", "tutorial 7", "text PcBlockDelText:", "text StSlideDownText:", "tutorial 8",
			"text StStarText:", "text StTwoOverLapText:", "tutorial 9", "text StThreeOverLapText:", "tutorial 10",
			"text PcClearText: Congratulation!", "load MainMenu" })
		{
			int next = output.IndexOf(line, at);
			Assert.True(next >= 0, "missing after position " + at + ": " + line + "\n" + output);
			at = next;
		}
		Assert.Contains("tutorial cleared\n", output.Substring(at));
	}

	[Fact]
	public void AGestureOutOfTurnDoesNotAdvance()
	{
		// Step 1 wants a slide up: a tap on the right (a turn) is not it, and the block comes in unturned.
		string stepOne = Run.Example("MainGame", Input("tap 0 -300", "tap 200 -300", "wait 1", "show"));
		Assert.DoesNotContain("sound mTrunSound", stepOne);
		Assert.Contains("tutorial 1", stepOne.Substring(stepOne.LastIndexOf("scene MainGame")));

		// Step 2 wants the right turn first: a left tap before it neither turns nor moves on.
		string stepTwo = Run.Example("MainGame", Input("tap 0 -300", "swipe 100 -300 100 -100", "wait 6", "tap -200 -300", "wait 2", "show"));
		string last = stepTwo.Substring(stepTwo.LastIndexOf("scene MainGame"));
		Assert.DoesNotContain("sound mTrunSound", stepTwo);
		Assert.Contains("tutorial 2", last);
		Assert.Contains("text PcRotRightText:", last);
		Assert.DoesNotContain("text PcRotLeftText:", last);
	}

	[Fact]
	public void SkipEndsTheTutorialButAPressReleasedOffTheButtonDoesNot()
	{
		string output = Run.Example("MainGame", Input("swipe 290 -580 0 0", "wait 1", "show", "tap 290 -580", "show"));

		string cancelled = output.Substring(0, output.IndexOf("load MainMenu"));
		Assert.Contains("tutorial 1", cancelled.Substring(cancelled.LastIndexOf("scene MainGame")));
		Assert.Contains("load MainMenu\nscene MainMenu\nscore 400\nhearts 3\ntimescale 1\nstarhearts 0\ntutorial cleared\n", output);
	}

	[Fact]
	public void StartTextBlinksAndCaptionsFollowTheDevice()
	{
		// Off Android: the sprite text, on for 50 frames, then off; the system-font start caption hidden.
		string pc = Run.Example("MainGame", "wait 0.75", "show", "wait 0.15", "show", "show SysStartText");
		Assert.Contains("text StartSpriteText: Touch to start", pc.Substring(0, pc.LastIndexOf("scene MainGame")));
		Assert.DoesNotContain("text StartSpriteText:", pc.Substring(pc.LastIndexOf("scene MainGame")));
		Assert.DoesNotContain("text AndroidStartText:", pc);
		Assert.Contains("object SysStartText\nactive False", pc);

		// Android: the system-font text and captions in the device language; the sprite set hidden.
		string korean = Run.Example("MainGame --android --lang Korean", "wait 0.75", "show", "wait 0.15", "show");
		Assert.Contains("text StartSysText: 화면 터치해서 시작", korean.Substring(0, korean.LastIndexOf("scene MainGame")));
		Assert.DoesNotContain("text StartSysText:", korean.Substring(korean.LastIndexOf("scene MainGame")));
		Assert.Contains("text AndroidStartText: 태초에 빛이 있으라", korean);
		Assert.DoesNotContain("text PcStartText:", korean);

		// A language the captions do not list gets the English ones.
		Assert.Contains("text AndroidStartText: Let there be light", Run.Example("MainGame --android --lang German", "show"));
	}
}
