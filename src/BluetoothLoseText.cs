/*
 * Fills the two-player result screen once at start, in the same order as BlueToothWinText: labels
 * by platform and language, then a star count from the stored "MyTotalScore" preference plus the
 * session score, then clear counts, scores, elapsed minutes and stars. The local column reads
 * GlobalData numeric totals, and the other column reads the mBlueTooth1P string fields rather than
 * the 2P ones. There is no Update, so the texts stay as Start left them.
 */
using System;
using UnityEngine;

public class BluetoothLoseText : MonoBehaviour
{
	/// <summary>
	/// initLose fills the local fields from GlobalData numbers and the second-player fields from
	/// the mBlueTooth1P strings; the suffixes 00 and 01 pick the matching GlobalData pair.
	/// </summary>
	public SpriteText win1PlayerClear00;

	public SpriteText win1PlayerScore00;

	public SpriteText win2PlayerClear00;

	public SpriteText win2PlayerScore00;

	public SpriteText win1PlayerClear01;

	public SpriteText win1PlayerScore01;

	public SpriteText win2PlayerClear01;

	public SpriteText win2PlayerScore01;

	public SpriteText play1PTime;

	public SpriteText play2PTime;

	public SpriteText star1PCreate;

	public SpriteText star2PCreate;

	/// <summary>
	/// SpriteText labels, switched off by EzGuiLanguage on Android in favour of the SysFontText
	/// labels.
	/// </summary>
	public SpriteText stPlayer1Text;

	public SpriteText stPlayer2Text;

	public SpriteText stOneClearText;

	public SpriteText stTwoClearText;

	public SpriteText stPlayTimeText;

	public SpriteText stStarsCreatedText;

	/// <summary>
	/// SysFontText labels, localized on Android and hidden on every other platform.
	/// </summary>
	public SysFontText sysPlayer1Text;

	public SysFontText sysPlayer2Text;

	public SysFontText sysOneClearText;

	public SysFontText sysTwoClearText;

	public SysFontText sysPlayTimeText;

	public SysFontText sysStarsCreatedText;

	private GlobalData mGlobalData;

	/// <summary>
	/// Star count added up one per loop pass in StarCheck; as a float it still prints as a whole
	/// number such as "3".
	/// </summary>
	private float makeStar;

	private int mHour;

	/// <summary>
	/// Elapsed minutes shown for both players; its default 0 matters in the equal-stamp case of
	/// initLose.
	/// </summary>
	private int mResultMinute;

	/// <summary>
	/// makeStar must be reset before StarCheck adds to it, and StarCheck must run before initLose
	/// reads makeStar.
	/// </summary>
	private void Start()
	{
		this.makeStar = 0f;
		this.mGlobalData = GlobalData.GetInstance();
		this.LanguageCkeck();
		this.StarCheck();
		this.initLose();
	}

	/// <summary>
	/// The step size grows with the combined score: 5000 up to 50000, then 10000 counted from 50000
	/// up to 500000, then 20000 counted from 500000. The stored score's remainder within its step
	/// is added to the session score and divided by the step. Example: stored 3000 and session 9000
	/// sum to 12000, giving (3000 + 9000) / 5000 = 2 stars.
	/// </summary>
	private void StarCheck()
	{
		if (PlayerPrefs.GetInt("MyTotalScore") + this.mGlobalData.mTotalScore <= 50000)
		{
			for (int i = 0; i < (PlayerPrefs.GetInt("MyTotalScore") % 5000 + this.mGlobalData.mTotalScore) / 5000; i++)
			{
				this.makeStar += 1f;
			}
		}
		else if (PlayerPrefs.GetInt("MyTotalScore") + this.mGlobalData.mTotalScore <= 500000)
		{
			// Example: stored 95000 and session 27000 sum to 122000, giving (45000 % 10000 +
			// 27000) / 10000 = (5000 + 27000) / 10000 = 3 stars.
			for (int j = 0; j < ((PlayerPrefs.GetInt("MyTotalScore") - 50000) % 10000 + this.mGlobalData.mTotalScore) / 10000; j++)
			{
				this.makeStar += 1f;
			}
		}
		else if (PlayerPrefs.GetInt("MyTotalScore") + this.mGlobalData.mTotalScore > 500000 && PlayerPrefs.GetInt("MyTotalScore") <= 3600000)
		{
			// Entered only if the stored score is at most 3600000; otherwise makeStar stays 0.
			// Example: stored 530000 and session 30000 give (30000 % 20000 + 30000) / 20000 = 2
			// stars.
			for (int k = 0; k < ((PlayerPrefs.GetInt("MyTotalScore") - 500000) % 20000 + this.mGlobalData.mTotalScore) / 20000; k++)
			{
				this.makeStar += 1f;
			}
		}
	}

