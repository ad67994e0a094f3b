/*
 * Picks which of two parallel text sets a scene shows and, on Android, fills in their wording by
 * system language. On Android, Awake sets the system-font SysFontText objects for Korean, French,
 * Arabic, Japanese or Chinese, and uses English for any other language. It then hides the EZ GUI
 * SpriteText set through EzGuiLanguage. On any other platform the system-font set is hidden
 * instead, and the SpriteText set keeps the text it has in the scene.
 */
using UnityEngine;

public class BluetoothVsTextMgr : MonoBehaviour {
	
	// EZGUI 구별
	public SpriteText mPcAcceptText;
	public SpriteText mPcAcceptWaitText;
	public SpriteText mPcSearchText;
	public SpriteText mPcSearchWaitText;
	public SpriteText mPcDiscoverableText;
	public SpriteText mPcWinText;
	
	// SystemLanguage 구별
	public SysFontText mAndroidAcceptText;
	public SysFontText mAndroidAcceptWaitText;
	public SysFontText mAndroidSearchText;
	public SysFontText mAndroidSearchWaitText;
	public SysFontText mAndroidDiscoverableText;
	public SysFontText mAndroidWinText;
	

	// Use this for initialization

	void Awake () {
		// OS별 ( UnityEditor / Android )
		if(Application.platform == RuntimePlatform.Android)
		{
			// Every language branch sets the same six texts and ends with EzGuiLanguage, so adding
			// a language needs all six plus that call.
			if(Application.systemLanguage==SystemLanguage.Korean)
			{
				// Searching and accepting share one waiting text in each language.
				mAndroidSearchWaitText.Text = "대전 상대를\n찾는 중 입니다";
				mAndroidAcceptWaitText.Text = "대전 상대를\n찾는 중 입니다";
				mAndroidDiscoverableText.Text = "설정 확인을 위해\n화면을 터치하세요";
				mAndroidSearchText.Text = "도전";
				mAndroidAcceptText.Text = "허용";
				mAndroidWinText.Text = "승리 조건\n* 마지막까지 살아남기\n* 3중첩 클리어 달성";
				EzGuiLanguage();
				
			}
			
			else if(Application.systemLanguage==SystemLanguage.French)
			{
				mAndroidSearchWaitText.Text = "à la recherche\nd'un adversaire";
				mAndroidAcceptWaitText.Text = "à la recherche\nd'un adversaire";
				mAndroidDiscoverableText.Text = "Touchez l'écran pour\nle contrôle de l'appareil";
				mAndroidSearchText.Text = "défi";
				mAndroidAcceptText.Text = "accepter";
				mAndroidWinText.Text = "Comment gagneraccepter\n* Survivre jusqu'à ce dernier.\n* Complete 3 chevauchement\n   évident.";
				EzGuiLanguage();
			}
			
			else if(Application.systemLanguage==SystemLanguage.Arabic)
			{
				mAndroidSearchWaitText.Text = "الخصم \nتبحث عن";
				mAndroidAcceptWaitText.Text = "الخصم \nتبحث عن";
				mAndroidDiscoverableText.Text = "ألمس للتحقق \nمن الإعدادات";
				mAndroidSearchText.Text = "تحدي";
				mAndroidAcceptText.Text = "وافق";
				mAndroidWinText.Text = "كيف تربح !\n* البقاء على قيد الحياة حتى النهاية\n* إكمال ثلاثي نظيفه";
				EzGuiLanguage();
			}
			
			else if(Application.systemLanguage==SystemLanguage.Japanese)
			{
				mAndroidSearchWaitText.Text = "対戦相手を探\nしている";
				mAndroidAcceptWaitText.Text = "対戦相手を探\nしている";
				mAndroidDiscoverableText.Text = "設定の確認のため、\n画面をタッチしてください。";
				mAndroidSearchText.Text = "挑戦";
				mAndroidAcceptText.Text = "応じる";
				mAndroidWinText.Text = "勝利への条件\n* 最後まで生き残ること\n* トリプルクリア達成";
				EzGuiLanguage();
			}
			
			else if(Application.systemLanguage==SystemLanguage.Chinese)
			{
				mAndroidSearchWaitText.Text = "找對手";
				mAndroidAcceptWaitText.Text = "找對手";
				mAndroidDiscoverableText.Text = "点击画面\n以确认设定。";
				mAndroidSearchText.Text = "挑战";
				mAndroidAcceptText.Text = "接受";
				mAndroidWinText.Text = "获胜条件\n* 生存到最后\n* 完成三重";
				EzGuiLanguage();
			}
			
			else
			{
				// English is the fallback for every system language not matched above.
				mAndroidSearchWaitText.Text = "looking for\nan opponent";
				mAndroidAcceptWaitText.Text = "looking for\nan opponent";
				mAndroidDiscoverableText.Text = "Touch screen\nfor device check";
				mAndroidSearchText.Text = "Challenge";
				mAndroidAcceptText.Text = "Accept";
				mAndroidWinText.Text = "How to win\n* Survive till last.\n* Complete 3 overlap clear.";
				EzGuiLanguage();
			}	// 이곳까지 기본값 영어
			
		}
		else
		{
			// Outside Android only the SpriteText set stays visible.
			// BluetoothMultiplayerAndroidDemoGui chooses its object names by the same platform
			// check.
			mAndroidAcceptText.active = false;
			mAndroidAcceptWaitText.active = false;
			mAndroidSearchText.active = false;
			mAndroidSearchWaitText.active = false;
			mAndroidDiscoverableText.active = false;
			mAndroidWinText.active = false;
		}
		
	}
	
	/// <summary>
	/// Turns off the EZ GUI text objects. Called from each Android language branch.
	/// </summary>
	void EzGuiLanguage()
	{
		mPcAcceptText.active = false;
		mPcAcceptWaitText.active = false;
		mPcSearchText.active = false;
		mPcSearchWaitText.active = false;
		mPcDiscoverableText.active = false;
		mPcWinText.active = false;
	}
}
