/*
 * Runs a two-phone Bluetooth versus lobby and round on Android. Button taps pick a role, the
 * Bluetooth plugin opens the link, and Unity networking is started once the link is up. A release
 * on the Accept or Challenge button hosts or searches. If Bluetooth is off, it first asks to
 * enable it and finishes the step in onBluetoothAdapterEnabled through _desiredMode. Once a peer
 * has joined, each side spends one mHeartCnt, and Update later shows the win or lose screen from
 * flags in GlobalData.
 */
using System;
using UnityEngine;

public class BluetoothMultiplayerAndroidDemoGui : MonoBehaviour
{
    /// <summary>
    /// The Unity client connects to this address, not to the peer's address, once the Bluetooth
    /// link reports connected.
    /// </summary>
    const string LocalIp = "127.0.0.1";
    /// <summary>
    /// Used by the Bluetooth server, the Bluetooth connect, the Unity server and the Unity connect,
    /// so both phones must use the same value.
    /// </summary>
    const int Port = 28000;
	#region VS
    GlobalData mGlobalData;

    public GameObject ActorPrefab;

    public GameObject mBluetoothBtn;
	// 허용 버튼
	public GameObject mBtnAcceptOver;
	/// <summary>
	/// Each button is a pair: the Parent object is the idle state hit by the press ray, and the
	/// Over object is the pressed state checked on release. Update swaps which of the two is
	/// active.
	/// </summary>
	public GameObject mBtnAcceptParent;
	public GameObject mBtnAcceptWait;
	// 도전 버튼
	public GameObject mBtnChallengerOver;
	public GameObject mBtnChallengerParent;
	public GameObject mBtnChallengerWait;

	// 나가기 버튼
	public GameObject mBtnBackOver;
	public GameObject mBtnBackParent;

	public GameObject mBtnHelpOver;
	public GameObject mBtnHelpParent;

	// 요청 버튼
	public GameObject mBtnRequestOver;
	public GameObject mBtnRequestParent;

	// 블루투스 방법 설명
	public GameObject mBtnHelpExplainOver;
	public GameObject mBtnHelpExplainParent;
	public GameObject mBtnHelpExplainBackGround;



	public AudioClip mVsStartSnd;
	/// <summary>
	/// Only ever set to true, so the start sound and music begin at most once for this component,
	/// whichever of Update or OnPlayerConnected sees the match first.
	/// </summary>
	private bool mVsSoundOneShoht;

	// Result screens: win, lose, and the notice that the link dropped during the round.
	public GameObject mWinScreen;
	public GameObject mLoseScreen;
	public GameObject mEndScreen;
	#endregion

    /// <summary>
    /// False when plugin Init failed. Update then ignores all button input, though its network and
    /// game-over checks still run.
    /// </summary>
    private bool _initResult;
    /// <summary>
    /// Holds the role while the user is asked to turn Bluetooth on. onBluetoothAdapterEnabled acts
    /// on it and resets it to None.
    /// </summary>
    private BluetoothMultiplayerMode _desiredMode = BluetoothMultiplayerMode.None;

    void OnEnable()
    {
        // Init runs on each enable with a fixed id string, before any handler is attached.
        _initResult = BluetoothMultiplayerAndroid.Init("8ce255c0-200a-11e0-ac64-0800200c9a66");
        BluetoothMultiplayerAndroid.SetVerboseLog(true);

        // Every handler added here is removed in OnDisable, so a disabled component gets no plugin
        // events and re-enabling does not attach them twice.
        BluetoothMultiplayerAndroidManager.onBluetoothListeningStartedEvent += onBluetoothListeningStarted;
        BluetoothMultiplayerAndroidManager.onBluetoothListeningCanceledEvent += onBluetoothListeningCanceled;

        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnabledEvent += onBluetoothAdapterEnabled;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnableFailedEvent += onBluetoothAdapterEnableFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterDisabledEvent += onBluetoothAdapterDisabled;

        BluetoothMultiplayerAndroidManager.onBluetoothConnectedToServerEvent += onBluetoothConnectedToServer;
        BluetoothMultiplayerAndroidManager.onBluetoothConnectToServerFailedEvent += onBluetoothConnectToServerFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothDisconnectedFromServerEvent += onBluetoothDisconnectedFromServer;

        BluetoothMultiplayerAndroidManager.onBluetoothClientConnectedEvent += onBluetoothClientConnected;
        BluetoothMultiplayerAndroidManager.onBluetoothClientDisconnectedEvent += onBluetoothClientDisconnected;

        BluetoothMultiplayerAndroidManager.onBluetoothDevicePickedEvent += onBluetoothDevicePicked;
    }