	/// <summary>
	/// Unlike initWin, the second column and star2PCreate come from the mBlueTooth1P fields of
	/// GlobalData.
	/// </summary>
	private void initLose()
	{
		this.win1PlayerClear00.Text = this.mGlobalData.mTotalOverLapClear00.ToString();
		this.win1PlayerScore00.Text = this.mGlobalData.mTotalOverLapScore00.ToString();
		this.win2PlayerClear00.Text = this.mGlobalData.mBlueTooth1POverLapClear00;
		this.win2PlayerScore00.Text = this.mGlobalData.mBlueTooth1POverLapScore00;
		this.win1PlayerClear01.Text = this.mGlobalData.mTotalOverLapClear01.ToString();
		this.win1PlayerScore01.Text = this.mGlobalData.mTotalOverLapScore01.ToString();
		this.win2PlayerClear01.Text = this.mGlobalData.mBlueTooth1POverLapClear01;
		this.win2PlayerScore01.Text = this.mGlobalData.mBlueTooth1POverLapScore01;
		// Hour stamps carry no date, so a negative difference adds 24: 22:40 to 00:15 gives 2
		// hours and 15 - 40 + 120 = 95 minutes.
		if (this.mGlobalData.mAfterHour - this.mGlobalData.mBeforeHour < 0)
		{
			this.mHour = this.mGlobalData.mAfterHour - this.mGlobalData.mBeforeHour + 24;
			this.mResultMinute = this.mGlobalData.mAfterMinute - this.mGlobalData.mBeforeMinute + this.mHour * 60;
		}
		else if (this.mGlobalData.mAfterHour - this.mGlobalData.mBeforeHour == 0)
		{
			if (this.mGlobalData.mAfterMinute - this.mGlobalData.mBeforeMinute == 0)
			{
				// Equal stamps raise the default 0 to 1, so a very short match shows one minute.
				this.mResultMinute++;
			}
			else
			{
				this.mResultMinute = this.mGlobalData.mAfterMinute - this.mGlobalData.mBeforeMinute;
			}
		}
		else
		{
			// Same-day case: 09:30 to 11:10 gives 2 * 60 + 10 - 30 = 100 minutes.
			this.mHour = this.mGlobalData.mAfterHour - this.mGlobalData.mBeforeHour;
			this.mResultMinute = this.mGlobalData.mAfterMinute - this.mGlobalData.mBeforeMinute + this.mHour * 60;
		}
		this.play1PTime.Text = this.mResultMinute.ToString();
		// One duration, measured locally, is shown for both players.
		this.play2PTime.Text = this.mResultMinute.ToString();
		this.star1PCreate.Text = this.makeStar.ToString();
		this.star2PCreate.Text = this.mGlobalData.mBlueTooth1PStringCreateStar;
	}

