/*
 * Drives the MainGame scene of the example program as a user would, through Run.Example, and
 * checks the printed trace of objects, sounds, scores and prefs. Most tests go through Play, which
 * puts the Start input first. That input sets the TutorialClear pref so the tutorial is skipped,
 * lets the black quark tip close, and taps to begin. The extra input that follows then acts on
 * live play. Where an assertion needs to know when something happened, the output is cut at a
 * marker line, such as a sound or a scene header, and each side is checked on its own.
 */
using System.Linq;
using Xunit;

/// <summary>Solo play in MainGame after the tutorial: block control, landing, blueprint cycle, clears, dead zones, tips, star heart.</summary>
public class MainGameTests
{
	// The tip closes 278 frames in; the first release then starts play.
	static readonly string[] Start = { "pref TutorialClear 1", "wait 5", "tap 0 -500" };

	/// <summary>
	/// Options such as "--seed 1" follow the scene name, so random block contents repeat from run
	/// to run. With no options the argument string is just "MainGame " with a trailing space.
	/// </summary>
	static string Play(string options, params string[] input) { return Run.Example("MainGame " + options, Start.Concat(input).ToArray()); }

	/// <summary>Each block is swiped up as soon as it takes input, which fills the blueprint fast.</summary>
	static string[] Swipes(int blocks) { return Enumerable.Range(0, blocks).SelectMany(i => new[] { "wait 1.2", "swipe 0 -400 0 -200" }).ToArray(); }

	[Fact]
	public void FirstReleaseStartsPlayAndTheBlockMovesTurnsAndWarps()
	{
		// Calls Run.Example directly instead of Play, so the state before the first tap can be
		// shown as well as the state after it.
		string output = Run.Example("MainGame", "pref TutorialClear 1", "wait 5", "show", "tap 0 -500", "show", "show StartText", "show BtnPauseParent",
			"wait 1", "show Block(Clone)", "wait 1", "show Block(Clone)", "tap -200 -500", "show Block(Clone)",
			"tap -250 180", "show BlockLeftPos", "show BlockPointEffect", "wait 0.6", "show BlockLeftPos", "show BlockPointEffect");

		// Everything printed before the first mButtonSound line is from before the starting tap,
		// so time must still be slowed to 0.1 there and back at 1 afterwards.
		Assert.Contains("timescale 0.1", output.Substring(0, output.IndexOf("sound mButtonSound")));
		Assert.Contains("timescale 1", output.Substring(output.IndexOf("sound mButtonSound")));
		Assert.Contains("object StartText\nactive False", output);
		Assert.Contains("object BtnPauseParent\nactive True", output);
		// The two shows one second apart differ by 60 units (-30.6 to 29.4), which matches the 60
		// per second block move speed from the level table.
		Assert.Contains("position (0, -30.6, 0)", output);
		Assert.Contains("position (0, 29.4, 0)", output);
		Assert.Contains("sound mTrunSound\nobject Block(Clone)\nactive True\nposition (0, 31.4, 0)\nscale (1, 1, 1)\nangle 90", output);
		// A tap at (-250, 180) warps the block to the left anchor, where it starts at scale 0.8
		// with the point effect on.
		Assert.Contains("sound mWarpSound\nobject BlockLeftPos\nactive True\nposition (-230, 180, 0)\nscale (0.8, 0.8, 1)", output);
		Assert.Contains("object BlockPointEffect\nactive True", output);
		// After 0.6 s at 60 units per second, the block has moved 36 units to the right (-230 + 36
		// = -194) and is back at full scale.
		Assert.Contains("object BlockLeftPos\nactive True\nposition (-194, 180, 0)\nscale (1, 1, 1)", output);
		Assert.Contains("object BlockPointEffect\nactive False", output);
	}