    void Start()
    {
		mGlobalData = GlobalData.GetInstance();
		mBluetoothBtn.SetActive(true);
    }

    void OnDisable()
    {
        BluetoothMultiplayerAndroidManager.onBluetoothListeningStartedEvent -= onBluetoothListeningStarted;
        BluetoothMultiplayerAndroidManager.onBluetoothListeningCanceledEvent -= onBluetoothListeningCanceled;

        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnabledEvent -= onBluetoothAdapterEnabled;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterEnableFailedEvent -= onBluetoothAdapterEnableFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothAdapterDisabledEvent -= onBluetoothAdapterDisabled;

        BluetoothMultiplayerAndroidManager.onBluetoothConnectedToServerEvent -= onBluetoothConnectedToServer;
        BluetoothMultiplayerAndroidManager.onBluetoothConnectToServerFailedEvent -= onBluetoothConnectToServerFailed;
        BluetoothMultiplayerAndroidManager.onBluetoothDisconnectedFromServerEvent -= onBluetoothDisconnectedFromServer;

        BluetoothMultiplayerAndroidManager.onBluetoothClientConnectedEvent -= onBluetoothClientConnected;
        BluetoothMultiplayerAndroidManager.onBluetoothClientDisconnectedEvent -= onBluetoothClientDisconnected;

        BluetoothMultiplayerAndroidManager.onBluetoothDevicePickedEvent -= onBluetoothDevicePicked;
    }

