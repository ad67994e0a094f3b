/*
 * Checks the two versus modes. Bluetooth play runs in MainGame, where scripted "bt" commands act
 * as the other phone joining, being picked, leaving, or switching the adapter off and on. Google
 * play runs in MainMenu, where "gpg receive" feeds room messages and "global" commands set
 * GlobalData fields before the scene reacts. Assertions read the printed connection state lines
 * ("bluetooth …", "google …"), the countdown texts, heart and pref changes, and which end screen
 * is active.
 */
using Xunit;

public class VersusTests
{
	const string Bluetooth = "MainGame --versus bluetooth";
	const string Google = "MainMenu --versus google";

	// Hosting, then the other phone joins; the countdown follows.
	[Fact]
	public void AcceptListensThenServesThenMakesTheActorAndTheJoinStartsTheMatchOnce()
	{
		// A tap at (-150, 0) is Accept, which hosts. Once the other side joins, the repeated shows
		// follow the countdown to its end.
		string output = Run.Example(Bluetooth + " --android", "pref TutorialClear 1", "tap -150 0", "wait 0.1", "show", "show Actor(Clone)",
			"bt join Bob", "wait 0.5", "show", "show pref Heart", "show pref Hour", "show BluetoothButton", "wait 1", "show", "wait 1.6", "show", "wait 1", "show");

		Assert.Contains("bluetooth Server, network server\n", output);
		Assert.Contains("text AndroidAcceptWaitText: looking for\\nan opponent", output);
		Assert.Contains("object Actor(Clone)\nactive True", output);
		// Several shows happen after the join, yet the start sound appears once, so the match
		// starts only once.
		Assert.Equal(1, Run.Count(output, "sound VsStartSound"));
		// Joining spends a heart, which is shown and saved as 2. Because hearts were full before,
		// the clock pref is written too.
		Assert.Contains("hearts 2", output);
		Assert.Contains("pref Heart 2", output);
		Assert.DoesNotContain("pref Hour (none)", output);
		Assert.Contains("object BluetoothButton\nactive False", output);
		string[] counts = { "text TimeText: 3", "text TimeText: 2", "text TimeText: Go" };
		int at = 0;
		// Each countdown text is searched from where the previous one was found, so 3, 2 and Go
		// must appear in that order.
		foreach (string c in counts) Assert.True((at = output.IndexOf(c, at)) >= 0, c);
		Assert.DoesNotContain("TimeText", output.Substring(output.LastIndexOf("scene MainGame")));
		Assert.DoesNotContain("error", output);
	}

	[Fact]
	public void ChallengeWithTheAdapterOffWaitsForItThenConnectsToThePickedDevice()
	{
		// A tap at (150, 0) is Challenge. With the adapter off it waits. When the adapter comes on
		// the device list appears, and picking a device connects as client.
		string output = Run.Example(Bluetooth, "pref TutorialClear 1", "bt off", "tap 150 0", "wait 0.1", "show", "bt on", "wait 0.1", "show", "bt pick Alice", "wait 0.1", "show");

		Assert.Contains("bluetooth None, adapter off\n", output);
		Assert.Contains("bluetooth None, device list shown", output);
		Assert.Contains("text SearchWaitText: looking for\\nan opponent", output);
		Assert.Contains("bluetooth Client, network client", output);
		Assert.Equal(1, Run.Count(output, "sound VsStartSound"));
	}

	[Fact]
	public void TheClockIsSavedOnlyWhenHeartsWereFull()
	{
		// With the table's heart count lowered to 2, the join leaves 1 heart and no Hour pref is
		// written.
		string output = Run.Example(Bluetooth, "pref TutorialClear 1", "global mHeartCnt 2", "tap -150 0", "wait 0.1", "bt join Bob", "wait 0.1", "show", "show pref Hour");

		Assert.Contains("hearts 1", output);
		Assert.Contains("pref Hour (none)", output);
	}

