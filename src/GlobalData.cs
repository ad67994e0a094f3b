/*
 * Holds game-wide state in two forms: a lazily created singleton whose instance fields are reached
 * through GetInstance, and static fields read and written directly through the class. The first
 * GetInstance call builds the instance, parses the level table from a Resources XML asset into
 * mGlobalGameDataLevelList, and restores the saved heart count from PlayerPrefs. HeartCheck later
 * combines that table with a clock saved in PlayerPrefs to grant lives earned over time. Most
 * other members are flags and counters with no logic here, and the properties only wrap fields.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Globalization;
using System.Collections;

public class GlobalData{

	/// <summary>
	/// Created on the first GetInstance call and kept for the rest of the process.
	/// </summary>
	private static GlobalData instance;
	/// <summary>
	/// Read through BluePrintBlockMoveCheck. When false, DeadZoneUp clears its timer and
	/// GravityZoneMgr hides every zone.
	/// </summary>
	public bool mBluePrintBlockMoveCheck = false;

	/// <summary>
	/// Filled from the level table by GlobalGameDataLevel; mHeartCnt is then replaced by the saved
	/// "Heart" value when one exists.
	/// </summary>
	public float mBlockSlideSpeed;
	public float mBlockSlideDistance;
	public float mBlockMoveSpeed;
	public float mBlockMoveTime;
	public int mHeartCnt;
	/// <summary>
	/// Minutes per regained heart. HeartCheck divides by this value, so it must be positive.
	/// </summary>
	public int mHeartPlusTime;

	public static int mTutorialCnt;

	/// <summary>
	/// Static fields like these are read through the class without GetInstance, and their initial
	/// values are set once per process rather than by InitData.
	/// </summary>
	public static bool mBlockWarpLeftCheck = true;
	public static bool mBlockWarpRightCheck = true;
	public static bool mBlockWarpUpCheck = true;
	public static bool mBlockWarpDownCheck = true;

	public static bool mBlockMakeCheck;
	public static bool mBluePrintMakeCheck;

	/// <summary>
	/// DeadZoneUp reads these four when it first sets its timeout.
	/// </summary>
	public static bool mSlideUp;
	public static bool mSlideDown;
	public static bool mSlideLeft;
	public static bool mSlideRight;

	public static bool mBlockPosUp;
	public static bool mBlockPosDown;
	public static bool mBlockPosLeft;
	public static bool mBlockPosRight;

	public bool mLastSlideUp;
	public bool mLastSlideDown;
	public bool mLastSlideLeft;
	public bool mLastSlideRight;

	public static bool mBlockRotLeftCheck;
	public static bool mBlockRotRightCheck;

	public static bool mBlockMove;

	public static bool mPrintQuarkTwoMoveCheck;
	public bool mPrintQuarkMoveUp;
	public bool mPrintQuarkMoveDown;
	public bool mPrintQuarkMoveLeft;
	public bool mPrintQuarkMoveRight;
	public int mPrintQuarkTotalCnt;
	public static bool mPrintQuarkDelEffectCheck;
	public static float mQuarkMoveWaitTime;

	/// <summary>
	/// DeadZoneUp compares this with the saved "MyHighScore" to choose the end sound.
	/// </summary>
	public int mTotalScore;
	public int mClearScore;
	public int mComboScore;
	
	//TIME
	public float mTotalPlayTime;
	public static float mGameLvTime;

	//Multi모드 결과 TotalScore
	public int mTotalOverLapClear00;
	public int mTotalOverLapClear01;
	public int mTotalOverLapClear02;
	public int mTotalOverLapScore00;
	public int mTotalOverLapScore01;
	public int mTotalOverLapScore02;

	//Multi모드에서 3줄 꺠는 것 체크
	public bool mThreeOverLap; 

	//GameOver Check
	public static bool mGameOverCheck;
	/// <summary>
	/// These three are set by DeadZoneUp's wider game-over path; mGameOverCheck is set by its
	/// centre path instead.
	/// </summary>
	public static bool mLeftOverCheck;
	public static bool mRightOverCheck;
	public static bool mUpOverCheck;

	public static bool mAutoPointRePos;
	public static int mAutoMakeQuarkRnd;

	public bool isGameOverCheck;

	/// <summary>
	/// Set to true by DeadZoneUp on either game-over path.
	/// </summary>
	public bool isDeadZone;

	//GmaeOver Text Check
	public bool isGameOverTextCheck;

	public int mBeforeHour;
	public int mBeforeMinute;

	public int mAfterHour;
	public int mAfterMinute;
	
	//Blue Tootj으로 연결한 유저 Star 받기
	public string mBlueTooth1POverLapClear00 = "0";
	public string mBlueTooth1POverLapScore00 = "0";
	public string mBlueTooth1POverLapClear01 = "0";
	public string mBlueTooth1POverLapScore01 = "0";
	public string mBlueTooth1PStringCreateStar = "0";
	
	public string mBlueTooth2POverLapClear00 = "0";
	public string mBlueTooth2POverLapScore00 = "0";
	public string mBlueTooth2POverLapClear01 = "0";
	public string mBlueTooth2POverLapScore01 = "0";
	public string mBlueTooth2PStringCreateStar = "0";
	
	//Blue Tooth으로 연결한 유저에게 별을 보낼 때
	public int mBlueTooth1PCreateStar;
	public int mBlueTooth2PCreateStar;

	public static bool mBluetoothCheck;
	public static bool mBluetoothSpeedUp;
	public static bool mBluetoothGameOver;
	public static bool mBluetoothGameFocus;

	public static bool mBluetoothCreateStar;  
 

	//블루투스 한명이 승리를 해 승리의 팡파래가 나올 때
	public static bool mBlueVictoryCheck;


	//나와 상대 체크 
	public bool isWinCheck;
	public bool isLoseCheck;
	public float mWinTime = 0.5f;
	public float mLoseTime = 0.5f;

	public static bool isDeadGameOver;  
	public static bool isThreeOverLab; 
	
	public bool mDeadGameOver;
	public bool mClearAttack;
	public static bool isBlueWin;

	public static bool isConnectGoogleMulti;
	public bool isGameStartGoogleMult;
	public static bool mGoogleMultiCheck;
	public static bool mGoogleMultiSpeedUp;
	public static bool mGoogleMultiGameOver;
	public static bool mGoogleMultiGameFocus;

	//구글에서 받은 캐릭터들 체크
	public string sMyName = string.Empty;
	public string sYouName = string.Empty;
	public string sImageURL = string.Empty;

	public bool mGoogleGameInProgress;

	public bool mButtonClickCheck;

	public int mCancelCount = 1;

	public int isBlueAndGoogleInterrupt;


	//Multi Store
	public bool isMultiStore;

	//Play Count
	public int mPlayCount;

	public bool isInvateBox;

	public int mSpeedLevel = 1; 
	
	public bool isGameStartTouch;

	//★블랙 쿼크★
	public bool isBlackQuarkObj;
	/// <summary>
	/// While true, DeadZoneUp runs no probes and keeps its timer at 0.
	/// </summary>
	public bool isBlackQuarkCreate;
	public bool isHeartClick;
	public int mStarHeart;

	public int nQuarkBlockLevel = 1;

	//ㅁMulti 상대한테 별 받을 때
	public bool isInvate;

	//Sound
	public bool isEndSound;

	
	/// <summary>
	/// Holds one GameData per level row, in file order. HeartCheck reads the last entry's HeartCnt
	/// as the heart cap. ArrayList stores objects, so each read needs a cast.
	/// </summary>
	public ArrayList mGlobalGameDataLevelList = new ArrayList();


	/// <summary>
	/// GravityZoneMgr keeps at most one of these true, switching when the move direction changes.
	/// </summary>
	public bool isLeftGravity;
	public bool isRightGravity;
	public bool isUpGravity;
	public bool isDwonGravity;

	public bool isTwoOverLapClear;
	public bool isThreeOverLapClear;
	public bool isTwoOverLapClearQuarkBlockLvCtrl;

	public bool isBestScoreYes;

	public bool isSlideMoveQuark; 
	public bool isThreeOverLap;
	public bool isSendResult;

	public bool isStartRutine = true;

	public bool isBestScore;

	public bool isUrl;

	public bool isInvateConfirm;

	public float mDeleteWaitTime;

	public int mQuarkComboCnt;

	public bool isQuarkCombo;

	public bool isTwoComboStart;

	public bool isLeftUpDeadZone;
	public bool isRightUpDeadZone;

	public bool isBlockMove; 

	//Skip Ctrl	
	public bool isSkipButton;
	public bool isSkipFind;
	public GameObject mGoSkipButton;

	//남은 횟수 체크
	public int nAdsCount; 
	//========================= Game Tutorial Ctrl ============================//
	public bool isTutorial1;
	public bool isSlideUp;

	public bool isTutorial2;
	public bool isRightTouch;
	public bool isLeftTouch;

	public bool isRightTutorialClear;
	public bool isLeftTutorialClear;

	public bool isTutorial3;
	public bool isTeleportRight;

	public bool isTutorial4;
	public bool isSlideLeft;

	public bool isTutorial5;
	public bool isTeleportLeft;

	public bool isTutorial6;
	public bool isSlideRight;

	public bool isTutorial7;
	public bool isSlideDown;

	public bool isTutorial8;
	public bool isQuarkDelete;

	public bool isTutorial9;

	public bool isTutorialComplet;
	public bool isDeadZoneTutorial;

	public bool isReplayTutorial;

	/// <summary>
	/// These start on; DeadZoneUp and GravityZoneMgr play clips only while mPlaySoundCheck is true.
	/// </summary>
	public static bool mPlaySoundCheck = true;  
	public static bool mPlayMusicCheck = true;  

	public GlobalData()
	{
	}

	/// <summary>
	/// InitData runs only on the call that creates the instance, so the XML is parsed a single time
	/// per process.
	/// </summary>
	public static GlobalData GetInstance()
	{
		if(instance == null)
		{
			instance = new GlobalData();
			instance.InitData();
		}
		return instance;
	}


	/// <summary>
	/// Order matters: the table load leaves mHeartCnt at the last row's HeartCnt, which then serves
	/// as the default when no "Heart" key is saved.
	/// </summary>
	void InitData()
	{
		LoadLevleData();
		// Hearts left from the last run, saved where they are spent and given back.
		mHeartCnt = PlayerPrefs.GetInt("Heart", mHeartCnt);
	}

	/// <summary>
	/// Gives the lives due since the saved clock ("Year" to "Minute"), one per mHeartPlusTime minutes,
	/// never above the table's HeartCnt; saves "Heart", and while hearts stay below full moves the
	/// clock on by the time of the lives given.
	/// </summary>
	public void HeartCheck()
	{
		// An empty table makes this index −1, which throws.
		int heartMax = ((GameData)mGlobalGameDataLevelList[mGlobalGameDataLevelList.Count - 1])._HeartCnt;
		System.DateTime now = System.DateTime.Now;
		// With no saved clock, the date parts default to today while Hour and Minute default to 0,
		// so the first call measures from midnight.
		System.DateTime saved = new System.DateTime(PlayerPrefs.GetInt("Year", now.Year), PlayerPrefs.GetInt("Month", now.Month), PlayerPrefs.GetInt("Day", now.Day), PlayerPrefs.GetInt("Hour"), PlayerPrefs.GetInt("Minute"), 0);
		// HeartPlusTime's countdown reads 00:00 one second before the full time, and calls here then.
		int due = ((int)(now - saved).TotalSeconds + 1) / (mHeartPlusTime * 60);
		// Example: mHeartPlusTime 10, saved 12:00, now 12:29:59 gives (1799 + 1) / 600 = 3 due. A
		// saved clock ahead of now gives a zero or negative quotient and returns here.
		if(due <= 0 || mHeartCnt >= heartMax)
		{
			return;
		}
		// Example: 3 hearts, a cap of 5 and 3 due gives 5, not 6.
		mHeartCnt = System.Math.Min(heartMax, mHeartCnt + due);
		PlayerPrefs.SetInt("Heart", mHeartCnt);
		// At the cap, the saved clock is not advanced.
		if(mHeartCnt < heartMax)
		{
			// The clock advances only by whole periods, so the partial period carries over. In the
			// example it moves to 12:30, and the next heart falls due at 12:40.
			saved = saved.AddMinutes(due * mHeartPlusTime);
			PlayerPrefs.SetInt("Year", saved.Year);
			PlayerPrefs.SetInt("Month", saved.Month);
			PlayerPrefs.SetInt("Day", saved.Day);
			PlayerPrefs.SetInt("Hour", saved.Hour);
			PlayerPrefs.SetInt("Minute", saved.Minute);
		}
	}

	public bool BluePrintBlockMoveCheck
	{
		get { return mBluePrintBlockMoveCheck; }
		set { mBluePrintBlockMoveCheck = value; }
	}

	public float TotalPlayTime
	{
		get { return mTotalPlayTime; }
		set { mTotalPlayTime = value; }
	}

	public int TotalOverLapClear00
	{
		get { return mTotalOverLapClear00; }
		set { mTotalOverLapClear00 = value; }
	}

	public int TotalOverLapClear01
	{
		get { return mTotalOverLapClear01; }
		set { mTotalOverLapClear01 = value; }
	}


	public int TotalOverLapClear02
	{
		get { return mTotalOverLapClear02; }
		set { mTotalOverLapClear02 = value; }
	}


	public int TotalOverLapScore00
	{
		get { return mTotalOverLapScore00; }
		set { mTotalOverLapScore00 = value; }
	}

	public int TotalOverLapScore01
	{
		get { return mTotalOverLapScore01; }
		set { mTotalOverLapScore01 = value; }
	}

	public int TotalOverLapScore02
	{
		get { return mTotalOverLapScore02; }
		set { mTotalOverLapScore02 = value; }
	}

	public int TotalScore
	{
		get { return mTotalScore; }
		set { mTotalScore = value; }
	}



	public bool LastSlideUp
	{
		get { return mLastSlideUp; }
		set { mLastSlideUp = value; }
	}

	public bool LastSlideDown
	{
		get { return mLastSlideDown; }
		set { mLastSlideDown = value; }
	}

	public bool LastSlideLeft
	{
		get { return mLastSlideLeft; }
		set { mLastSlideLeft = value; }
	}

	public bool LastSlideRight
	{
		get { return mLastSlideRight; }
		set { mLastSlideRight = value; }
	}

	/// <summary>
	/// MoveUp to MoveRight wrap the mPrintQuarkMove fields, and GravityZoneMgr reads them to choose
	/// the visible zone.
	/// </summary>
	public bool MoveUp
	{
		get { return mPrintQuarkMoveUp; }
		set { mPrintQuarkMoveUp = value; }
	}

	public bool MoveDown
	{
		get { return mPrintQuarkMoveDown; }
		set { mPrintQuarkMoveDown = value; }
	}

	public bool MoveLeft
	{
		get { return mPrintQuarkMoveLeft; }
		set { mPrintQuarkMoveLeft = value; }
	}

	public bool MoveRight
	{
		get { return mPrintQuarkMoveRight; }
		set { mPrintQuarkMoveRight = value; }
	}

	public int PrintQuarkTotalCnt
	{
		get { return mPrintQuarkTotalCnt; }
		set { mPrintQuarkTotalCnt = value; }
	}

	void LoadLevleData()
	{
		// Resources.Load returns null when "xml/Level" is absent, and the .text access then
		// throws. The asset must be a TextAsset under a Resources folder.
		TextAsset textAssetData = (TextAsset)Resources.Load("xml/Level", typeof(TextAsset)); 
		XmlTextReader textReader = new XmlTextReader(new StringReader(textAssetData.text));
		XmlDocument doc = new XmlDocument();
		doc.Load(textReader);
		XmlNode docEle = doc.DocumentElement;
		
		if(docEle.HasChildNodes) {
			// Only root children named GlobalGameData are read. If there are several, their rows
			// are appended in document order.
			for(int i = 0; i < docEle.ChildNodes.Count; i++) {
				XmlNodeList childList = docEle.ChildNodes;		
				if (childList[i].Name.Equals("GlobalGameData") ) {
					GlobalGameDataLevel(childList[i].ChildNodes);
				} 
			}
		}
	}


	void GlobalGameDataLevel(XmlNodeList childList)
	{		
		// Every child is expected to carry all six attributes; a missing one throws on .Value.
		// The speeds and times are read with the invariant culture, so the file's decimal point
		// reads the same on every device locale.
		for(int i = 0; i < childList.Count; i++) {
			XmlNode levelInfo = childList[i];	
			GameData data;
			data = new GameData();
			data._BlockSlideSpeed = float.Parse(levelInfo.Attributes["BlockSlideSpeed"].Value, CultureInfo.InvariantCulture);
			data._BlockSlideDistance = float.Parse(levelInfo.Attributes["BlockSlideDistance"].Value, CultureInfo.InvariantCulture);
			data._BlockMoveSpeed = float.Parse(levelInfo.Attributes["BlockMoveSpeed"].Value, CultureInfo.InvariantCulture);
			data._BlockMoveTime = float.Parse(levelInfo.Attributes["BlockMoveTime"].Value, CultureInfo.InvariantCulture);
			data._HeartCnt = int.Parse(levelInfo.Attributes["HeartCnt"].Value);
			data._HeartPlusTime = int.Parse(levelInfo.Attributes["HeartPlusTime"].Value);
			
			// These are overwritten for each row, so after the loop they hold the last row's
			// values.
			mBlockSlideSpeed = data._BlockSlideSpeed;
			mBlockSlideDistance = data._BlockSlideDistance;
			mBlockMoveSpeed = data._BlockMoveSpeed;
			mBlockMoveTime = data._BlockMoveTime;
			mHeartCnt = data._HeartCnt;
			mHeartPlusTime = data._HeartPlusTime;
	
			// Rows are only appended; since InitData runs once, the list is filled a single time.
			mGlobalGameDataLevelList.Add(data);
		}
	}
}