	[Fact]
	public void SwipeSendsTheBlockToTheOppositeAnchorAndSlidesItUntilItIsDestroyedAndTheNextComes()
	{
		// The swipe runs upward on screen, from y -400 to y -200, after the block has had a second
		// to take input.
		string output = Play("", "wait 1", "show BlockDownPos", "swipe 0 -400 0 -200", "show Block(Clone)", "wait 0.1", "show Block(Clone)", "wait 1", "show Block(Clone)");

		Assert.Contains("object BlockDownPos\nactive True\nposition (0, -89.6, 0)", output);
		Assert.Contains("sound mSlideSound\nobject Block(Clone)\nactive True\nposition (0, -86.6, 0)", output);
		Assert.Contains("position (0, 9.4, 0)", output);
		// One second later the block at -370 is the next one, so the slid block has been destroyed
		// and replaced.
		Assert.Contains("position (0, -370, 0)", output);
		Assert.Contains("children BlockPointEffect, QuarkRed(Clone), QuarkRed(Clone), QuarkRed(Clone), QuarkRed(Clone)", output);
	}

	[Fact]
	public void SideMeetingAPiecePlaysTheWarningAndStopsTurningUntilAWarp()
	{
		// "mark" is not a command the example knows. Its echoed error line splits the output into
		// the part before the three taps and the part after them.
		string output = Play("", "wait 1.2", "swipe 0 -400 0 -200", "wait 15", "mark", "tap -200 -500", "tap -250 180", "tap -200 -500", "show Block(Clone)");

		string after = output.Substring(output.IndexOf("unknown command: mark"));
		Assert.Equal(2, Run.Count(output.Substring(0, output.IndexOf("unknown command: mark")), "sound mWarningSound"));
		// The turn sound comes only after the warp sound, so the first tap at (-200, -500) did not
		// turn the block while it was against a piece.
		Assert.Contains("unknown command: mark\nsound mWarpSound\nsound mTrunSound\nobject Block(Clone)", after);
		Assert.Contains("angle 90", after);
	}

	[Fact]
	public void BlocksComeInTheCodedOrderAndQuarksAreAbsorbedLeftOrFrozen()
	{
		// Runs without Start so the first block can be shown 0.1 s in, before the tip closes. The
		// block is turned twice and then left to land.
		string turned = Run.Example("MainGame", "pref TutorialClear 1", "wait 0.1", "show Block(Clone)", "wait 4.9", "tap 0 -500", "tap -200 -500", "tap -200 -500",
			"wait 3.3", "show PrintQuarkEffect(Clone)", "wait 1.2", "show PrintQuarkEffect(Clone)", "show QuarkBlueHit01", "show BluePrintBlock", "show Block(Clone)");
		Assert.Contains("children BlockPointEffect, QuarkBlue(Clone), QuarkBlue(Clone), QuarkBlue(Clone)", turned);
		Assert.Contains("object PrintQuarkEffect(Clone)\nactive True\nposition (0, 180, 0)", turned);
		// 1.2 s later the print effect has gone, and the blueprint holds the three blue print
		// pieces.
		Assert.Contains("no object PrintQuarkEffect(Clone)", turned);
		Assert.Contains("object QuarkBlueHit01\nactive True\nposition (0, 180, 0)\nscale (1, 1, 1)\nangle 0\nvisible True", turned);
		Assert.Contains("children PrintQuarkBlue(Clone), PrintQuarkBlue(Clone), PrintQuarkBlue(Clone)\n", turned);
		Assert.Contains("children BlockPointEffect, QuarkRed(Clone), QuarkRed(Clone), QuarkRed(Clone), QuarkRed(Clone)", turned);

		// Here the block comes in unturned, so its red quark lands in the blueprint at (-50, 71)
		// while the next block carries one red and one blue quark.
		string straight = Play("", "wait 14", "show PrintQuarkRed(Clone)", "show Block(Clone)", "wait 6", "show QuarkRedHit01");
		Assert.Contains("object PrintQuarkRed(Clone)\nactive True\nposition (-50, 71, 0)", straight);
		Assert.Contains("children BlockPointEffect, QuarkRed(Clone), QuarkBlue(Clone)", straight);
		Assert.Contains("object QuarkRedHit01\nactive True\nposition (-50, 71, 0)\nscale (1, 1, 1)\nangle 0\nvisible True", straight);
	}

