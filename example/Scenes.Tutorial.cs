// The MainGame scene's tutorial variant (a first run: TutorialClear never saved): TutorialMgr on the
// object Tutorial, its step panels with their captions (MainGameTextMgr: sprite text for PCs, system
// font for Android), fingers, arrows, warp-point covers and the skip button. Panels start hidden;
// the steps show them. Built after MainGame(), whose shared objects it wires in.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Creates the tutorial's step panels, captions, fingers, arrows, covers and skip button, and
	/// wires them to TutorialMgr and MainGameTextMgr. Most captions come in pairs: a SpriteText
	/// with words, and a SysFontText left empty for MainGameTextMgr to fill. It relies on objects
	/// MainGame has already built, found by name: MainGameMgr and its pause child, ScoreText, and
	/// the inactive effects reached with Named. It therefore has to run after the rest of MainGame.
	/// </summary>
	static void Tutorial()
	{
		var tutorialObj = Obj("Tutorial", 0, 0);
		var tutorial = Script<TutorialMgr>(tutorialObj);
		var text = Script<MainGameTextMgr>(Obj("MainGameTextMgr"));
		// The tutorial object carries a 720 by 1280 collider at depth 10.
		tutorial.mTutorialCollider = Box(tutorialObj, 720, 1280, depth: 10);

		// The intro: a point of light fades in, then its caption; a touch (or 250 idle frames) starts.
		tutorial.mPoint = Obj("TutorialPoint", 0, 180);
		// The intro captions are children of the light point, 100 units above it.
		text.mPcStartText = Caption<SpriteText>("PcStartText", "Let there be light", tutorial.mPoint, 0, 100);
		text.mAndroidStartText = Caption<SysFontText>("AndroidStartText", null, tutorial.mPoint, 0, 100);
		var startCaption = Obj("TutorialStartText", 0, -100);
		// The same two captions are stored both on TutorialMgr and on MainGameTextMgr, so both
		// scripts act on one pair of objects.
		tutorial.stStartText = text.stStartText = Caption<SpriteText>("StStartText", "Place quarks at the\ncenter of the universe", startCaption, 0, -100);
		tutorial.sysStartText = text.sysAndroidStartText = Caption<SysFontText>("SysStartText", null, startCaption, 0, -100);
		// Setting alpha to 0 on each renderer's material makes the start captions begin invisible
		// even though they are active.
		foreach (Component c in new Component[] { tutorial.stStartText, tutorial.sysStartText }) c.renderer.material.color = new Color(1, 1, 1, 0);
		// The background: once play starts it moves up to z 89, where a touch's ray (100 long) reaches it.
		var back = Obj("BackGround", 0, 0, 100);
		// At z 100 the background sits at the far end of a touch's 100-long ray, as the comment
		// above notes.
		Box(back, 720, 1280, depth: 2);
		tutorial.mBackGround = back.transform;

		// Step 1: slide up.
		tutorial.mTutorial1 = Panel("TutorialSlideUp");
		// Each finger, background and point is a child of its step's panel, so showing a panel
		// shows them too.
		tutorial.mSlideUpFinger = Obj("SlideUpFinger", 110, -240, 0, tutorial.mTutorial1);
		text.mPcSlideUpText = Caption<SpriteText>("PcSlideUpText", "Slide to direct\nauto move", tutorial.mTutorial1);
		text.mAndroidSlideUpText = Caption<SysFontText>("AndroidSlideUpText", null, tutorial.mTutorial1);
		// Step 2: turn right, then left.
		tutorial.mTurnRight = Panel("TutorialTurnRight");
		tutorial.mTurnRightBackGround = Obj("TurnRightBackGround", 180, 0, 0, tutorial.mTurnRight).renderer;
		// Captions take the default position (0, -150) unless a position is passed.
		text.mPcRotRightText = Caption<SpriteText>("PcRotRightText", "Touch right side\n screen to rotate\nQuark to the right", tutorial.mTurnRight);
		text.mAndroidRotRightText = Caption<SysFontText>("AndroidRotRightText", null, tutorial.mTurnRight);
		tutorial.mTurnLeft = Panel("TutorialTurnLeft");
		tutorial.mTurnLeftBackGround = Obj("TurnLeftBackGround", -180, 0, 0, tutorial.mTurnLeft).renderer;
		text.mPcRotLeftText = Caption<SpriteText>("PcRotLeftText", "Touch left side\nscreen to rotate\nQuark to the left", tutorial.mTurnLeft);
		text.mAndroidRotLeftText = Caption<SysFontText>("AndroidRotLeftText", null, tutorial.mTurnLeft);
		// Step 3: teleport right; step 4: slide left.
		tutorial.mTeleportRight = Panel("TutorialTeleportRight");
		tutorial.mRightPoint = Obj("RightPoint", 250, 180, 0, tutorial.mTeleportRight).renderer;
		tutorial.mRightFinger = Obj("RightFinger", 270, 150, 0, tutorial.mTeleportRight).renderer;
		text.mPcTeleportRightText = Caption<SpriteText>("PcTeleportRightText", "Touch point to\nteleport Quark", tutorial.mTeleportRight);
		text.mAndroidTeleportRightText = Caption<SysFontText>("AndroidTeleportRightText", null, tutorial.mTeleportRight);
		tutorial.mSlideLeft = Panel("TutorialSlideLeft");
		tutorial.mSlideLeftFinger = Obj("SlideLeftFinger", 240, 75, 0, tutorial.mSlideLeft);
		text.mPcSlideLeftText = Caption<SpriteText>("PcSlideLeftText", "Slide to direct\nauto move", tutorial.mSlideLeft);
		text.mAndroidSlideLeftText = Caption<SysFontText>("AndroidSlideLeftText", null, tutorial.mSlideLeft);
		// Step 5: teleport left; step 6: slide right.
		tutorial.mTeleportLeft = Panel("TutorialTeleportLeft");
		tutorial.mLeftPoint = Obj("LeftPoint", -250, 180, 0, tutorial.mTeleportLeft).renderer;
		tutorial.mLeftFinger = Obj("LeftFinger", -230, 150, 0, tutorial.mTeleportLeft).renderer;
		text.stTeleportLeftText = Caption<SpriteText>("StTeleportLeftText", "Touch point to\nteleport Quark", tutorial.mTeleportLeft);
		text.sysTeleportLeftText = Caption<SysFontText>("SysTeleportLeftText", null, tutorial.mTeleportLeft);
		tutorial.mSlideRight = Panel("TutorialSlideRight");
		tutorial.mSlideRightFinger = Obj("SlideRightFinger", -190, 75, 0, tutorial.mSlideRight);
		text.stSlideRightText = Caption<SpriteText>("StSlideRightText", "Slide to direct\nauto move", tutorial.mSlideRight);
		text.sysAndroidSlideRightText = Caption<SysFontText>("SysSlideRightText", null, tutorial.mSlideRight);
		// Step 7: the dead-zone notes, then slide down (the first label, then the second with the finger).
		tutorial.mSlideDown = Panel("TutorialSlideDown");
		// The finger starts inactive inside an otherwise visible panel, together with the second
		// label pair.
		tutorial.mSlideDownFinger = Obj("SlideDownFinger", -100, -390, 0, tutorial.mSlideDown, active: false);
		tutorial.mArrowUp = Obj("ArrowUp", 0, 280, 0, tutorial.mSlideDown).renderer;
		tutorial.mArrowDown = Obj("ArrowDown", 0, 80, 0, tutorial.mSlideDown).renderer;
		tutorial.mArrowLeft = Obj("ArrowLeft", -100, 180, 0, tutorial.mSlideDown).renderer;
		tutorial.mArrowRight = Obj("ArrowRight", 100, 180, 0, tutorial.mSlideDown).renderer;
		text.stSlideDown = Caption<SpriteText>("StSlideDownText", "slide toward bottom\nto try this control", tutorial.mSlideDown);
		text.stSlideMoveText = Caption<SpriteText>("StSlideMoveText", "Also, you may slide\nrelative to quark\nfor easy auto move", tutorial.mSlideDown, active: false);
		text.sysAndroidSlideDown = Caption<SysFontText>("SysSlideDownText", null, tutorial.mSlideDown);
		text.sysAndroidSlideMoveText = Caption<SysFontText>("SysSlideMoveText", null, tutorial.mSlideDown, active: false);
		// These label fields refer to the very caption objects stored on MainGameTextMgr, not to
		// copies.
		tutorial.mLabelPcFirst = text.stSlideDown.gameObject; tutorial.mLabelPcSecond = text.stSlideMoveText.gameObject;
		tutorial.mLabelAndroidFirst = text.sysAndroidSlideDown.gameObject; tutorial.mLabelAndroidSecond = text.sysAndroidSlideMoveText.gameObject;
		// Unlike a Panel, this parent starts active; its six captions are the ones created
		// inactive.
		tutorial.mDeadZoneTextParent = Obj("TutorialDeadZone");
		// The "Deadzone" label sits at y 430, the up dead zone's height; the two notes share (0,
		// -200).
		text.stDeadzoneText = Caption<SpriteText>("StDeadzoneText", "Deadzone", tutorial.mDeadZoneTextParent, 0, 430, false);
		text.sysDeadzoneText = Caption<SysFontText>("SysDeadzoneText", null, tutorial.mDeadZoneTextParent, 0, 430, false);
		text.stFirstDeadzoneText = Caption<SpriteText>("StFirstDeadzoneText", "Two dead quarks in a row\ncreates dead space\nin that direction", tutorial.mDeadZoneTextParent, 0, -200, false);
		text.sysFirstDeadzoneText = Caption<SysFontText>("SysFirstDeadzoneText", null, tutorial.mDeadZoneTextParent, 0, -200, false);
		text.stSecondDeadzoneText = Caption<SpriteText>("StSecondDeadzoneText", "Teleport and slide\nfunction is disabled in\ndead zone", tutorial.mDeadZoneTextParent, 0, -200, false);
		text.sysSecondDeadzoneText = Caption<SysFontText>("SysSecondDeadzoneText", null, tutorial.mDeadZoneTextParent, 0, -200, false);
		tutorial.mDeadZonePc = text.stDeadzoneText.gameObject; tutorial.mDeadZoneAndroid = text.sysDeadzoneText.gameObject;
		tutorial.mDeadZonePcFirstText = text.stFirstDeadzoneText.gameObject; tutorial.mDeadZoneAndroidFirstText = text.sysFirstDeadzoneText.gameObject;
		tutorial.mDeadZonePcSecondText = text.stSecondDeadzoneText.gameObject; tutorial.mDeadZoneAndroidSecondText = text.sysSecondDeadzoneText.gameObject;
		// The dead-zone marks of the three sides (nothing here raises them); one showing hides the prompts using that side.
		tutorial.mDeadZoneUp = Obj("DeadZoneUpMark", 0, 430, active: false);
		tutorial.mDeadZoneLeft = Obj("DeadZoneLeftMark", -250, 180, active: false);
		tutorial.mDeadZoneRight = Obj("DeadZoneRightMark", 250, 180, active: false);
		// The one-time hints: overlap, the blueprint's gravity move.
		tutorial.mOverLap = Panel("TutorialOverLap");
		text.mPcOverLapText = Caption<SpriteText>("PcOverLapText", "Same color\nQuarks overlap\nwith each other", tutorial.mOverLap);
		text.mAndroidOverLapText = Caption<SysFontText>("AndroidOverLapText", null, tutorial.mOverLap);
		tutorial.mBlockDelMove = Panel("TutorialBlockDelMove");
		text.mPcBlockDelText = Caption<SpriteText>("PcBlockDelText", "Dead quarks move\nand fill the empty space\nin a clockwise sequence.", tutorial.mBlockDelMove);
		text.mAndroidBlockDelText = Caption<SysFontText>("AndroidBlockDelText", null, tutorial.mBlockDelMove);
		// Step 8: the first star, then the two-overlap clear; step 9: the three-overlap clear; then the end.
		tutorial.mStar = Panel("TutorialStar");
		text.stStarText = Caption<SpriteText>("StStarText", "Great! You have\ncreated first star\nfor your universe.", tutorial.mStar);
		text.sysAndroidStarText = Caption<SysFontText>("SysStarText", null, tutorial.mStar);
		tutorial.mTutorialSpeed = Panel("TutorialSpeed");
		text.stSpeedText = Caption<SpriteText>("StSpeedText", "Speed", tutorial.mTutorialSpeed);
		text.sysSpeedText = Caption<SysFontText>("SysSpeedText", null, tutorial.mTutorialSpeed);
		tutorial.mTwoOverLapTutorial = Panel("TutorialTwoOverLap");
		text.stTwoOverLapText = Caption<SpriteText>("StTwoOverLapText", "Clear two or more\noverlapped quarks for\nhigh score and speed bonus", tutorial.mTwoOverLapTutorial);
		text.sysAndroidTwoOverLapText = Caption<SysFontText>("SysTwoOverLapText", null, tutorial.mTwoOverLapTutorial);
		tutorial.mTwoOverLapDeadQuark = Panel("TutorialTwoOverLapQuarks");
		// The two-overlap grid hangs under its own quark panel, while the three-overlap grid hangs
		// under the three-overlap panel itself.
		Renderer[] two = QuarkGrid("TwoQuark", tutorial.mTwoOverLapDeadQuark);
		tutorial.mThreeOverLapTutorial = Panel("TutorialThreeOverLap");
		text.stThreeOverLapText = Caption<SpriteText>("StThreeOverLapText", "Clear full quarks\nfor double score\nand speed reset.", tutorial.mThreeOverLapTutorial);
		text.sysAndroidThreeOverLapText = Caption<SysFontText>("SysThreeOverLapText", null, tutorial.mThreeOverLapTutorial);
		Renderer[] three = QuarkGrid("ThreeQuark", tutorial.mThreeOverLapTutorial);
		// The numbered fields are filled in grid order: field 1 is slot 0, at the top left, and
		// field 9 is the bottom right.
		tutorial.mTwoQuark1 = two[0]; tutorial.mTwoQuark2 = two[1]; tutorial.mTwoQuark3 = two[2]; tutorial.mTwoQuark4 = two[3]; tutorial.mTwoQuark5 = two[4];
		tutorial.mTwoQuark6 = two[5]; tutorial.mTwoQuark7 = two[6]; tutorial.mTwoQuark8 = two[7]; tutorial.mTwoQuark9 = two[8];
		tutorial.mThreeQuark1 = three[0]; tutorial.mThreeQuark2 = three[1]; tutorial.mThreeQuark3 = three[2]; tutorial.mThreeQuark4 = three[3]; tutorial.mThreeQuark5 = three[4];
		tutorial.mThreeQuark6 = three[5]; tutorial.mThreeQuark7 = three[6]; tutorial.mThreeQuark8 = three[7]; tutorial.mThreeQuark9 = three[8];
		tutorial.mClearText = Panel("TutorialClearText");
		text.mPcClearText = Caption<SpriteText>("PcClearText", "Congratulation!\nYou are ready\nto create this universe.", tutorial.mClearText);
		text.mAndroidClearText = Caption<SysFontText>("AndroidClearText", null, tutorial.mClearText);

		// The warp points stay covered until their step: right (step 3), left (step 5), up (step 7).
		tutorial.mWarpPointHide = new[] { Obj("WarpPointHideRight", 250, 180), Obj("WarpPointHideLeft", -250, 180), Obj("WarpPointHideUp", 0, 430) };
		// The skip button, its pressed sprite and its label; BlockManager finds SkipParent and hides it.
		tutorial.mBtnSkipParent = Obj("SkipParent", 290, -580, -6);
		// The pressed sprite matches the button's position, z of -6 and 120 by 80 box, and starts
		// inactive.
		Box(tutorial.mBtnSkipParent, 120, 80, depth: 2);
		tutorial.mBtnSkipOver = Obj("SkipOver", 290, -580, -6, active: false);
		Box(tutorial.mBtnSkipOver, 120, 80, depth: 2);
		// The label has no parent and sits 60 units above the button.
		tutorial.mSkipText = Caption<SpriteText>("SkipText", "Skip", null, 290, -520).gameObject;

		// The game's own objects the steps hide and show.
		var speed = Obj("SpeedText", 250, 580);
		// The speed label's 120 by 60 collider is at depth 10.
		Box(speed, 120, 60, depth: 10);
		tutorial.mSpeedText = speed.renderer;
		// MainGameMgr is active, so GameObject.Find reaches it.
		var game = GameObject.Find("MainGameMgr");
		tutorial.mMainGameMgr = game;
		// The pause parent is inactive, so the button is reached through the stored reference and
		// a child lookup by name.
		tutorial.mPuase = game.GetComponent<MainGameMgr>().mBtnPauseParent.transform.Find("mBtnPuase").gameObject.renderer;
		tutorial.mScoreText = GameObject.Find("ScoreText");
		// These objects all start inactive, which is why they go through Named; the names must
		// match the ones used in Particles and Effect calls in MainGame.
		tutorial.mShowScoreText = Named("ScoreStarEffect");
		tutorial.mStarEffect = Named("StarEffect");
		tutorial.mStarEffect00 = Named("StarEffect1");
		tutorial.mStarEffect01 = Named("StarEffect2");
		tutorial.mTwoOverLap = Named("TwoOverLap");
		tutorial.mThreeOverLap = Named("ThreeOverLap");
	}

	/// <summary>
	/// Panels are inactive at the origin until a step shows them.
	/// </summary>
	static GameObject Panel(string name) { return Obj(name, active: false); }

	/// <summary>A caption under a panel; an Android (system-font) caption gets its text from MainGameTextMgr.</summary>
	static T Caption<T>(string name, string words, GameObject parent, float x = 0, float y = -150, bool active = true) where T : MonoBehaviour
	{
		// A caption is a Text object under its parent, active unless told otherwise.
		T t = Text<T>(name, x, y, parent, active);
		// Words are written through an `as` cast to SpriteText, so only SpriteText captions may be
		// given words; every SysFontText call passes null.
		if (words != null) (t as SpriteText).Text = words;
		return t;
	}

	static Renderer[] QuarkGrid(string name, GameObject parent)
	{
		// Slot i sits at the same layout as the board cells, 50 apart around (0, 180); names are
		// 1-based, so slot 0 becomes TwoQuark1 at (-50, 230).
		return Enumerable.Range(0, 9).Select(i => Obj(name + (i + 1), (i % 3 - 1) * 50, 180 + (1 - i / 3) * 50, 0, parent).renderer).ToArray();
	}

	/// <summary>A scene object by name, hidden or not.</summary>
	static GameObject Named(string name) { return Engine.Alive().First(g => g.name == name); }
}
