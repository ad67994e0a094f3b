/*
 * Chooses one of two parallel sets of tutorial and in-game labels when the object wakes, then
 * switches the other set off. On Android, Awake fills every SysFontText field with text picked by
 * Application.systemLanguage: Korean, French, Arabic, Japanese, Chinese, or English for anything
 * else. It then calls EzGuiLanguage to switch off every SpriteText field. On any other platform
 * the SysFontText fields are switched off instead, and the SpriteText fields keep whatever they
 * already show.
 */
using UnityEngine;

/// <summary>
/// A label added to either group must also be added to the matching lists in Awake and
/// EzGuiLanguage. Otherwise it is never switched off on the platform where the other group is
/// shown, and on Android a new SysFontText keeps its Inspector text in every language.
/// </summary>
public class MainGameTextMgr : MonoBehaviour {
	/// <summary>
	/// These 21 SpriteText labels are the ones left on off Android. Awake never changes their text,
	/// and on Android EzGuiLanguage switches all of them off.
	/// </summary>
	public SpriteText	mPcSlideLeftText;
	public SpriteText	mPcSlideUpText;
	public SpriteText	mPcTeleportRightText;
	public SpriteText	mPcRotLeftText;
	public SpriteText	mPcRotRightText;
	public SpriteText	mPcBlockDelText;
	public SpriteText	mPcOverLapText;
	public SpriteText	mPcStartText;
	public SpriteText	mPcClearText;
	public SpriteText	stStartText;
	public SpriteText	stTeleportLeftText;
	public SpriteText	stFirstDeadzoneText;
	public SpriteText	stSecondDeadzoneText;
	public SpriteText	stDeadzoneText;
	public SpriteText	stSlideRightText;
	public SpriteText	stSlideMoveText;
	public SpriteText	stSlideDown;
	public SpriteText	stStarText;
	public SpriteText	stTwoOverLapText;
	public SpriteText	stThreeOverLapText;
	public SpriteText	stSpeedText;

	/// <summary>
	/// These 21 SysFontText labels get their Text from Awake on Android and are switched off on
	/// every other platform. Every field that Awake touches on the current platform must be
	/// assigned in the Inspector. Awake dereferences each one without a null check, so an empty
	/// reference throws and leaves the labels after it unchanged.
	/// </summary>
	public SysFontText	mAndroidSlideLeftText;
	public SysFontText	mAndroidSlideUpText;
	public SysFontText	mAndroidTeleportRightText;
	public SysFontText	mAndroidRotLeftText;
	public SysFontText	mAndroidRotRightText;
	public SysFontText	mAndroidBlockDelText;
	public SysFontText	mAndroidOverLapText;
	public SysFontText	mAndroidStartText;
	public SysFontText	sysAndroidStartText;
	public SysFontText	sysTeleportLeftText;
	public SysFontText	sysFirstDeadzoneText;
	public SysFontText	sysSecondDeadzoneText;
	public SysFontText	sysDeadzoneText;
	public SysFontText	sysAndroidSlideRightText;
	public SysFontText	sysAndroidSlideMoveText;
	public SysFontText	sysAndroidSlideDown;
	public SysFontText	sysAndroidStarText;
	public SysFontText	sysAndroidTwoOverLapText;
	public SysFontText	sysAndroidThreeOverLapText;
	public SysFontText	mAndroidClearText;
	public SysFontText 	sysSpeedText;