	[Fact]
	public void AfterAClearTheBlueprintStepsWithTheOppositeGravityZoneAndItsSound()
	{
		// With seed 1, eight quick swipes are enough to clear the blueprint. The following shows
		// catch the gravity zone and one red print piece just before and just after it moves.
		string output = Play("--seed 1", Swipes(8).Concat(new[] { "wait 1.2", "show GravityZoneDown", "show PrintQuarkRed(Clone)", "wait 0.05", "show PrintQuarkRed(Clone)", "wait 4" }).ToArray());

		Assert.Contains("object GravityZoneDown\nactive True", output);
		Assert.Contains("position (-50, 94, 0)", output);
		// The red print piece moves from y 94 to y 109 within 0.05 s, pulled by the gravity zone.
		Assert.Contains("position (-50, 109, 0)", output);
		// Each of the eight landings plays the gravity sound once.
		Assert.Equal(8, Run.Count(output, "sound mGravitySound"));
	}

	[Fact]
	public void SingleClearScoresFourHundredAndTheScoreTurnsGoldPastTheHighScore()
	{
		// The same input is reused for the run with a saved high score further down, so both runs
		// reach the same 400-point clear.
		string[] input = Swipes(8).Concat(new[] { "wait 1.3", "show", "show ScoreText", "show StarEffect", "wait 3.1", "show StarEffect" }).ToArray();
		string output = Play("--seed 1", input.Concat(Swipes(8)).Concat(new[] { "wait 0.5", "show ScoreStarEffect" }).ToArray());

		Assert.Contains("sound mDeleteSound", output);
		Assert.Contains("score 400", output);
		Assert.Contains("text ScoreText: 400", output);
		Assert.Contains("sound mHighSnd", output);
		// With no saved high score, 400 beats it, so the score text turns gold and mHighSnd plays.
		Assert.Contains("text color RGBA(1, 0.843, 0, 0.949)", output);
		Assert.Contains("object StarEffect\nactive True", output);
		Assert.Contains("object StarEffect\nactive False", output);
		// The score effect faded out after the first clear shows again on the next one.
		Assert.Contains("object ScoreStarEffect\nactive True", output);

		// The MyHighScore pref comes before Start so it is saved before play begins. 400 stays
		// below 1000, so the text stays white and there is no high-score sound.
		string known = Run.Example("MainGame --seed 1", new[] { "pref MyHighScore 1000" }.Concat(Start).Concat(input).ToArray());
		Assert.Contains("score 400", known);
		Assert.DoesNotContain("sound mHighSnd", known);
		Assert.Contains("text color RGBA(1, 1, 1, 1)", known);
	}

	[Fact]
	public void WalledTopRowHeldFourSecondsEndsTheGameOnce()
	{
		// Two turns leave the block against the top row. Waiting 8 s is well past the 4 s hold,
		// and the extra 6 s shows that the end sound is not repeated.
		string output = Play("", "tap -200 -500", "tap -200 -500", "wait 8", "show GameOverCore(Clone)", "wait 6");

		Assert.Equal(1, Run.Count(output, "sound mEndSound"));
		Assert.Contains("object GameOverCore(Clone)\nactive True\nposition (0, 232, 69)", output);
		// The left edge blocked after a slide left; sliding back breaks the block for a moment, and the wait starts again.
		string left = Play("", "tap 250 180", "wait 1.6", "tap 250 180", "wait 1.3", "swipe 100 -400 -100 -400", "wait 1.5", "swipe -100 -400 100 -400",
			"wait 2.9", "show GameOverCore(Clone)", "wait 2", "show GameOverCore(Clone)");
		// After the slide back, the game over is still absent 2.9 s later and appears within the
		// next 2 s. This shows the 4 s wait restarted after the block broke.
		Assert.Contains("no object GameOverCore(Clone)\nsound mEndSound\nobject GameOverCore(Clone)\nactive True\nposition (-52, 180, 69)", left);
	}