	[Fact]
	public void HelpOpensAndClosesItsExplanationAndBackLoadsTheMenu()
	{
		// A tap at (250, -500) opens help, any tap closes it, and a tap at (-250, -500) goes back
		// to the menu.
		string output = Run.Example(Bluetooth, "pref TutorialClear 1", "tap 250 -500", "show HelpExplain", "tap 0 0", "show HelpExplain", "show HelpButton", "tap -250 -500", "wait 0.1");

		Assert.Contains("object HelpExplain\nactive True", output);
		Assert.Contains("object HelpExplain\nactive False", output);
		Assert.Contains("object HelpButton\nactive True", output);
		Assert.Contains("load MainMenu", output);
	}

	[Fact]
	public void LabelsFollowTheDeviceLanguageOnAndroidAndTheOtherSetHides()
	{
		string korean = Run.Example(Bluetooth + " --android --lang Korean", "pref TutorialClear 1", "show");
		Assert.Contains("text AndroidSearchText: 도전", korean);
		Assert.Contains("text AndroidAcceptText: 허용", korean);
		Assert.DoesNotContain("text AcceptText", korean);

		string pc = Run.Example(Bluetooth, "pref TutorialClear 1", "show");
		Assert.Contains("text AcceptText: Accept", pc);
		Assert.DoesNotContain("text Android", pc);

		string japanese = Run.Example(Bluetooth + " --android --lang Japanese", "pref TutorialClear 1", "tap -150 0", "wait 0.1", "show");
		Assert.Contains("text AndroidAcceptWaitText: 対戦相手を探\\nしている", japanese);
		string chinese = Run.Example(Bluetooth + " --android --lang Chinese", "pref TutorialClear 1", "tap -150 0", "wait 0.1", "show");
		Assert.Contains("text AndroidAcceptWaitText: 找對手", chinese);
		Assert.Contains("text AndroidDiscoverableText: 点击画面\\n以确认设定。", chinese);
	}

	/// <summary>
	/// One entry that holds four newline-separated commands. Run.Example joins entries with
	/// newlines, so it expands into hosting, a join and a wait past the countdown.
	/// </summary>
	const string Match = "tap -150 0\nwait 0.1\nbt join Bob\nwait 4.2";

	// This phone's triple clear ends the round: BluePrintBlock02 clears the 18 overlaps and raises the round-end flag.
	[Fact]
	public void TripleClearShowsTheWinScreenWithBothColumnsTimeAndStars()
	{
		// Setting the overlap total to 18 lets this phone's triple clear end the round. The two
		// globals fill the second player's clear and star columns.
		string output = Run.Example(Bluetooth, "pref TutorialClear 1", Match, "global mBlueTooth2POverLapClear00 5", "global mBlueTooth2PStringCreateStar 4",
			"global mPrintQuarkTotalCnt 18", "wait 0.5", "show BluetoothLose", "show");

		Assert.Contains("object BluetoothLose\nactive False", output);
		Assert.Contains("text win1PlayerClear00: 0", output);
		Assert.Contains("text win2PlayerClear00: 5", output);
		Assert.Contains("text play1PTime: 1", output);
		Assert.Contains("text star2PCreate: 4", output);
		Assert.Contains("text stPlayer1Text: You", output);
	}

	// A blocked edge held 4 s (two turns leave the block against the top row) ends the round with the lose screen.
	[Fact]
	public void DeadZoneShowsTheLoseScreenWithoutTheSoloEndSound()
	{
		// Two turns and an upward swipe leave the block against the top row. Holding for 10 s ends
		// the round on the lose screen.
		string output = Run.Example(Bluetooth, "pref TutorialClear 1", Match, "wait 1", "tap -200 -500", "tap -200 -500", "swipe 0 -400 0 -200", "wait 10",
			"show BluetoothWin", "show BluetoothLose");

		Assert.Contains("object BluetoothWin\nactive False", output);
		Assert.Contains("object BluetoothLose\nactive True", output);

		// Two blocks swiped down block the left edge: the left zone ends the round.
		string left = Run.Example(Bluetooth, "pref TutorialClear 1", Match, "swipe 0 0 0 -200", "wait 2", "swipe 0 0 0 -200", "wait 12", "show BluetoothLose");
		Assert.Contains("object BluetoothLose\nactive True", left);
		// Versus play ends without the solo end sound.
		Assert.DoesNotContain("EndSound", left);
	}

