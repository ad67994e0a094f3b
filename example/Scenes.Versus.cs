// The versus parts: the Bluetooth lobby in MainGame, the Google Play waiting room in MainMenu.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static void BluetoothLobby()
	{
		GameObject lobby = Obj("BluetoothMultiplayer");
		lobby.AddComponent<AudioSource>().clip = Clip("VsMusic");
		var gui = Script<BluetoothMultiplayerAndroidDemoGui>(lobby);
		var labels = Script<BluetoothVsTextMgr>(lobby);
		var ios = Script<BluetoothMultiplayerIos>(lobby);
		gui.mVsStartSnd = ios.mVsStartSnd = Clip("VsStartSound");
		gui.ActorPrefab = Engine.Prefab(Obj("Actor"));
		Script<TestActor>(gui.ActorPrefab);

		// The lobby's buttons hang under BluetoothButton, which hides when the match starts.
		GameObject buttons = gui.mBluetoothBtn = ios.mBluetoothBtn = Obj("BluetoothButton");
		gui.mBtnAcceptParent = VsButton("AcceptButton", -150, 0, buttons, out gui.mBtnAcceptOver);
		gui.mBtnAcceptWait = Obj("AcceptWait", -150, 0, 0, buttons, active: false);
		gui.mBtnChallengerParent = VsButton("ChallengeButton", 150, 0, buttons, out gui.mBtnChallengerOver);
		gui.mBtnChallengerWait = Obj("ChallengeWait", 150, 0, 0, buttons, active: false);
		gui.mBtnBackParent = VsButton("BackButton", -250, -500, buttons, out gui.mBtnBackOver);
		gui.mBtnHelpParent = VsButton("HelpButton", 250, -500, buttons, out gui.mBtnHelpOver);
		GameObject confirm = Obj("RequestConfirmButton", 0, 300, 0, buttons);
		gui.mBtnRequestParent = VsButton("RequestButton", 0, 300, confirm, out gui.mBtnRequestOver);
		labels.mPcAcceptText = VsLabel<SpriteText>("AcceptText", -150, 0, buttons, "Accept");
		labels.mPcAcceptWaitText = VsLabel<SpriteText>("AcceptWaitText", -150, 0, buttons, "looking for\nan opponent", false);
		labels.mPcSearchText = VsLabel<SpriteText>("SearchText", 150, 0, buttons, "Challenge");
		labels.mPcSearchWaitText = VsLabel<SpriteText>("SearchWaitText", 150, 0, buttons, "looking for\nan opponent", false);
		labels.mPcDiscoverableText = VsLabel<SpriteText>("DiscoverableText", 0, 300, confirm, "Touch screen\nfor device check");
		labels.mPcWinText = VsLabel<SpriteText>("WinText", 0, 200, buttons, "How to win\n* Survive till last.\n* Complete 3 overlap clear.");
		labels.mAndroidAcceptText = VsLabel<SysFontText>("AndroidAcceptText", -150, 0, buttons);
		labels.mAndroidAcceptWaitText = VsLabel<SysFontText>("AndroidAcceptWaitText", -150, 0, buttons, null, false);
		labels.mAndroidSearchText = VsLabel<SysFontText>("AndroidSearchText", 150, 0, buttons);
		labels.mAndroidSearchWaitText = VsLabel<SysFontText>("AndroidSearchWaitText", 150, 0, buttons, null, false);
		labels.mAndroidDiscoverableText = VsLabel<SysFontText>("AndroidDiscoverableText", 0, 300, confirm);
		labels.mAndroidWinText = VsLabel<SysFontText>("AndroidWinText", 0, 200, buttons);

		// The help explanation lies over the lobby, nearer the camera.
		gui.mBtnHelpExplainParent = Obj("HelpExplain", 0, 0, -3, active: false);
		Box(gui.mBtnHelpExplainParent, 600, 900, depth: 4);
		gui.mBtnHelpExplainOver = Obj("HelpExplainOver", 0, 0, -3, active: false);
		Box(gui.mBtnHelpExplainOver, 600, 900, depth: 4);
		gui.mBtnHelpExplainBackGround = Obj("HelpExplainBackGround", 0, 0, 1, active: false);

		if (GameObject.Find("TimeText") == null)
		{
			var time = Script<TimeText>(Obj("TimeText", 0, 200));
			time.renderer.enabled = false;
			time.mTimeText = time.gameObject.AddComponent<SpriteText>();
		}

		// The result screens and the interrupted notice, shown by the lobby when the round ends.
		var pcLabels = new Dictionary<string, string>
		{
			{ "stPlayer1Text", "You" }, { "stPlayer2Text", "Opponent" }, { "stOneClearText", "Single clear" },
			{ "stTwoClearText", "Double clear" }, { "stPlayTimeText", "Play time" }, { "stStarsCreatedText", "Stars created" },
			{ "mPcInterruptedText", "Game was interrupted" },
		};
		gui.mWinScreen = VsPanel<BlueToothWinText>("BluetoothWin", pcLabels).gameObject;
		gui.mLoseScreen = VsPanel<BluetoothLoseText>("BluetoothLose", pcLabels).gameObject;
		gui.mEndScreen = VsPanel<BluetoothEndText>("BluetoothEnd", pcLabels).gameObject;
	}

	static void GoogleWaitingRoom()
	{
		if (GameObject.Find("MainMenuMgr") == null) Script<MainMenuMgr>(Obj("MainMenuMgr"));
		var pcLabels = new Dictionary<string, string>
		{
			{ "stwaitText", "Wait..." }, { "stWinText", "How to win\n* Survive till last\n* Complete 3 overlap clear" },
		};
		var wait = VsPanel<MultiWaitTextMgr>("MultiWait", pcLabels, true);
		wait.mWaitObj = wait.gameObject;
		wait.stDeclinedText.renderer.enabled = wait.sysDeclinedText.renderer.enabled = false;
		wait.goWinLabel = Obj("WinLabel", 0, 200, 0, wait.mWaitObj);
		wait.goMyImage = VsHidden(Obj("MyImage", -150, 0, 0, wait.mWaitObj));
		wait.goMyImageEdge = VsHidden(Obj("MyImageEdge", -150, 0, 0, wait.mWaitObj));
		wait.goYouImage = VsHidden(Obj("YouImage", 150, 0, 0, wait.mWaitObj));
		wait.goYouImageEdge = VsHidden(Obj("YouImageEdge", 150, 0, 0, wait.mWaitObj));
		VsHidden(Obj("VsText", 0, 0, 0, wait.mWaitObj));
		Script<GooglePlayBackGround>(Obj("GooglePlayBackGround", 0, 0, 5));
		// The multiplayer menu's buttons are placeholders named after the fields; the script pins them.
		Script<MultiReMoveManager>(Obj("MultiMenu")).goMultiMainImage = VsHidden(Obj("MultiMainImage"));
	}

	/// <summary>A button and its pressed ("Over") look at the same place, each with a thin box.</summary>
	static GameObject VsButton(string name, float x, float y, GameObject parent, out GameObject over)
	{
		over = Obj(name + "Over", x, y, 0, parent, active: false);
		Box(over, 200, 100, depth: 10);
		GameObject button = Obj(name, x, y, 0, parent);
		Box(button, 200, 100, depth: 10);
		return button;
	}

	static T VsLabel<T>(string name, float x, float y, GameObject parent, string text = null, bool shown = true) where T : MonoBehaviour
	{
		T label = Text<T>(name, x, y, parent);
		label.renderer.enabled = shown;
		if (text != null) typeof(T).GetProperty("Text").SetValue(label, text);
		return label;
	}

	static GameObject VsHidden(GameObject go) { go.renderer.enabled = false; return go; }

	/// <summary>An inactive screen with the script, a text child for each of its text fields (named after the field, sprite labels as authored).</summary>
	static T VsPanel<T>(string name, Dictionary<string, string> authored, bool active = false) where T : MonoBehaviour
	{
		GameObject screen = Obj(name, 0, 0, -1, active: active);
		T script = Script<T>(screen);
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			if (f.FieldType != typeof(SpriteText) && f.FieldType != typeof(SysFontText)) continue;
			string text;
			authored.TryGetValue(f.Name, out text);
			MonoBehaviour label = f.FieldType == typeof(SpriteText) ? (MonoBehaviour)VsLabel<SpriteText>(f.Name, 0, 0, screen, text) : VsLabel<SysFontText>(f.Name, 0, 0, screen, text);
			f.SetValue(script, label);
		}
		return script;
	}
}