    void Update()
    {
        // Buttons respond only while the plugin reports no active mode, so taps are ignored once
        // hosting or searching has started.
        if (_initResult && BluetoothMultiplayerAndroid.CurrentMode() == BluetoothMultiplayerMode.None)
        {
		#region VS
		// A press only swaps a hit Parent for its Over. The action happens on release, which lets
		// the user cancel by releasing elsewhere.
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit,100.0f))
			{
				// 요청 버튼
				if(hit.collider.gameObject == mBtnRequestParent)
				{
					mBtnRequestParent.SetActive(false);
					mBtnRequestOver.SetActive(true);
				}
				if(hit.collider.gameObject == mBtnHelpParent)
				{
					mBtnHelpParent.SetActive(false);
					mBtnHelpOver.SetActive(true);
				}
				// 블루투스 방법 설명
				if(hit.collider.gameObject == mBtnHelpExplainParent)
				{
					mBtnHelpExplainParent.SetActive(false);
					mBtnHelpExplainOver.SetActive(true);
				}
				// 뒤로가기 버튼 눌림
				if(hit.collider.gameObject == mBtnBackParent)
				{
					mBtnBackParent.SetActive(false);
					mBtnBackOver.SetActive(true);
				}
				// 도전 버튼 눌림
				else if(hit.collider.gameObject == mBtnChallengerParent)
				{
					mBtnChallengerParent.SetActive(false);
					mBtnChallengerOver.SetActive(true);
				}
				// 허용 버튼 눌림
				if(hit.collider.gameObject == mBtnAcceptParent)
				{
					mBtnAcceptParent.SetActive(false);
					mBtnAcceptOver.SetActive(true);
				}
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray,out hit,100.0f))
			{
				// 요청 버튼 오방향 키 보이기
				if(mBtnRequestOver.activeSelf)
				{
					if(hit.collider.gameObject == mBtnRequestOver)
					{
						mBtnRequestOver.SetActive(false);
						audio.Pause();
						BluetoothMultiplayerAndroid.RequestDiscoverable(120);
						// GameObject.Find only returns active objects, so RequestConfirmButton
						// must be active in the scene when this runs.
						GameObject.Find("RequestConfirmButton").SetActive(false);
					}
					else
					{
						mBtnRequestOver.SetActive(false);
						mBtnRequestParent.SetActive(true);
					}
				}
				else if(mBtnHelpOver.activeSelf)
				{
					if(hit.collider.gameObject == mBtnHelpOver)
					{
						mBtnHelpOver.SetActive(false);
						mBtnHelpExplainParent.SetActive(true);
						mBtnHelpExplainBackGround.SetActive(true);
					}
					else
					{
						mBtnHelpOver.SetActive(false);
						mBtnHelpParent.SetActive(true);
					}
				}
				else if(mBtnHelpExplainOver.activeSelf)
				{
					// Closing the explanation hides its button and background and brings the help
					// button back.
					if(hit.collider.gameObject == mBtnHelpExplainOver)
					{
						mBtnHelpExplainOver.SetActive(false);
						mBtnHelpExplainParent.SetActive(false);
						mBtnHelpExplainBackGround.SetActive(false);
						mBtnHelpParent.SetActive(true);
					}
					else
					{
						mBtnHelpExplainOver.SetActive(false);
						mBtnHelpExplainParent.SetActive(true);
					}
				}
				// 나가기 버튼 오방향 키 보이기
				else if(mBtnBackOver.activeSelf)
				{
					if(hit.collider.gameObject == mBtnBackOver)
					{
						mBtnBackOver.SetActive(false);
						mBtnBackParent.SetActive(true);
						Application.LoadLevel("MainMenu");
					}
					else
					{
						mBtnBackOver.SetActive(false);
						mBtnBackParent.SetActive(true);
					}
				}
				// 도전 버튼 오방향 키 보이기
				else if(mBtnChallengerOver.activeSelf)
				{
					if(hit.collider.gameObject == mBtnChallengerOver)
					{
						mBtnChallengerParent.SetActive(true);
						mBtnChallengerOver.SetActive(false);
						// The Parent comes back but loses its collider below, so it cannot be
						// pressed again. Wait shows that the search is under way.
						mBtnChallengerWait.SetActive(true);
					    if (BluetoothMultiplayerAndroid.IsBluetoothEnabled())
					    {
                            // Any Unity network session is closed before the device list opens, so
                            // the connect that follows starts from a disconnected state.
                            Network.Disconnect();
					        BluetoothMultiplayerAndroid.ShowDeviceList();
					    }
					    else
					    {
					        // Bluetooth is off, so the client role is remembered and resumed by
					        // onBluetoothAdapterEnabled after the user allows it.
					        _desiredMode = BluetoothMultiplayerMode.Client;
                            BluetoothMultiplayerAndroid.RequestBluetoothEnable();
					    }
						// Both role buttons lose their colliders, so neither role can be chosen
						// while this one is in progress.
						mBtnChallengerParent.collider.enabled = false;
						mBtnAcceptParent.collider.enabled = false;
						// On Android every language uses the system-font texts (BluetoothVsTextMgr hides the
						// EZ GUI set there); every other platform uses the EZ GUI texts.
						if(Application.platform==RuntimePlatform.Android)
						{
							GameObject.Find("AndroidSearchText").SetActive(false);
							GameObject.Find("AndroidSearchWaitText").renderer.enabled = true;
						}
						else
						{
							GameObject.Find("SearchText").SetActive(false);
							GameObject.Find("SearchWaitText").renderer.enabled = true;
						}
					}
					else
					{
						mBtnChallengerOver.SetActive(false);
						mBtnChallengerParent.SetActive(true);
					}
				}
				// 허용 버튼 오방향 키 보이기
				else if(mBtnAcceptOver.activeSelf)
				{
					if(hit.collider.gameObject == mBtnAcceptOver)
					{
						mBtnAcceptOver.SetActive(false);
						mBtnAcceptParent.SetActive(true);
						mBtnAcceptWait.SetActive(true);
					    if (BluetoothMultiplayerAndroid.IsBluetoothEnabled())
					    {
                            Network.Disconnect();
							// Starts the Bluetooth server on Port. The Unity server follows in
							// onBluetoothListeningStarted.
							BluetoothMultiplayerAndroid.InitializeServer(Port);
					    }
					    else
					    {
					        // Bluetooth is off, so the server role is remembered for
					        // onBluetoothAdapterEnabled.
					        _desiredMode = BluetoothMultiplayerMode.Server;
                            BluetoothMultiplayerAndroid.RequestBluetoothEnable();
					    }
						mBtnAcceptParent.collider.enabled = false;
						mBtnChallengerParent.collider.enabled = false;
						if(Application.platform==RuntimePlatform.Android)
						{
							GameObject.Find("AndroidAcceptText").SetActive(false);
							GameObject.Find("AndroidAcceptWaitText").renderer.enabled = true;
						}
						else
						{
							GameObject.Find("AcceptText").SetActive(false);
							GameObject.Find("AcceptWaitText").renderer.enabled = true;
						}
					}
					else
					{
						mBtnAcceptOver.SetActive(false);
						mBtnAcceptParent.SetActive(true);
					}
				}
			}
		}
		#endregion
        }

        // Unity raises OnPlayerConnected only on the server, so the client detects a started match
        // here and repeats the same steps. Hiding BluetoothButton at the end makes Find return
        // null afterwards, so this block runs once per match.
        if (Network.isClient)
			if(GameObject.Find("BluetoothButton") != null)
			{
				if(!mVsSoundOneShoht)
				{
					if(GlobalData.mPlaySoundCheck)
						AudioSource.PlayClipAtPoint(mVsStartSnd,transform.position);
					
					if(GlobalData.mPlayMusicCheck)
						audio.Play();
					mVsSoundOneShoht = true;
				}
				
				// The current time is saved only when mHeartCnt is 3 or more before one is spent.
				// With 3 it is saved and the count drops to 2; with 2 it drops to 1 and the saved
				// time stays as it was.
				if(mGlobalData.mHeartCnt >= 3)
				{
					PlayerPrefs.SetInt("Year", System.DateTime.Now.Year);
					PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
					PlayerPrefs.SetInt("Day", System.DateTime.Now.Day);
					PlayerPrefs.SetInt("Hour", System.DateTime.Now.Hour);
					PlayerPrefs.SetInt("Minute", System.DateTime.Now.Minute);
				}
				mGlobalData.mHeartCnt--;
				// The new count is written to PlayerPrefs under Heart, so it carries over to later
				// runs.
				PlayerPrefs.SetInt("Heart", mGlobalData.mHeartCnt);
				GameObject.Find("BluetoothButton").SetActive(false);
			}

        // This phone's triple clear ends the round with the win screen, its dead zone with the
        // lose screen; the first one shown stays.
        if ((GlobalData.mBluetoothGameOver || GlobalData.isDeadGameOver) && !mWinScreen.activeSelf && !mLoseScreen.activeSelf)
        {
            // The end time is kept in mAfterHour and mAfterMinute. The screen checks in the
            // condition limit this to the first frame a result is shown.
            mGlobalData.mAfterHour = System.DateTime.Now.Hour;
            mGlobalData.mAfterMinute = System.DateTime.Now.Minute;
            (GlobalData.mBluetoothGameOver ? mWinScreen : mLoseScreen).SetActive(true);
        }
    }

    /// <summary>
    /// Server side of match start: when the peer joins, it plays the start sound once, saves the
    /// time and spends one mHeartCnt, just as the client branch in Update does.
    /// </summary>
    void OnPlayerConnected(NetworkPlayer player)
	{
		if(GameObject.Find("BluetoothButton") != null)
		{
			if(!mVsSoundOneShoht)
			{
				if(GlobalData.mPlaySoundCheck)
					AudioSource.PlayClipAtPoint(mVsStartSnd,transform.position);
				
				if(GlobalData.mPlayMusicCheck)
					audio.Play();
				mVsSoundOneShoht = true;
			}
			
			if(mGlobalData.mHeartCnt >= 3)
			{
				PlayerPrefs.SetInt("Year", System.DateTime.Now.Year);
				PlayerPrefs.SetInt("Month", System.DateTime.Now.Month);
				PlayerPrefs.SetInt("Day", System.DateTime.Now.Day);
				PlayerPrefs.SetInt("Hour", System.DateTime.Now.Hour);
				PlayerPrefs.SetInt("Minute", System.DateTime.Now.Minute);
			}
			mGlobalData.mHeartCnt--;
			PlayerPrefs.SetInt("Heart", mGlobalData.mHeartCnt);
			GameObject.Find("BluetoothButton").SetActive(false);
		}
	}

    void OnPlayerDisconnected(NetworkPlayer player)
	{
		// TimeText is gone once the countdown has ended, so a drop during the round loses focus
		// and shows the interrupted notice.
		if(GameObject.Find("TimeText") == null)
		{
			if(GlobalData.mBluetoothCheck)
			{
				GlobalData.mBluetoothGameFocus = false;
				mEndScreen.SetActive(true);
			}
		}
        // Buffered RPCs and objects the leaving player created with Network.Instantiate are
        // removed on this side.
        Network.RemoveRPCs(player);
        Network.DestroyPlayerObjects(player);
    }

    void OnFailedToConnect(NetworkConnectionError error)
    {
        // A failed Unity connect also closes the Bluetooth link that was opened before it.
        BluetoothMultiplayerAndroid.Disconnect();
    }

    void OnDisconnectedFromServer()
    {
		// Client-side twin of OnPlayerDisconnected; afterwards the Bluetooth link is closed as
		// well.
		if(GameObject.Find("TimeText") == null)
		{
			if(GlobalData.mBluetoothCheck)
			{
				GlobalData.mBluetoothGameFocus = false;
				mEndScreen.SetActive(true);
			}
		}
        BluetoothMultiplayerAndroid.Disconnect();
    }

    void OnConnectedToServer()
    {
        // Each phone spawns one ActorPrefab in group 0: the client here, the server in
        // OnServerInitialized.
        Network.Instantiate(ActorPrefab, Vector3.zero, Quaternion.identity, 0);
    }

    void OnServerInitialized()
    {
        if (Network.isServer)
        {
            Network.Instantiate(ActorPrefab, Vector3.zero, Quaternion.identity, 0);
        }
    }

    void onBluetoothListeningStarted()
    {
        // The Unity server opens only after the plugin reports listening, allowing two connections
        // on Port with NAT punchthrough off.
        Network.InitializeServer(2, Port, false);
    }

    void onBluetoothListeningCanceled()
    {
        BluetoothMultiplayerAndroid.Disconnect();
    }

    void onBluetoothDevicePicked(BluetoothDevice device)
    {
        // Connects to the picked device's address on the same Port the server listens on.
        BluetoothMultiplayerAndroid.Connect(device.address, Port);
    }

    void onBluetoothClientDisconnected(BluetoothDevice device)
    {
    }

    void onBluetoothClientConnected(BluetoothDevice device)
    {
    }

    void onBluetoothDisconnectedFromServer(BluetoothDevice device)
    {
        // A dropped Bluetooth link closes the Unity session too.
        Network.Disconnect();
    }

    void onBluetoothConnectToServerFailed(BluetoothDevice device)
    {
    }

    void onBluetoothConnectedToServer(BluetoothDevice device)
    {
        // With the Bluetooth link up, the Unity client connects to the loopback address on Port.
        Network.Connect(LocalIp, Port);
    }

    void onBluetoothAdapterDisabled()
    {
    }

    void onBluetoothAdapterEnableFailed()
    {
    }

    void onBluetoothAdapterEnabled()
    {
        // Resumes the role chosen while Bluetooth was off, using the same steps as the enabled
        // branch in Update. With None, nothing starts.
        switch (_desiredMode)
        {
            case BluetoothMultiplayerMode.Server:
                Network.Disconnect();
                BluetoothMultiplayerAndroid.InitializeServer(Port);
                break;

            case BluetoothMultiplayerMode.Client:
                Network.Disconnect();
                BluetoothMultiplayerAndroid.ShowDeviceList();
                break;
        }

        // Cleared after every enable event, so a later enable with no button press starts nothing.
        _desiredMode = BluetoothMultiplayerMode.None;
    }
}
