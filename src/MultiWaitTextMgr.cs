/*
 * Drives the waiting screen for a Google Play Games real-time match: it shows localized text,
 * counts down a timeout, swaps player names and avatar URLs, and loads both avatars. Start picks
 * system-font labels with localized strings on Android and sprite labels elsewhere. OnEnable and
 * OnDisable attach and detach the message handler and reset the timers. Update either counts four
 * seconds after connecting while broadcasting name and URL, or counts a 30 or 45 second wait
 * before leaving the room. The message handler fills in the opponent's name and starts the image
 * download.
 */
using UnityEngine;
using System.Collections;

public class MultiWaitTextMgr : MonoBehaviour 
{
	private GlobalData mGlobalData;
	public SpriteText stwaitText;
	public SpriteText stWinText;
	public SpriteText stDeclinedText;
	public SpriteText stWaitTimeText;
	public SysFontText mAndroidWaitText;
	public SysFontText sysWinText;
	public SysFontText sysDeclinedText;
	public SysFontText mTimeText;
	public SysFontText mPlayer1;
	public SpriteText stPlayer1;
	public SysFontText mPlayer2;
	public SpriteText stPlayer2;
	public GameObject mWaitObj;
	public GameObject goMyImage;
	public GameObject goMyImageEdge;
	public GameObject goYouImage;
	public GameObject goYouImageEdge;
	public GameObject goWinLabel;
	
	/// <summary>
	/// Seconds spent waiting before a connection, driving the 30 or 45 second timeout; OnDisable
	/// resets it.
	/// </summary>
	private float mDelWaitTime = 0.0f;
	/// <summary>
	/// Seconds since the connection was made; OnDisable resets it.
	/// </summary>
	private float mConnectTime = 0.0f;
	
	/// <summary>
	/// While true, Update broadcasts the name and image URL every frame; it is cleared once two
	/// seconds have passed.
	/// </summary>
	private bool mMesageCheck = true;
	
	private WWW wwwMyImage;
	private WWW wwwYouImage;
	
	private Texture2D textureMyImage;
	private Texture2D textureYouImage;
	
	
	private string sReceivedMessage;
				
	/// <summary>
	/// Set when the image coroutine starts, so later messages that are not names cannot start a
	/// second download.
	/// </summary>
	bool isCorutine = false;
	
	/// <summary>
	/// Downloads path1 into this player's texture and then path2 into the opponent's, one after the
	/// other. A path is used only if it begins with "http", so null or "NoHttp" leaves that texture
	/// as it is. Both textures must already exist; onSendMessage creates them first.
	/// </summary>
	private IEnumerator LoadMyImage (string path1, string path2)
	{	
		if(path1 != null && path1.Length >= 4 && path1.Substring(0, 4).Equals("http"))
		{
			wwwMyImage = new WWW(path1);
			yield return wwwMyImage;
			wwwMyImage.LoadImageIntoTexture(textureMyImage);
			goMyImage.renderer.material.mainTexture = textureMyImage;
		}
		if(path2 != null && path2.Length >= 4 && path2.Substring(0, 4).Equals("http"))
		{
			wwwYouImage = new WWW(path2);
			yield return wwwYouImage;
			wwwYouImage.LoadImageIntoTexture(textureYouImage);
			goYouImage.renderer.material.mainTexture = textureYouImage;
		}
		
		StopCoroutine ("LoadMyImage");
	}
	
	private MainMenuMgr mMainMenuMgr;
	