	/// <summary>
	/// On Android the SysFontText labels get localized text, with English as the fallback, and
	/// EzGuiLanguage hides the SpriteText set; on other platforms the SysFontText set is hidden.
	/// </summary>
	private void LanguageCkeck()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				// If GlobalData.mGoogleMultiCheck is set, the GlobalData player names replace the
				// generic labels in every language branch.
				if (GlobalData.mGoogleMultiCheck)
				{
					this.sysPlayer1Text.Text = this.mGlobalData.sMyName;
					this.sysPlayer2Text.Text = this.mGlobalData.sYouName;
				}
				else
				{
					this.sysPlayer1Text.Text = "자신";
					this.sysPlayer2Text.Text = "상대방";
				}
				this.sysOneClearText.Text = "1중첩";
				this.sysTwoClearText.Text = "2중첩";
				this.sysPlayTimeText.Text = "플레이 시간";
				this.sysStarsCreatedText.Text = "창조한 별";
				this.EzGuiLanguage();
			}
			else if (Application.systemLanguage == SystemLanguage.French)
			{
				if (GlobalData.mGoogleMultiCheck)
				{
					this.sysPlayer1Text.Text = this.mGlobalData.sMyName;
					this.sysPlayer2Text.Text = this.mGlobalData.sYouName;
				}
				else
				{
					this.sysPlayer1Text.Text = "vous";
					this.sysPlayer2Text.Text = "adversaire";
				}
				this.sysOneClearText.Text = "clair et unique";
				this.sysTwoClearText.Text = "double sans faute";
				this.sysPlayTimeText.Text = "jouer durée";
				this.sysStarsCreatedText.Text = "étoiles";
				this.EzGuiLanguage();
			}
			else if (Application.systemLanguage == SystemLanguage.Arabic)
			{
				if (GlobalData.mGoogleMultiCheck)
				{
					this.sysPlayer1Text.Text = this.mGlobalData.sMyName;
					this.sysPlayer2Text.Text = this.mGlobalData.sYouName;
				}
				else
				{
					this.sysPlayer1Text.Text = "أنت";
					this.sysPlayer2Text.Text = "الخصم";
				}
				this.sysOneClearText.Text = "وحي";
				this.sysTwoClearText.Text = "مزدوج";
				this.sysPlayTimeText.Text = "وقت اللعب";
				this.sysStarsCreatedText.Text = "النجوم";
				this.EzGuiLanguage();
			}
			else if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				if (GlobalData.mGoogleMultiCheck)
				{
					this.sysPlayer1Text.Text = this.mGlobalData.sMyName;
					this.sysPlayer2Text.Text = this.mGlobalData.sYouName;
				}
				else
				{
					this.sysPlayer1Text.Text = "あなた";
					this.sysPlayer2Text.Text = "対戦相手";
				}
				this.sysOneClearText.Text = "シングル";
				this.sysTwoClearText.Text = "ダブル";
				this.sysPlayTimeText.Text = "再生時間";
				this.sysStarsCreatedText.Text = "星";
				this.EzGuiLanguage();
			}
			else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
			{
				if (GlobalData.mGoogleMultiCheck)
				{
					this.sysPlayer1Text.Text = this.mGlobalData.sMyName;
					this.sysPlayer2Text.Text = this.mGlobalData.sYouName;
				}
				else
				{
					this.sysPlayer1Text.Text = "你";
					this.sysPlayer2Text.Text = "對手";
				}
				this.sysOneClearText.Text = "單";
				this.sysTwoClearText.Text = "雙";
				this.sysPlayTimeText.Text = "遊戲時間";
				this.sysStarsCreatedText.Text = "明星";
				this.EzGuiLanguage();
			}
			else
			{
				if (GlobalData.mGoogleMultiCheck)
				{
					this.sysPlayer1Text.Text = this.mGlobalData.sMyName;
					this.sysPlayer2Text.Text = this.mGlobalData.sYouName;
				}
				else
				{
					this.sysPlayer1Text.Text = "You";
					this.sysPlayer2Text.Text = "Opponent";
				}
				this.sysOneClearText.Text = "Single clear";
				this.sysTwoClearText.Text = "Double clear";
				this.sysPlayTimeText.Text = "Play time";
				this.sysStarsCreatedText.Text = "Stars created";
				this.EzGuiLanguage();
			}
		}
		else
		{
			this.sysPlayer1Text.active = false;
			this.sysPlayer2Text.active = false;
			this.sysOneClearText.active = false;
			this.sysTwoClearText.active = false;
			this.sysPlayTimeText.active = false;
			this.sysStarsCreatedText.active = false;
		}
	}

	/// <summary>
	/// Runs after the SysFontText labels are filled on Android, hiding the SpriteText labels they
	/// stand in for.
	/// </summary>
	private void EzGuiLanguage()
	{
		this.stPlayer1Text.active = false;
		this.stPlayer2Text.active = false;
		this.stOneClearText.active = false;
		this.stTwoClearText.active = false;
		this.stPlayTimeText.active = false;
		this.stStarsCreatedText.active = false;
	}
}
