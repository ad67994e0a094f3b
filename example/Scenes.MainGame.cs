// The MainGame scene: solo play, and the tutorial on a first run.
// The board: the blueprint holder BluePrintBlock (tag PrintBlock) at (0, 180), its cells BluePrintPos00-08
// 50 apart (00-02 the top row), pieces and quarks 40 units wide. Blocks start at the down anchor.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the solo board in an order later steps depend on. The anchors must exist before the
	/// spawner finds them by name. MainGameMgr, ScoreText and the star and overlap effects must
	/// exist before Tutorial looks them up. Tutorial is built last, and only when TutorialClear is
	/// below 1.
	/// </summary>
	static void MainGame()
	{
		// The four guide points sit around the blueprint centre (0, 180). For example, "Left" gets
		// x -130 and y 180, and "Up" gets x 0 and y 300.
		foreach (string side in new[] { "Up", "Left", "Right", "Down" }) Obj(side + "GuidPoint", side == "Left" ? -130 : side == "Right" ? 130 : 0, side == "Up" ? 300 : side == "Down" ? 60 : 180);
		// The anchors are named and tagged alike, so the spawner can reach them further down with
		// GameObject.Find; Block and the spawn point also start at the down anchor's y of -370.
		Anchor("BlockUpPos", 0, 430); Anchor("BlockDownPos", 0, -370); Anchor("BlockLeftPos", -250, 180); Anchor("BlockRightPos", 250, 180);

		// The start prompt carries a sprite text and a system-font text at the same spot; only the
		// sprite text is given words here.
		var startText = Script<StartText>(Obj("StartText", 0, -200));
		startText.stStartText = Text<SpriteText>("StartSpriteText", 0, -200, startText.gameObject);
		startText.stStartText.Text = "Touch to start";
		startText.sysStartText = Text<SysFontText>("StartSysText", 0, -200, startText.gameObject);

		// The pause parent starts inactive; Tutorial reaches its child through
		// MainGameMgr.mBtnPauseParent and a child lookup by the name "mBtnPuase", so that name has
		// to stay as written.
		var pause = Obj("BtnPauseParent", 300, 580, active: false);
		Box(Obj("mBtnPuase", 300, 580, 0, pause), 80, 80, depth: 10);
		Script<MainGameMgr>(Obj("MainGameMgr")).mBtnPauseParent = pause;
		HeartCountdown(150, 580);

		var tip = Script<BlackQuarkText>(Obj("BlackQuarkText", 0, 400));
		tip.stBlackText = Text<SpriteText>("BlackSpriteText", 0, 400, tip.gameObject);
		tip.stBlackText.Text = "This special quark moves freely\nand eliminates dead quark\nupon collision";
		tip.sysBlackText = Text<SysFontText>("BlackSysText", 0, 400, tip.gameObject);

		// One object carries both the ScoreText script and the SpriteText it writes to; Tutorial
		// finds it by the name "ScoreText".
		var score = Obj("ScoreText", -250, 580);
		var scoreText = Script<ScoreText>(score);
		scoreText.mScoreText = Script<SpriteText>(score);

		// Holders: the blueprint and the three print blocks, each with its clear script.
		var blueprint = Obj("BluePrintBlock", 0, 180, tag: "PrintBlock");
		// Three holders share the blueprint's centre, tagged PrintBlock00 to PrintBlock02; only
		// the first and the third are given to the clear script below.
		var holders = new GameObject[3];
		for (int i = 0; i < 3; i++) holders[i] = Obj("PrintBlock0" + i, 0, 180, tag: "PrintBlock0" + i);
		var cells = new GameObject[9];
		// Cell i sits at x (i % 3 - 1) * 50 and y 180 + (1 - i / 3) * 50: cell 0 is (-50, 230),
		// cell 4 is the centre (0, 180), and cell 8 is (50, 130).
		for (int i = 0; i < 9; i++) cells[i] = Obj("BluePrintPos0" + i, (i % 3 - 1) * 50, 180 + (1 - i / 3) * 50, tag: "BluePrintPos0" + i);

		// The score effect starts inactive, so Tutorial fetches it with Named rather than
		// GameObject.Find.
		GameObject scoreEffect = Script<ScoreStarEffect>(Obj("ScoreStarEffect", 0, 180, active: false)).gameObject;
		GameObject[] stars = new GameObject[6];
		// Each of the six stars becomes a prefab with two scripts; the same array is handed to the
		// clear script and to both overlap holders.
		for (int i = 0; i < 6; i++)
		{
			stars[i] = Obj("StarBackGround" + i);
			Script<StarMainGame>(stars[i]);
			Script<DeleteQuarkWaitTime>(stars[i]);
			Engine.Prefab(stars[i]);
		}

		var clear = Script<BluePrintBlock>(blueprint);
		clear.mPrintBlock00 = holders[0].transform;
		clear.mPrintBlock02 = holders[2].transform;
		clear.mScoreText = scoreEffect;
		clear.mStarBackGround = stars;
		clear.mOneOverLap = Particles("OneOverLap");
		clear.mTwoCombo = Particles("TwoCombo"); clear.mThreeCombo = Particles("ThreeCombo"); clear.mFourCombo = Particles("FourCombo");
		clear.mFiveCombo = Particles("FiveCombo"); clear.mMaxCombo = Particles("MaxCombo");
		clear.mStarEffect = Effect("StarEffect");
		clear.mStarEffect0 = Effect("StarEffect0");
		// Both stars sit in front at z 70 and start inactive.
		clear.goStar = new[] { Obj("Star0", 0, 180, 70, active: false), Obj("Star1", 0, 180, 70, active: false) };
		GameObject heartText = Obj("StarHeartText");
		Script<StarHeartText>(heartText);
		GameObject heartParticle = Obj("StarHeartParticle");
		Script<StarHeartParticleMgr>(heartParticle);
		GameObject attack = Obj("StarAttack");
		// The heart text, particle and attack templates are registered once and shared by all four
		// hearts.
		Engine.Prefab(heartText); Engine.Prefab(heartParticle); Engine.Prefab(attack);
		// The goHeart array is not allocated here, so it must already hold at least four slots.
		for (int i = 0; i < 4; i++)
		{
			var heart = Obj("StarHeart" + i, 0, 180, 70, active: false);
			// Each heart starts inactive, with its renderer and its 60 by 60 collider both off.
			heart.renderer.enabled = false;
			Box(heart, 60, 60, depth: 10).enabled = false;
			var mgr = Script<StarHeartMgr>(heart);
			mgr.goStar = heart; mgr.goText = heartText; mgr.goHeart = heartParticle; mgr.goAttack = attack;
			clear.goHeart[i] = heart;
		}

		// Holders 0 and 2 get their own star effect, overlap particles and the shared score
		// effect; holder 1 gets its script with nothing wired.
		var two = Script<BluePrintBlock00>(holders[0]);
		two.mStarEffect = clear.mStarEffect; two.mStarEffect1 = Effect("StarEffect1");
		two.mScoreText = scoreEffect; two.mTwoOverLap = Particles("TwoOverLap"); two.mStarBackGround = stars;
		Script<BluePrintBlock01>(holders[1]);
		var three = Script<BluePrintBlock02>(holders[2]);
		three.mStarEffect = clear.mStarEffect; three.mStarEffect2 = Effect("StarEffect2");
		three.mScoreText = scoreEffect; three.mThreeOverLap = Particles("ThreeOverLap"); three.mStarBackGround = stars;

		// Prefabs: blueprint pieces, the slot effect, quarks and the block.
		GameObject bluePiece = Piece("PrintQuarkBlue", "PrintBlue", "QuarkBlueHit01", "QuarkBlueHit02");
		// With solid left at its default, each piece gets a 40 by 40 collider; the menu passes
		// false instead.
		GameObject redPiece = Piece("PrintQuarkRed", "PrintRed", "QuarkRedHit01", "QuarkRedHit02");
		// A single slot-effect prefab is shared by both quark colours.
		GameObject slotEffect = Obj("PrintQuarkEffect");
		Script<BluePrintQuarkEffect>(slotEffect);
		Engine.Prefab(slotEffect);
		// Each quark colour gets both pieces, not just its own colour.
		GameObject blueQuark = Quark("QuarkBlue", bluePiece, redPiece, slotEffect);
		GameObject redQuark = Quark("QuarkRed", bluePiece, redPiece, slotEffect);

		// The spawner receives this same object, which has been registered as a prefab along with
		// its inactive point-effect child.
		var block = Obj("Block", 0, -370, tag: "Block");
		var control = Script<BlockManager>(block);
		control.mBlockPointEffect = Obj("BlockPointEffect", 0, -370, 0, block, active: false);
		Script<BlockPointEffect>(control.mBlockPointEffect);
		Engine.Prefab(block);

		var spawner = Script<AutoPlayMgr>(Obj("AutoPlayMgr"));
		spawner.mBlock = block;
		spawner.mBlockMakePos = Obj("BlockMakePos", 0, -370);
		spawner.mQuarkObj = new[] { blueQuark, redQuark };
		// The spawn slots use the same layout as the cells, offset to the down anchor: slot 0 is
		// (-50, -320) and slot 8 is (50, -420).
		for (int i = 0; i < 9; i++) spawner.mQuarkMakePos[i] = Obj("QuarkMakePos0" + i, (i % 3 - 1) * 50, -370 + (1 - i / 3) * 50);
		spawner.mBluePrintQuark = blueprint;
		spawner.mPrintQuarkObj = new[] { bluePiece, redPiece };
		spawner.mPrintQuarkMakePos = cells;
		spawner.mUpBlockPos = GameObject.Find("BlockUpPos"); spawner.mDownBlockPos = GameObject.Find("BlockDownPos");
		spawner.mLeftBlockPos = GameObject.Find("BlockLeftPos"); spawner.mRightBlockPos = GameObject.Find("BlockRightPos");

		// The gravity zones show opposite the blueprint's move; the dead zones probe the cells from the edges
		// and read the same zones.
		var gravity = Script<GravityZoneMgr>(Obj("GravityZoneMgr", 0, 180));
		// The zones sit 120 units from the blueprint centre on each side.
		gravity.mZoneUp = Obj("GravityZoneUp", 0, 300); gravity.mZoneDown = Obj("GravityZoneDown", 0, 60);
		gravity.mZoneLeft = Obj("GravityZoneLeft", -120, 180); gravity.mZoneRight = Obj("GravityZoneRight", 120, 180);
		// One game-over prefab serves all four dead zones.
		GameObject gameOver = Engine.Prefab(Obj("GameOverCore"));
		var up = Script<DeadZoneUp>(Obj("DeadZoneUp", 0, 430));
		var left = Script<DeadZoneLeft>(Obj("DeadZoneLeft", -245, 180));
		var right = Script<DeadZoneRight>(Obj("DeadZoneRight", 245, 180));
		Script<DeadZoneCenter>(Obj("DeadZoneCenter", 0, 180)).mDeadPointEffect = gameOver;
		// The centre dead zone gets only the effect; the other three share the left, right and up
		// zones, and none of them gets the down zone.
		up.mDeadPointEffect = left.mDeadPointEffect = right.mDeadPointEffect = gameOver;
		up.mZoneLeft = left.mZoneLeft = right.mZoneLeft = gravity.mZoneLeft;
		up.mZoneRight = left.mZoneRight = right.mZoneRight = gravity.mZoneRight;
		up.mZoneUp = left.mZoneUp = right.mZoneUp = gravity.mZoneUp;
		// A missing key reads as 0, so the tutorial runs unless a run saves TutorialClear first,
		// for example with "pref TutorialClear 1".
		if (PlayerPrefs.GetInt("TutorialClear") < 1) Tutorial();
	}

	/// <summary>A block anchor: named and tagged alike, moved by BlockPos.</summary>
	static void Anchor(string name, float x, float y) { Script<BlockPos>(Obj(name, x, y, tag: name)); }

	static GameObject Particles(string name)
	{
		// Every particle holder starts inactive at the blueprint centre, and TwoOverLap and
		// ThreeOverLap are later found by name through Named.
		var go = Obj(name, 0, 180, active: false);
		go.AddComponent<ParticleSystem>();
		return go;
	}

	/// <summary>
	/// Star effects are made like particle holders: inactive at (0, 180), so Tutorial also reaches
	/// them with Named.
	/// </summary>
	static GameObject Effect(string name) { return Script<StarEffect>(Obj(name, 0, 180, active: false)).gameObject; }

	/// <summary>A blueprint piece prefab: its overlap marks and dead mark hidden until its script shows them.</summary>
	static GameObject Piece(string name, string tag, string hit1, string hit2, bool solid = true)
	{
		var go = Obj(name, tag: tag);
		if (solid) Box(go, 40, 40);
		var piece = Script<BluePrintQuark>(go);
		// The two overlap marks and the dead mark are children placed on the piece itself.
		Transform h1 = Obj(hit1, 0, 0, 0, go).transform, h2 = Obj(hit2, 0, 0, 0, go).transform, dead = Obj("QuarkDead00", 0, 0, 0, go).transform;
		h1.gameObject.renderer.enabled = h2.gameObject.renderer.enabled = dead.gameObject.renderer.enabled = false;
		// Only the tag "PrintBlue" fills the blue fields; any other tag fills the red ones.
		if (tag == "PrintBlue") { piece.mQuarkBlueHit01 = h1; piece.mQuarkBlueHit02 = h2; }
		else { piece.mQuarkRedHit01 = h1; piece.mQuarkRedHit02 = h2; }
		piece.mQuarkDead00 = dead;
		return Engine.Prefab(go);
	}

	static GameObject Quark(string tag, GameObject bluePiece, GameObject redPiece, GameObject slotEffect)
	{
		var go = Obj(tag, tag: tag);
		// Quark colliders are 40 by 40 triggers, while the solid pieces use plain colliders.
		Box(go, 40, 40, trigger: true);
		var quark = Script<AutoQuark>(go);
		quark.mPrintQuarkBlue = bluePiece; quark.mPrintQuarkRed = redPiece; quark.mPrintQuarkEffect = slotEffect;
		return Engine.Prefab(go);
	}
}