	// Use this for initialization
	void Start () 
	{
		mGlobalData = GlobalData.GetInstance();
		
		mMainMenuMgr = GameObject.Find("MainMenuMgr").GetComponent<MainMenuMgr>();
		
		// On Android the localized strings go into the system-font labels and the sprite labels
		// are hidden. On other platforms the system-font labels are hidden instead.
		if(Application.platform == RuntimePlatform.Android)
		{		
			if(Application.systemLanguage == SystemLanguage.Korean)
			{
				mAndroidWaitText.Text = "연결중...";
				sysWinText.Text = "승리 조건\n* 마지막까지 살아남기\n* 3중첩 클리어 달성";
				sysDeclinedText.Text = "초대가 거부되었습니다.";
			}
			else if(Application.systemLanguage == SystemLanguage.French)
			{
				mAndroidWaitText.Text = "attendre";
				sysWinText.Text = "Comment gagneraccepter\n* Survivre jusqu'à ce dernier.\n* Complete 3 chevauchement\n   évident.";
				sysDeclinedText.Text = "invitation diminué";
			}
			else if(Application.systemLanguage == SystemLanguage.Arabic)
			{
				mAndroidWaitText.Text = "...يرجى \nالانتظار";
				sysWinText.Text = "كيف تربح !\n* البقاء على قيد الحياة حتى النهاية\n* إكمال ثلاثي نظيفه";
				sysDeclinedText.Text = "ورفضت دعوة";
			}
			else if(Application.systemLanguage == SystemLanguage.Japanese)
			{
				mAndroidWaitText.Text = "お待ち\nください...";
				sysWinText.Text = "勝利への条件\n* 最後まで生き残ること\n* トリプルクリア達成";
				sysDeclinedText.Text = "招待は辞退しました";
			}
			else if(Application.systemLanguage == SystemLanguage.Chinese)
			{
				mAndroidWaitText.Text = "请稍候...";
				sysWinText.Text = "获胜条件\n* 生存到最后\n* 完成三重";
				sysDeclinedText.Text = "拒绝邀请";
			}
			else
			{
				mAndroidWaitText.Text = "Wait...";
				sysWinText.Text = "How to win\n* Survive till last\n* Complete 3 overlap clear";
				sysDeclinedText.Text = "invitation decliend";
			}
			
			stWinText.active = false;
			stDeclinedText.active = false;
			stWaitTimeText.active = false;
			stwaitText.active = false;
		}
		else
		{
			sysWinText.active = false;
			mAndroidWaitText.active = false;
			mTimeText.active = false;
			mPlayer1.active = false;
			mPlayer2.active = false;
			sysDeclinedText.active = false;
		}
	}
	void OnEnable()
	{
		// Pairs with the removal in OnDisable, so the handler is not added twice and does not run
		// while the screen is hidden.
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent += onSendMessage;
	}
	void OnDisable()
	{
		GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= onSendMessage;
		// These resets make the next time the screen is shown start a fresh countdown and resend
		// the name.
		mDelWaitTime = 0.0f;
		mWaitObj.SetActive(false);
		mConnectTime = 0.0f;
		mMesageCheck = true;
	}
	// Update is called once per frame
	void Update () 
	{
		if(GlobalData.isConnectGoogleMulti)
		{
			goWinLabel.SetActive(false);
			goMyImage.renderer.enabled = true;
			goMyImageEdge.renderer.enabled = true;
			goYouImage.renderer.enabled = true;
			goYouImageEdge.renderer.enabled = true;
			
			mConnectTime += Time.deltaTime;
			// Counts down to zero. For example, mConnectTime 1.3 gives 4 minus 1.3, which is 2.7
			// and truncates to "2".
			mTimeText.Text = "" + (int)(4f - mConnectTime);
			
			
			if(mMesageCheck)
			{
				// The "name" prefix lets the receiver tell a name apart from a URL. The URL is
				// sent raw, or as "NoHttp" when it is null or shorter than four characters.
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes("name"+mGlobalData.sMyName);
				GPGMultiplayer.sendUnreliableRealtimeMessageToAll(bytes);
				
				if(mGlobalData.sImageURL != null && mGlobalData.sImageURL.Length >= 4)
				{
					bytes = System.Text.Encoding.UTF8.GetBytes(mGlobalData.sImageURL);
					GPGMultiplayer.sendUnreliableRealtimeMessageToAll(bytes);
				}
				else
				{
					bytes = System.Text.Encoding.UTF8.GetBytes("NoHttp");
					GPGMultiplayer.sendUnreliableRealtimeMessageToAll(bytes);
				}	
			}
			
			// Between two and four seconds the broadcasting stops; at four seconds the game is
			// flagged as in progress.
			if(mConnectTime >= 4f)
			{
				mGlobalData.mGoogleGameInProgress = true;
			}
			else if(mConnectTime >= 2f)
			{
				mMesageCheck = false;
			}
		}
		else if(!mGlobalData.isInvate)
		{
			mDelWaitTime += Time.deltaTime;
			
			// This branch runs when there is no invitation and waits 30 seconds. For example, at
			// 12.6 seconds the label shows 17.
			int waitTime = (int)(30f - mDelWaitTime);
			
			mTimeText.Text = "" + waitTime;
			
			if(mDelWaitTime >= 30.0f)
			{
				// If an invitation confirmation is pending, it is cleared and the main menu is
				// told that the wait ended, with "WaitLeft".
				if(mGlobalData.isInvateConfirm)
				{
					mGlobalData.isInvateConfirm = false;
				
					mMainMenuMgr.GoogleMultiCtrl();
					mMainMenuMgr.mGoogleInvite = "WaitLeft";
				}
				
				GPGMultiplayer.leaveRoom();
				
				mWaitObj.SetActive(false);
			}
		}
		else
		{
			mDelWaitTime += Time.deltaTime;
			
			// Same as the branch above, but with an invitation the wait is 45 seconds.
			int waitTime = (int)(45f - mDelWaitTime);
			
			mTimeText.Text = "" + waitTime;
			
			if(mDelWaitTime >= 45.0f)
			{
				if(mGlobalData.isInvateConfirm)
				{
					mGlobalData.isInvateConfirm = false;
				
					mMainMenuMgr.GoogleMultiCtrl();
					mMainMenuMgr.mGoogleInvite = "WaitLeft";
				}
				
				GPGMultiplayer.leaveRoom();
				
				mWaitObj.SetActive(false);
			}	
		}
	}
	
	public void DataReceive(string data)
	{
		
		// Fills the sprite labels with this player's name and the given opponent name, then shows
		// the VS text.
		stPlayer1.Text = mGlobalData.sMyName;
		stPlayer2.Text = data;
		
		GameObject.Find("VsText").renderer.enabled = true;
	}
	
	public void onSendMessage(string senderParticipantId, byte[] message)
	{
		// Any message without the "name" prefix is treated as the opponent's image URL. For
		// example, "namePlayer" sets the opponent's name to "Player".
		sReceivedMessage = System.Text.Encoding.UTF8.GetString(message);
		
		if(sReceivedMessage.StartsWith("name", System.StringComparison.Ordinal))
		{
			mPlayer1.Text = mGlobalData.sMyName;
			mPlayer2.Text = sReceivedMessage.Substring(4);
			
			mGlobalData.sYouName = sReceivedMessage.Substring(4);
		}
		else if(textureMyImage == null && textureYouImage == null && !isCorutine)
		{
			textureMyImage = new Texture2D(192, 192);
			textureYouImage = new Texture2D(192, 192);
			isCorutine = true;
			StartCoroutine(LoadMyImage (mGlobalData.sImageURL, sReceivedMessage));
		}
		
		// The VS text is shown for every message received.
		GameObject.Find("VsText").renderer.enabled = true;
	}
}