	/// <summary>
	/// Runs once, before Start, so other scripts see the final label state from their own Start
	/// onward.
	/// </summary>
	void Awake ()
	{
		// Only the Android player takes this path. The editor reports its own platform value even
		// with an Android build target, so it falls to the else branch. Seeing the localized
		// strings therefore needs an Android build.
		if( Application.platform == RuntimePlatform.Android )
		{
			// The language is read from Application.systemLanguage and the branches are tried in
			// order. A language other than the five listed, for example German or Spanish, reaches
			// the final else and gets English text.
			if(Application.systemLanguage == SystemLanguage.Korean)
			{	// Korean
				// Each branch assigns the same 21 SysFontText fields, one string per field, so a
				// field skipped in one language keeps its Inspector text there. Line breaks are
				// written into the strings as \n, so reflowing a label means editing it in all six
				// branches.
				mAndroidSlideLeftText.Text	= "슬라이드 하는\n방향으로 자동 이동";
				mAndroidSlideUpText.Text		= "슬라이드 하는\n방향으로 자동 이동";
				mAndroidTeleportRightText.Text	= "점 터치시 해당\n위치로 텔레포트";
				mAndroidRotLeftText.Text	= "화면 왼쪽\n터치시\n왼쪽으로 회전";
				mAndroidRotRightText.Text	= "화면 오른쪽\n터치시\n오른쪽으로 회전";
				mAndroidOverLapText.Text	= "같은 색깔\n쿼크들은\n겹쳐집니다";
				mAndroidBlockDelText.Text	= "정지된 쿼크들은\n빈자리를 시계방향\n순서대로 채워 나갑니다";
				mAndroidStartText.Text = "태초에 빛이 있으라";
				sysAndroidStartText.Text = "우주의 중심에\n쿼크를 모아주세요";
				// The right-slide text repeats the left-slide and up-slide strings, and the
				// left-teleport text repeats the right-teleport one. This duplication holds in
				// every branch, so changing one wording means changing its copies too.
				sysAndroidSlideRightText.Text = "슬라이드 하는\n방향으로 자동 이동";
				sysTeleportLeftText.Text = "점 터치시 해당\n위치로 텔레포트";
				sysFirstDeadzoneText.Text = "두 개 이상의 쿼크가\n바깥에 쌓일경우\n데드존이  생성됩니다.";
				sysSecondDeadzoneText.Text = "데드존 에서는 텔레포트와\n슬라이드 기능이\n작동하지 않습니다.";
				sysDeadzoneText.Text = "데드존";
				sysAndroidSlideMoveText.Text = "쿼크를 기준으로\n슬라이드 하여도\n자동 이동이 가능합니다.";
				sysAndroidSlideDown.Text = "아래 방향으로\n슬라이드 해 보세요";
				sysAndroidStarText.Text = "훌륭합니다.\n당신의 우주에 처음으로\n별을 창조 하였습니다.";
				sysAndroidTwoOverLapText.Text = "2중첩 이상 쿼크들을\n 한번에 클리어 하면 점수와\n스피드 보너스를 얻게 됩니다.";
				sysAndroidThreeOverLapText.Text = "3중첩 이상 쿼크를 클리어 하면\n두 배의 점수와 스피드 리셋\n효과를 얻게 됩니다.\n";
				sysSpeedText.Text = "스피드";
				mAndroidClearText.Text	= "축하합니다.\n이제 당신은 우주를 창조할\n준비를 끝마쳤습니다.";
				// Called last in each branch, after the Android labels have their text. The
				// non-Android branch never calls it, so the SpriteText labels stay on there.
				EzGuiLanguage();
			}
			else	if(Application.systemLanguage == SystemLanguage.French)
			{	// Franch
				mAndroidSlideLeftText.Text		= "déplacement automatique\nvers la direction ou\nvous glissez votre doigt";
				mAndroidSlideUpText.Text			= "déplacement automatique\nvers la direction ou\nvous glissez votre doigt";
				mAndroidTeleportRightText.Text	= "un clique sur un point\nentraine la teleportation\nà cet endroit même";
				mAndroidRotLeftText.Text		= "Un clique sur la partie\ngauche de l’écran permet\nune rotation vers la gauche";
				mAndroidRotRightText.Text		= "Un clique sur la partie\ndroite de l’écran permet\nune rotation vers la droite";
				mAndroidOverLapText.Text		= "les quarks de même\ncouleurs se chevauchent";
				mAndroidBlockDelText.Text		= "plus le temps passe, les quarks\narrêtés vont remplir un par un les\ncases vides dans le sens\nde l’aiguille d’une montre";
				mAndroidStartText.Text = "Que la lumière soit";
				sysAndroidStartText.Text = "rassemblez les quarks\nau centre de l’univers";
				sysAndroidSlideRightText.Text		= "déplacement automatique\nvers la direction ou\nvous glissez votre doigt";
				sysTeleportLeftText.Text			= "un clique sur un point\nentraine la teleportation\nà cet endroit même";
				sysFirstDeadzoneText.Text			= "s'il y a plus de deux quarks\nqui s’entassent l’extrieur,\napparition d’une\nzone morte";
				sysSecondDeadzoneText.Text			= "dans la zone morte,\nla teleportation et\nles mouvements\nsont impossibles";
				sysDeadzoneText.Text				= "zone morte";
				sysAndroidSlideMoveText.Text		= "le déplacement\nautomatique selon le\nquark est aussi possible";
				sysAndroidSlideDown.Text			= "essayez le déplacement\nvers le bas";
				sysAndroidStarText.Text = "Bravo, vous avez pour\nvotre première fois\ncréer des étoiles\ndans votre univers";
				sysAndroidTwoOverLapText.Text		= "résolvez d’un seul coup deux\nquarks chevauchants vous gagnez\nplus de points et un bonus de vitesse";
				sysAndroidThreeOverLapText.Text = "résolvez d’un seul coup trois quarks\nchevauchants vous gagnez deux fois\nplus de points et  à zéro de la vitesse";
				sysSpeedText.Text = "vitesse";
				mAndroidClearText.Text	= "bravo,\nvous êtes prêt\nà créer l'univers";
				EzGuiLanguage();
				}
			else	if(Application.systemLanguage == SystemLanguage.Arabic)
			{	// Arabic
				mAndroidSlideLeftText.Text		= "التحرك تلقائياَ \nلإتجاه الأنزلاق";
				mAndroidSlideUpText.Text			= "التحرك تلقائياَ \nلإتجاه الأنزلاق";
				mAndroidTeleportRightText.Text	= "ألمس \nللأنتقال";
				mAndroidRotLeftText.Text		= "ألمس يسار \nالشاشة لتدوير \nالكوارك يساراً";
				mAndroidRotRightText.Text		= "ألمس يمين \nالشاشة لتدوير \nالكوارك يميناً";
				mAndroidOverLapText.Text		= "ألوان الكوارك \nالمتشابهه تتداخل \nمع بعضها";
				mAndroidBlockDelText.Text		= "الكوراك الميته تتحرك \nوتملئ المساحه الفارغه \nبإتجاه عقارب الساعة";
				mAndroidStartText.Text = "أضغط للبدء";
				sysAndroidStartText.Text = "وضع العنوان في\n مركز الكون";
				sysAndroidSlideRightText.Text		= "التحرك تلقائياَ \nلإتجاه الأنزلاق";
				sysTeleportLeftText.Text			= "ألمس \nللأنتقال";
				sysFirstDeadzoneText.Text			= "اثنين من الكواركات\nالميتة في صف واحد\nيخلق الفضاء الميت";
				sysSecondDeadzoneText.Text			= "كوارك لا يمكن أن\nتتحرك إلى منطقة ميتة";
				sysDeadzoneText.Text				= "الفضاء الميت";
				sysAndroidSlideMoveText.Text		= "قد تنزلق\nبالنسبة إلى الكوارك\nللسيطرة على سهل";
				sysAndroidSlideDown.Text			= "الانزلاق نحو القاع\nفي محاولة هذه السيطرة";
				sysAndroidStarText.Text = "عظيم! لديك\nخلق النجم الأول\nلل الكون الخاص بك.";
				sysAndroidTwoOverLapText.Text		= "واضح اثنين أو أكثر\nالكواركات المتراكبة ل\nدرجة عالية و سرعة مكافأة";
				sysAndroidThreeOverLapText.Text = "الكواركات كاملة واضحة\nل درجة مزدوجة\nو سرعة إعادة تعيين.";				
				sysSpeedText.Text = "سرعة";
				mAndroidClearText.Text	= "نَّ السَّمَاوَاتِ وَالأرْضَ كَانَتَا رَتْقًا";
				EzGuiLanguage();
				}
			else	if(Application.systemLanguage == SystemLanguage.Japanese)
			{	// Japanese
				mAndroidSlideLeftText.Text		= "スライドする方向に\n自動的に移動";
				mAndroidSlideUpText.Text			= "スライドする方向に\n自動的に移動";
				mAndroidTeleportRightText.Text	= "ポイントタッチの際、\nその位置にテレポート";
				mAndroidRotLeftText.Text		= "画面の左側\nタッチの際、\n左方向に回転";
				mAndroidRotRightText.Text		= "画面の右側\nタッチの際、\n右方向に回転";
				mAndroidOverLapText.Text		= "同じ色のクァークは\n重ね合う";
				mAndroidBlockDelText.Text		= "ストップしたクァークは\n空いたところを\n時計回り順に埋めていきます。";
				mAndroidStartText.Text = "画面をタッチしてスタート";
				sysAndroidStartText.Text = "場所は宇宙の中心で\nクァーク";
				sysAndroidSlideRightText.Text		= "スライドする方向に\n自動的に移動";
				sysTeleportLeftText.Text			= "ポイントタッチの際、\nその位置にテレポート";
				sysFirstDeadzoneText.Text			= "連続で2死者クォーク\nデッドスペース\nを作成します";
				sysSecondDeadzoneText.Text			= "テレポートとスライド\n機能がデッドゾーン\nで無効になっている";
				sysDeadzoneText.Text				= "デッドスペース";
				sysAndroidSlideMoveText.Text		= "簡単に自動移動のために\nクォークするように\n相対スライドさせ";
				sysAndroidSlideDown.Text			= "底に向かって\nスライドさせます";
				sysAndroidStarText.Text = "グッド！\n最初の星が作成\nされます";
				sysAndroidTwoOverLapText.Text		= "クリアハイスコアと\n速度のボーナスの\nためのクォークを重ねて";
				sysAndroidThreeOverLapText.Text = "ダブルスコアと\n速度リセットのための\n明確なフルクォーク。";
				sysSpeedText.Text = "スピード";
				mAndroidClearText.Text	= "宇宙が生成される";
				EzGuiLanguage();
				}
			else	if(Application.systemLanguage == SystemLanguage.Chinese)
			{	// Chinese
				mAndroidSlideLeftText.Text		= "向滑动方向\n自动移动";
				mAndroidSlideUpText.Text			= "向滑动方向\n自动移动";
				mAndroidTeleportRightText.Text	= "粒子瞬间移\n动至所点位置";
				mAndroidRotLeftText.Text		= "点击\n画面左侧时\n向左旋转";
				mAndroidRotRightText.Text		= "点击\n画面右侧时\n向右旋转";
				mAndroidOverLapText.Text		= "颜色相同的粒子\n相互重叠";
				mAndroidBlockDelText.Text		= "停止移动的粒子\n按照顺时针方\n向填充空余空间";
				mAndroidStartText.Text = "点击画面开始";
				sysAndroidStartText.Text = "Quark在\n宇宙的中心";
				sysAndroidSlideRightText.Text		= "向滑动方向\n自动移动";
				sysTeleportLeftText.Text			= "粒子瞬间移\n动至所点位置";
				sysFirstDeadzoneText.Text			= "在连续两个\n死夸克\n创建死角";
				sysSecondDeadzoneText.Text			= "瞬移和幻灯\n片功能的\n盲区禁用";
				sysDeadzoneText.Text				= "死角";
				sysAndroidSlideMoveText.Text		= "为方便自\n动移动相对\n滑动夸克";
				sysAndroidSlideDown.Text			= "滑向底部\n尝试这种控制";
				sysAndroidStarText.Text = "太好了！你有\n首先创建星级\n为你的宇宙。";
				sysAndroidTwoOverLapText.Text		= "清除两个或多个\n重叠的夸克\n高分数和速度加成";
				sysAndroidThreeOverLapText.Text = "清晰的全夸克\n双评分\n和速度复位。";
				sysSpeedText.Text = "速度";
				mAndroidClearText.Text	= "要 有 光";
				EzGuiLanguage();
			}
			else
			{	//Global
				mAndroidSlideLeftText.Text		= "Slide to direct\nauto move";
				mAndroidSlideUpText.Text			= "Slide to direct\nauto move";
				mAndroidTeleportRightText.Text	= "Touch point to\nteleport Quark";
				mAndroidRotLeftText.Text		= "Touch left side\nscreen to rotate\nQuark to the left";
				mAndroidRotRightText.Text		= "Touch right side\n screen to rotate\nQuark to the right";
				mAndroidOverLapText.Text		= "Same color\nQuarks overlap\nwith each other";
				mAndroidBlockDelText.Text		= "Dead quarks move\nand fill the empty space\nin a clockwise sequence.";
				mAndroidStartText.Text = "Let there be light";
				sysAndroidStartText.Text = "Place quarks at the\ncenter of the universe";
				sysAndroidSlideRightText.Text		= "Slide to direct\nauto move";
				sysTeleportLeftText.Text			= "Touch point to\nteleport Quark";
				sysFirstDeadzoneText.Text			= "Two dead quarks in a row\ncreates dead space\nin that direction";
				sysSecondDeadzoneText.Text			= "Teleport and slide\nfunction is disabled in\ndead zone";
				sysDeadzoneText.Text				= "Deadzone";
				sysAndroidSlideMoveText.Text		= "Also, you may slide\nrelative to quark\nfor easy auto move";
				sysAndroidSlideDown.Text			= "slide toward bottom\nto try this control";
				sysAndroidStarText.Text = "Great! You have\ncreated first star\nfor your universe.";
				sysAndroidTwoOverLapText.Text		= "Clear two or more\noverlapped quarks for\nhigh score and speed bonus";
				sysAndroidThreeOverLapText.Text = "Clear full quarks\nfor double score\nand speed reset.";
				sysSpeedText.Text = "Speed";
				mAndroidClearText.Text	= "Congratulation!\nYou are ready\nto create this universe.";
				// Same call as in the other branches, so the SpriteText labels are switched off
				// whichever language is chosen.
				EzGuiLanguage();
			}
		}
		else
		{
			// Off Android the SysFontText labels get no new text and are switched off, with their
			// Inspector text left as is. The list covers all 21 SysFontText fields, split into the
			// two name groups below.
			mAndroidSlideLeftText.active	= false;
			mAndroidSlideUpText.active		= false;
			mAndroidTeleportRightText.active	= false;
			mAndroidRotLeftText.active	= false;
			mAndroidRotRightText.active		= false;
			mAndroidBlockDelText.active		= false;
			mAndroidOverLapText.active		= false;
			mAndroidStartText.active = false;
			mAndroidClearText.active = false;

			// Second half of the same 21-field list. sysSpeedText, sysTeleportLeftText and the
			// dead-zone labels are included here even though their names lack the Android part.
			sysAndroidStartText.active			= false;
			sysAndroidSlideRightText.active		= false;
			sysTeleportLeftText.active			= false;
			sysFirstDeadzoneText.active			= false;
			sysSecondDeadzoneText.active		= false;
			sysDeadzoneText.active				= false;
			sysAndroidSlideMoveText.active		= false;
			sysAndroidSlideDown.active			= false;
			sysAndroidStarText.active			= false;			
			sysAndroidTwoOverLapText.active	= false;
			sysAndroidThreeOverLapText.active = false;
			sysSpeedText.active					= false;
		}
	}

	/// <summary>
	/// Switches off all 21 SpriteText fields so that only the SysFontText labels remain on Android.
	/// It does not touch any text, so it does not depend on the language branch. Calling it again
	/// changes nothing, since it only writes false.
	/// </summary>
	void EzGuiLanguage ()
	{
		mPcSlideLeftText.active		= false;
		mPcSlideUpText.active		= false;
		mPcTeleportRightText.active	= false;
		mPcRotLeftText.active		= false;
		mPcRotRightText.active		= false;
		mPcBlockDelText.active		= false;
		mPcOverLapText.active		= false;
		mPcStartText.active = false;
		mPcClearText.active = false;
		stStartText.active = false;
		stSlideRightText.active		= false;
		stTeleportLeftText.active	= false;
		stFirstDeadzoneText.active	= false;
		stSecondDeadzoneText.active = false;
		stDeadzoneText.active		= false;
		stSlideMoveText.active		= false;
		stSlideDown.active			= false;
		stStarText.active			= false;			
		stTwoOverLapText.active	= false;
		stThreeOverLapText.active	= false;
		stSpeedText.active			= false;
	}
}
