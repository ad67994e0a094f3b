/*
 * Runs the Logo scene and checks where it goes next: to MainGame until the TutorialClear pref is
 * set, and to MainMenu after that. On Android, a Freedom answer sent to Logo keeps the scene,
 * shows a localized notice and quits. Any other answer plays the logo sound unless SoundCheck is
 * False.
 */
using Xunit;

public class StartUpTests
{
	[Fact]
	public void LogoLoadsTheTutorialGameFirstAndTheMenuOnceTheTutorialIsCleared()
	{
		string first = Run.Example("Logo", "wait 0.6", "show", "wait 0.2");
		// The output before the first scene header has no load, so the MainGame load comes after
		// the 0.6 s wait.
		Assert.DoesNotContain("load MainGame", first.Substring(0, first.IndexOf("scene Logo")));
		Assert.Contains("load MainGame", first);

		Assert.Contains("load MainMenu", Run.Example("Logo", "pref TutorialClear 1", "wait 1"));
	}

	[Fact]
	public void FreedomAnswerKeepsTheLogoSceneShowsTheNoticeAndQuits()
	{
		string output = Run.Example("Logo --android --lang French", "send Logo AndroidToUnity Freedom", "wait 1", "show", "wait 3");

		Assert.DoesNotContain("load Main", output);
		Assert.Contains("text FreedomText: Conflit avec l'application de\\nFreedom a eu lieu", output);
		Assert.DoesNotContain("sound LogoSound", output);
		Assert.EndsWith("quit\n", output);
	}

	[Fact]
	public void OtherAnswerPlaysTheLogoSoundUnlessSoundWasSwitchedOff()
	{
		Assert.Contains("sound LogoSound", Run.Example("Logo --android", "send Logo AndroidToUnity ok"));
		Assert.DoesNotContain("sound LogoSound", Run.Example("Logo --android", "pref SoundCheck False", "send Logo AndroidToUnity ok"));
	}
}