	[Fact]
	public void LinkDropAfterTheCountdownShowsTheDimmedNoticeButNotBefore()
	{
		// Here the link is dropped after the countdown, so the dimmed interruption notice shows in
		// French and the connection state returns to None.
		string after = Run.Example(Bluetooth + " --android --lang French", "pref TutorialClear 1", "tap 150 0", "bt pick Alice", "wait 4.2", "bt leave", "wait 0.1", "show", "show BluetoothEnd");
		Assert.Contains("text mAndroidInterruptedText: jeu a été interrompu", after);
		Assert.Contains("color RGBA(1, 1, 1, 0.3)", after);
		Assert.Contains("bluetooth None", after);

		// A drop 1 s after the join comes during the countdown, so the end notice stays hidden.
		string before = Run.Example(Bluetooth, "pref TutorialClear 1", "tap -150 0", "wait 0.1", "bt join Bob", "wait 1", "bt leave", "wait 0.1", "show BluetoothEnd");
		Assert.Contains("object BluetoothEnd\nactive False", before);
	}

	// The room is connected; names and image addresses are exchanged.
	[Fact]
	public void ConnectedRoomCountsDownSendsNameAndAddressForTwoSecondsThenStartsTheGame()
	{
		// Once the room is marked connected, the countdown runs. The player's name and NoHttp are
		// sent repeatedly, and the names received fill both player labels.
		string output = Run.Example(Google + " --android", "global sMyName Alice", "global isConnectGoogleMulti true", "wait 1.5", "show",
			"gpg receive nameBob", "wait 0.1", "show VsText", "gpg receive NoHttp", "wait 2.5", "show");

		Assert.Contains("text mTimeText: 2", output);
		Assert.Contains("visible True", output.Substring(output.IndexOf("object VsText")));
		Assert.Contains("google versus, game in progress, sent nameAlice x121, sent NoHttp x121", output);
		Assert.Contains("text mPlayer1: Alice\ntext mPlayer2: Bob", output);
	}

	[Fact]
	public void AnImageAddressIsSentInsteadOfNoHttp()
	{
		// Setting an image address makes it the message that is sent, in place of NoHttp.
		string output = Run.Example(Google, "global sImageURL http://example.invalid/me.png", "global isConnectGoogleMulti true", "wait 0.1", "show");
		Assert.Contains("sent http://example.invalid/me.png x6", output);
	}

	[Fact]
	public void UnconnectedRoomIsLeftAfter30SecondsOr45ForAConfirmedInvitationWhichIdlesTheMenu()
	{
		// An unconnected random room is left when its timer reaches 0, and the wait panel closes.
		string random = Run.Example(Google + " --android", "wait 29.9", "show", "wait 0.2", "show", "show MultiWait");
		Assert.Contains("text mTimeText: 0", random);
		Assert.Contains("google versus, left room\n", random);
		Assert.Contains("object MultiWait\nactive False", random);

		// A confirmed invitation is still waiting at 30.5 s and has left the room by 45.1 s, with
		// the menu set back to idle.
		string invited = Run.Example(Google, "global isInvate true", "global isInvateConfirm true", "wait 30.5", "show", "wait 14.6", "show");
		Assert.Contains("google versus\n", invited);
		Assert.Contains("google idle, left room, invite WaitLeft", invited);
	}

	[Fact]
	public void MenuButtonsArePinnedAndTheBackgroundFadesThenGoes()
	{
		// The back button is placed at a fixed position, and the background fades to 0.7 alpha
		// before it is removed.
		string output = Run.Example(Google, "wait 0.1", "show goBackButton", "show GooglePlayBackGround", "wait 2", "show GooglePlayBackGround");

		Assert.Contains("object goBackButton\nactive True\nposition (65, -350, 0)", output);
		Assert.Contains("color RGBA(1, 1, 1, 0.7)", output);
		Assert.Contains("no object GooglePlayBackGround", output);
	}
}