	[Fact]
	public void BlackQuarkTipShowsInTheDeviceLanguageThenSlowsTheGame()
	{
		// The tip is still up at 4.55 s and gone by 4.65 s. Each show prints a "scene MainGame"
		// header, so the last header divides the two states.
		string output = Run.Example("MainGame", "pref TutorialClear 1", "wait 4.55", "show", "wait 0.1", "show");
		string shown = output.Substring(0, output.LastIndexOf("scene MainGame"));
		Assert.Contains("timescale 1\n", shown);
		Assert.Contains("text BlackSpriteText: This special quark moves freely\\nand eliminates dead quark\\nupon collision", shown);
		string closed = output.Substring(output.LastIndexOf("scene MainGame"));
		Assert.Contains("timescale 0.1", closed);
		Assert.DoesNotContain("BlackSpriteText", closed);

		// On Android the tip uses the system-font text in the device language, and the sprite text
		// is not printed.
		string korean = Run.Example("MainGame --android --lang Korean", "pref TutorialClear 1", "wait 1", "show");
		Assert.Contains("text BlackSysText: 블랙 쿼크는 자유롭게\\n이동하며 충돌하는\\n데드 쿼크들을 제거합니다.", korean);
		Assert.DoesNotContain("BlackSpriteText", korean);
	}

	[Fact]
	public void StarHeartShownOnAComboIsTappedForAHeart()
	{
		// With seed 2, fifteen swipes give a double combo worth 1200 points, which creates a star
		// heart. The tap at (15, 185) collects it, and 2.1 s later its text and particle are gone.
		string output = Play("--seed 2", Swipes(15).Concat(new[] { "wait 2.4", "tap 15 185", "show", "show StarHeartText(Clone)", "show StarHeartParticle(Clone)", "show StarHeart0", "wait 2.1", "show StarHeartText(Clone)", "show StarHeartParticle(Clone)" }).ToArray());

		Assert.Contains("sound mDoubleComboSound", output);
		Assert.Contains("score 1200", output);
		Assert.Contains("sound mCreateHeartSound", output);
		Assert.Contains("sound mGetHeartSound", output);
		Assert.Contains("starhearts 1", output);
		Assert.Contains("object StarHeartText(Clone)\nactive True", output);
		Assert.Contains("object StarHeartParticle(Clone)\nactive True", output);
		Assert.Contains("object StarHeart0\nactive False", output);
		Assert.Contains("no object StarHeartText(Clone)", output);
		Assert.Contains("no object StarHeartParticle(Clone)", output);

		// StarHeart0, tapped 1.3 s into its first life, shows again on the triple combo for its full 1.5 s.
		const string Up = "swipe 0 -400 0 -200";
		// Seed 28 and these exact waits give a triple combo after the first heart has been
		// collected. The 0.4667 s wait times the tap so it lands on StarHeart0 while it is shown.
		string again = Play("--seed 28", Up, "wait 1.4", Up, "wait 1.5", Up, "wait 1.5", Up, "wait 4.25", Up, "wait 1.6", Up, "wait 1.5", Up, "wait 3.75",
			"tap -151 -285", "wait 0.4667", Up, "wait 1.5", Up, "wait 1.6", Up, "wait 3", "show StarHeart0");
		Assert.Contains("sound mGetHeartSound", again);
		Assert.Contains("sound mTripleComboSound", again);
		// StarHeart0 is active again after the triple combo, so collecting it once does not keep
		// it hidden.
		Assert.Contains("object StarHeart0\nactive True", again);
	}
}
