// The MainMenu scene (menu demo, lives) and the SingleGame transition scene.
using UnityEngine;

public static partial class Scenes
{
	static void MainMenu()
	{
		MenuDemo();
		Script<MainMenuMgr>(Obj("MainMenuMgr"));

		// Background stars: the first two start on menu rectangles (title, left button), the third off them.
		Script<StarMainGame>(Obj("StarBackGround0", 0, 350, 80));
		Script<StarMainGame>(Obj("StarBackGround1", -150, -100, 80));
		Script<StarMainGame>(Obj("StarBackGround2", 250, 500, 80));

		// Lives: the countdown to the next one, and the notice of the time left (a panel a tap closes).
		HeartCountdown(250, 590);
		GameObject notice = Obj("HeartMissing", 0, 0, 1);
		Box(notice, 600, 300, depth: 2);
		var missing = Script<HeartMissing>(notice);
		missing.mPcHeartText = Text<SpriteText>("PcHeartText", 0, 0, notice);
		missing.mAndroidHeartText = Text<SysFontText>("AndroidHeartText", 0, 0, notice);
	}

	static void SingleGame()
	{
		GameObject[] anchors = MenuDemo();
		var mgr = Script<SingleGameMgr>(Obj("SingleGameMgr"));
		// The menu items slide off: shop, hearts and settings to the right, ranking and play buttons to the left, the title up.
		mgr.goStoreShop = Obj("StoreShop", 160, 560);
		mgr.goShowHeart = Obj("ShowHeart", 250, 590);
		mgr.goSetting = Obj("Setting", 165, -105);
		mgr.goRanking = Obj("Ranking", -250, 560);
		mgr.goSinglePlay = Obj("SinglePlay", -165, -105);
		mgr.goMultiPlay = Obj("MultiPlay", -160, -320);
		mgr.goTitle = Obj("Title", 0, 365);
		mgr.goPos = anchors;
		// The game's own anchors and blueprint background come in.
		mgr.goUpPos = Obj("UpPos", 0, 430, active: false);
		mgr.goDwonPos = Obj("DownPos", 0, -370, active: false);
		mgr.goLeftPos = Obj("LeftPos", -250, 180, active: false);
		mgr.goRightPos = Obj("RightPos", 250, 180, active: false);
		mgr.goBluePrintBlueLine = Obj("BluePrintBlueLine", 0, 180, active: false);
		mgr.goSingleBackground = Obj("SingleBackground", 0, 180, 10, active: false);
		mgr.goThreeOverLap = Engine.Prefab(Obj("ThreeOverLap"));
		mgr.mBluePrintQuark = GameObject.Find("BluePrintBlock");
		for (int i = 0; i < 3; i++)
		{
			mgr.goPrize1[i] = Obj("Prize1_" + i, -200 + 200 * i, -560);
			mgr.goPrize2[i] = Obj("Prize2_" + i, -200 + 200 * i, -600);
			mgr.goPrize3[i] = Obj("Prize3_" + i, -200 + 200 * i, -640);
		}
	}

	/// <summary>
	/// The menu's self-playing demo: a blueprint at (0, 180), the four anchors a block comes from, and the
	/// spawner with its block and quark prefabs. Returns the anchors (left, right, up, down).
	/// </summary>
	static GameObject[] MenuDemo()
	{
		Obj("PrintBlock", 0, 180, tag: "PrintBlock");
		for (int i = 0; i < 3; i++) Obj("PrintBlock0" + i, 0, 180, tag: "PrintBlock0" + i);
		GameObject blueprint = Obj("BluePrintBlock", 0, 180);
		Script<AutoPrintBlock>(blueprint);
		var slots = new GameObject[9];
		for (int i = 0; i < 9; i++) slots[i] = Obj("BluePrintPos0" + i, Grid(i).x, 180 + Grid(i).y, tag: "BluePrintPos0" + i);

		// The anchors run before the spawner each frame, so they see a new block being asked for and snap back.
		var anchors = new[] { Obj("BlockLeftPos", -250, 180), Obj("BlockRightPos", 250, 180), Obj("BlockUpPos", 0, 430), Obj("BlockDownPos", 0, -370) };
		foreach (GameObject a in anchors) Script<AutoBlockPos>(a);

		// The menu's pieces are drawn only: no colliders.
		GameObject printBlue = Piece("PrintQuarkBlue", "PrintBlue", "QuarkBlueHit01", "QuarkBlueHit02", false), printRed = Piece("PrintQuarkRed", "PrintRed", "QuarkRedHit01", "QuarkRedHit02", false);
		GameObject effect = Obj("PrintQuarkEffect");
		Script<BluePrintQuarkEffect>(effect);
		Engine.Prefab(effect);

		GameObject block = Obj("Block", tag: "Block");
		Script<AutoBlockMgr>(block);
		var auto = Script<AutoPlayMgr>(Obj("AutoPlayMgr"));
		auto.mBlock = Engine.Prefab(block);
		auto.mBlockMakePos = Obj("BlockMakePos", 0, -370);
		auto.mLeftBlockPos = anchors[0];
		auto.mRightBlockPos = anchors[1];
		auto.mUpBlockPos = anchors[2];
		auto.mDownBlockPos = anchors[3];
		auto.mQuarkObj = new[] { Quark("QuarkBlue", printBlue, printRed, effect), Quark("QuarkRed", printBlue, printRed, effect) };
		for (int i = 0; i < 9; i++) auto.mQuarkMakePos[i] = Obj("QuarkMakePos" + i, Grid(i).x, -370 + Grid(i).y);
		auto.mBluePrintQuark = blueprint;
		auto.mPrintQuarkObj = new[] { printBlue, printRed };
		auto.mPrintQuarkMakePos = slots;
		return anchors;
	}

	/// <summary>The countdown to the next life (MainMenu, and MainGame where the Bluetooth lobby spends hearts).</summary>
	static void HeartCountdown(float x, float y)
	{
		GameObject heartTime = Obj("HeartPlusTime", x, y);
		Script<HeartPlusTime>(heartTime).mHeartPlusText = Text<SpriteText>("HeartPlusText", x, y, heartTime);
	}

	/// <summary>Slot i of a 3 x 3 grid, 52 units apart, row by row from the top left, about its centre.</summary>
	static Vector3 Grid(int i) { return new Vector3((i % 3 - 1) * 52, (1 - i / 3) * 52, 0); }
}
