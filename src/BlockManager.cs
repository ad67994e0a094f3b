/*
 * Controls one player-moved block and its input, movement, removal and guide lights. Start caches
 * the scene markers and GlobalData settings, and resets the static slide, position and warp flags.
 * Each frame, Update runs some of BlockMove, BlockSlide, BlockDestroy, BlockAroundCheck and
 * AutoWarp, picked by whether the tutorial is active and by its step counter. BlockSlide turns a
 * release into a swipe, a warp or a 90-degree turn: a swipe puts the block on the opposite marker
 * and pushes it across frame by frame, while a warp puts it on the tapped marker and BlockMove
 * then creeps it toward the print block. BlockPosCheck stores the block's side of the print block
 * in static GlobalData flags that BlockMove reads, and AlphaValue lights the guide point for the
 * marker used.
 */
using UnityEngine;
using System.Collections;

public class BlockManager : MonoBehaviour
{
	/// <summary>
	/// Shared GlobalData instance fetched in Start; supplies speeds and slide distance and carries
	/// the tutorial, start-touch and game-state flags read on almost every path below.
	/// </summary>
	private GlobalData mGlobalData;
	/// <summary>
	/// Filled with ScreenToWorldPoint when the button goes down, so swipe lengths below are in
	/// world units, not pixels.
	/// </summary>
	private Vector3 mClickStartPos; //터치시 시작 좌표	
	private Vector3 mClickEndPos; // 터치끝 좌표
	/// <summary>
	/// Working position that each movement step adds to before writing it back to transform; every
	/// warp or slide start first copies a marker position into it so later steps continue from
	/// there.
	/// </summary>
	private Vector3 mBlockPos; //블럭 좌표
	private float mBlockMoveSpeed; //블록이 움직이는 속도
	private float mBlockSlideSpeed; //블록이 슬라이드로 움직이는 속도
	private float mBlockSlideDistance; //슬라이드거리
	/// <summary>
	/// Counted up in BlockMove until 0.2 seconds pass, then reset to 0.
	/// </summary>
	private float mBlockWaitTime; //블록 이동 후 다음 이동까지 대기 시간	
	/// <summary>
	/// Set on press and cleared by a second touch, by the skip button, by the game-start tap or by
	/// a release; a release acts only if it is still true.
	/// </summary>
	private bool	mBlockClicked; // 터치 체크
	/// <summary>
	/// Counted up in Update to 1 second; gameplay logic is held back until then.
	/// </summary>
	private float mStartWaitTime; //처음 시작시 블록이 움직이도록 하기위한 대기 시간
	/// <summary>
	/// Child count at Start; every swipe needs the current count still equal to it, so a block that
	/// has lost a child can only warp or turn.
	/// </summary>
	private int mStartQuarkCnt; //처음 시작 할 때 퀵크 자식 개수

	/// <summary>
	/// Starts true; every slide sets it false and nothing in this class sets it back, so after one
	/// slide this block ignores input and only keeps sliding.
	/// </summary>
	private bool	mBlockTouchCheck; //블록이 연속 슬라이드 못하도록하는 체크 변수
	/// <summary>
	/// Starts true; BlockAroundCheck clears it when a PrintBlue or PrintRed object is next to the
	/// block, which stops turns and changes the swipe rules, and every warp sets it true again.
	/// </summary>
	private bool	mBlockRotCheck; //블록이 Warp 위치에 있을 때 Rot 못하도록하는 체크 변수

	//내부 블록 터치 이펙트
	public GameObject mBlockPointEffect;

	//블록 워프 사운드
	public AudioClip mWarpSound;
	//블록 슬라이드 사운드
	public AudioClip mSlideSound;
	//블록 회전 사운드
	public AudioClip mTrunSound;
	//워프 할 수 없을 때 알리는 경고 사운드
	public AudioClip mWarningSound;
	//버튼 사운드
	public AudioClip mButtonSound;

	/// <summary>
	/// Timer for AutoWarp; reset to 0 after each automatic warp.
	/// </summary>
	private float mAutoWarpTime;

	/// <summary>
	/// Fetched only while the tutorial is unfinished or being replayed, so it stays null in normal
	/// play and is used only in tutorial branches.
	/// </summary>
	private TutorialMgr mTutorialMgr;

	/// <summary>
	/// The four landing markers around the print block; swipes, warps and the gesture gates all
	/// read their positions.
	/// </summary>
	private GameObject mBlockDownPos;
	private GameObject mBlockLeftPos;
	private GameObject mBlockRightPos;
	private GameObject mBlockUpPos;
	/// <summary>
	/// Reference point for BlockPosCheck, which compares the block's position with it to set the
	/// side flags.
	/// </summary>
	private GameObject mPrintBlock;

	/// <summary>
	/// Assigned only when TutorialClear is below 1; the code that hides it checks the same
	/// condition first.
	/// </summary>
	private GameObject mSkipButton;

	/// <summary>
	/// Slots are filled in Start in the order Up, Left, Right, Down, and that order is the index
	/// AlphaValue takes.
	/// </summary>
	private GameObject[] mGuidLine = new GameObject[4];

	/// <summary>
	/// White at 40% and at full alpha, the dimmed and lit guide point colours.
	/// </summary>
	Color mColor_40;
	Color mColor_100;

	void Start ()
	{
		// Fills mGuidLine in the fixed Up, Left, Right, Down order; AlphaValue(3) therefore always
		// means DownGuidPoint.
		mGuidLine[0] = GameObject.Find("UpGuidPoint");
		mGuidLine[1] = GameObject.Find("LeftGuidPoint");
		mGuidLine[2] = GameObject.Find("RightGuidPoint");
		mGuidLine[3] = GameObject.Find("DownGuidPoint");

		mColor_40 = new Color(1f, 1f, 1f, 0.4f);
		mColor_100 = new Color(1f, 1f, 1f, 1f);

		// Runs to Length - 1, so indexes 0 to 2 are dimmed and index 3 is lit on the next line;
		// the same result as AlphaValue(3).
		for(int i = 0; i < mGuidLine.Length - 1; i++){
			mGuidLine[i].renderer.material.color = mColor_40;
		}

		mGuidLine[3].renderer.material.color = mColor_100;

		mGlobalData = GlobalData.GetInstance (); // 전역 변수뭉치 가져오기

		// The tutorial manager exists only while the tutorial runs, so it is looked up only in
		// that case.
		if (PlayerPrefs.GetInt ("TutorialClear") < 1 || mGlobalData.isReplayTutorial) {
			mTutorialMgr = GameObject.Find ("Tutorial").GetComponent<TutorialMgr> (); //튜토리얼 매니져 가져오기
		}

		mBlockDownPos = GameObject.FindWithTag ("BlockDownPos");
		mBlockLeftPos = GameObject.FindWithTag ("BlockLeftPos");
		mBlockRightPos = GameObject.FindWithTag ("BlockRightPos");
		mBlockUpPos = GameObject.FindWithTag ("BlockUpPos");
		mPrintBlock = GameObject.FindWithTag ("PrintBlock");

		// The skip button is searched once and cached in GlobalData with isSkipFind, so later
		// blocks reuse it. Here its renderer and collider are turned on but the object itself is
		// deactivated.
		if (PlayerPrefs.GetInt ("TutorialClear") < 1) {
			if (!mGlobalData.isSkipFind) {
				mGlobalData.mGoSkipButton = GameObject.Find ("SkipParent");
				mGlobalData.isSkipFind = true;
			}
			mSkipButton = mGlobalData.mGoSkipButton;
			mSkipButton.renderer.enabled = true;
			mSkipButton.collider.enabled = true;
			mSkipButton.SetActive (false);
		}
		// Speeds and slide distance are copied once, so changes to GlobalData after Start do not
		// reach this block.
		mBlockSlideDistance = mGlobalData.mBlockSlideDistance; //슬라이드 거리
		mBlockSlideSpeed = mGlobalData.mBlockSlideSpeed; //슬라이드 속도		
		mBlockMoveSpeed = mGlobalData.mBlockMoveSpeed; //이동 속도

		mClickStartPos = Vector3.zero;
		mClickEndPos = Vector3.zero;
		// Starting mBlockPos from the spawn position keeps the first BlockMove step continuous
		// with where the block was placed.
		mBlockPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z);

		// Read before any child can be removed, as the baseline for the swipe rule.
		mStartQuarkCnt = transform.childCount;
		mStartWaitTime = 0f;

		mBlockClicked = false;
		// Touch input and turning both start enabled for a new block.
		mBlockTouchCheck = true;
		mBlockRotCheck = true;

		// These flags are static and shared, so each new block clears any slide left from the
		// previous block before its first frame.
		GlobalData.mSlideUp = false;
		GlobalData.mSlideDown = false;
		GlobalData.mSlideLeft = false;
		GlobalData.mSlideRight = false;
		
		// All four side flags are cleared so that BlockPosCheck below leaves at most one set, or
		// none if the block is off both axes of the print block.
		GlobalData.mBlockPosUp = false;
		GlobalData.mBlockPosDown = false;
		GlobalData.mBlockPosLeft = false;
		GlobalData.mBlockPosRight = false;
		// Lets BlockMove start moving the block on the first frame instead of waiting 0.2 seconds.
		GlobalData.mBlockMove = true;
		
		// All four warp targets start allowed; other code may turn them off, and Update turns them
		// back on while gameplay is held.
		GlobalData.mBlockWarpUpCheck = true;
		GlobalData.mBlockWarpDownCheck = true;
		GlobalData.mBlockWarpLeftCheck = true;
		GlobalData.mBlockWarpRightCheck = true;
		
		// Must run after mPrintBlock is found above, since it reads its position.
		BlockPosCheck (); //처음 생성될 때 블록 터치 체크용
	}
	
	void Update ()
	{
		// Skipped while paused, except before the first start touch: then it runs even at
		// timeScale 0 so the start tap can be read.
		if (Time.timeScale != 0 || !mGlobalData.isGameStartTouch )
		{
			
			// 처음 시작 할 때 바로 확인 못하고 대기 시간 주기위해
			if (mStartWaitTime < 1) {
				mStartWaitTime += Time.deltaTime;
			}

			// Gameplay runs only after the 1-second wait and while no three-overlap, blueprint
			// move or print-quark delete effect is active. Before the start touch this gate is
			// open anyway, so BlockSlide can catch the start tap.
			if ( (!mGlobalData.isThreeOverLap && mStartWaitTime >= 1 && !mGlobalData.BluePrintBlockMoveCheck && !GlobalData.mPrintQuarkDelEffectCheck) || !mGlobalData.isGameStartTouch ) {
			
				// In the tutorial, mTutorialCnt decides which routines run. Steps 3 and 5 only
				// read input, while steps 2, 4, 6 and 7 also move, remove and check the block once
				// that step's isTutorial flag is set.
				if (PlayerPrefs.GetInt ("TutorialClear") < 1 || mGlobalData.isReplayTutorial) {
					if (mGlobalData.isBlockMove) {
						// This step-0 test stands apart from the else-if chain below, so step 0
						// runs the AutoWarp demo with no input handling.
						if (GlobalData.mTutorialCnt == 0) {
							BlockMove ();
							BlockDestroy (); //블록 제거 확인
							AutoWarp ();
						}
						// Steps 1 and 8 run the full set like normal play; step 1 then narrows the
						// allowed gestures inside BlockSlide.
						if (GlobalData.mTutorialCnt == 1) {
							BlockMove ();
							BlockSlide ();
							BlockDestroy ();
							BlockAroundCheck ();
						} else if (GlobalData.mTutorialCnt == 2) {
							BlockSlide ();
							if (mGlobalData.isTutorial2) {
								BlockMove ();
								BlockDestroy (); //블록 제거 확인
								BlockAroundCheck ();
							}
						} else if (GlobalData.mTutorialCnt == 3) {
							BlockSlide ();
						} else if (GlobalData.mTutorialCnt == 4) {
							BlockSlide ();
							if (mGlobalData.isTutorial4) {
								BlockMove ();
								BlockDestroy (); //블록 제거 확인
								BlockAroundCheck ();
							}
						} else if (GlobalData.mTutorialCnt == 5) {
							BlockSlide ();
						} else if (GlobalData.mTutorialCnt == 6) {
							BlockSlide ();
							if (mGlobalData.isTutorial6) {
								BlockMove ();
								BlockDestroy (); //블록 제거 확인
								BlockAroundCheck ();
							}
						} else if (GlobalData.mTutorialCnt == 7) {
							BlockSlide ();
							if (mGlobalData.isTutorial7) {
								BlockMove ();
								BlockDestroy (); //블록 제거 확인
								BlockAroundCheck ();
							}
						} else if (GlobalData.mTutorialCnt == 8) {
							BlockMove ();
							BlockSlide ();
							BlockDestroy (); //블록 제거 확인
							BlockAroundCheck ();
						}
					}
				} else {
					// Normal play order each frame: move toward the print block, read input or
					// continue a slide, remove the block if it is out of bounds, then check its
					// neighbours.
					BlockMove ();
					BlockSlide ();
					BlockDestroy (); //블록 제거 확인
					BlockAroundCheck (); //블록 주위 체크
				}
				
				// Renamed to "Block(Clone)" every frame while gameplay is open.
				if (gameObject.name.Equals ("Block(Clone)") != true) {
					gameObject.name = "Block(Clone)"; //자신의 이름을 바꿔줌
				}
				
			} else {
				// While gameplay is held after the start wait, all four warp directions are
				// allowed again and the object is named "Block".
				if(mStartWaitTime >= 1){
					GlobalData.mBlockWarpLeftCheck = true;
					GlobalData.mBlockWarpRightCheck = true;
					GlobalData.mBlockWarpUpCheck = true;
					GlobalData.mBlockWarpDownCheck = true;
					
					gameObject.name = "Block"; //자신의 이름을 바꿔줌
				}
			}
		}
	}
	
	/// <summary>
	/// Handles input for the block and, once touch is turned off, carries out the slide that the
	/// input started. In the tutorial it first applies any action requested through GlobalData
	/// flags.
	/// </summary>
	private void BlockSlide()
	{
		
		// Scripted tutorial actions: when other code sets one of GlobalData's request flags, the
		// block performs that step's result at once, without a gesture, and clears the flag. The
		// else-if chain applies at most one request per frame.
		if(PlayerPrefs.GetInt("TutorialClear") < 1 || mGlobalData.isReplayTutorial){
			if(mGlobalData.isSlideUp){
				// Same result as a real swipe up: the block is placed on the down marker and
				// mSlideUp starts the upward slide, with touch turned off.
				mBlockPos = mBlockDownPos.transform.position;
				transform.position = mBlockPos;
				BlockPosCheck ();
				
				PlayerPrefs.SetString("Tutorial1", "true");
				mGlobalData.isTutorial1 = true;
				mGlobalData.isSkipButton = false;
				mBlockTouchCheck = false;
				GlobalData.mSlideUp = true;
				mGlobalData.isSlideUp = false;
			} else if(mGlobalData.isRightTouch){
				// A right turn is -90 degrees about z and a left turn +90, matching the tap halves
				// in normal play.
				gameObject.transform.Rotate(new Vector3(0, 0, -90));	
				GlobalData.mBlockRotRightCheck = true;
				
				mGlobalData.isSkipButton = false;
				mGlobalData.isRightTutorialClear = true;
				PlayerPrefs.SetString("TurnRightTouch", "true");
				mTutorialMgr.isSkipButton = true;	
				
				
				TurnSound(); //사운드 효과;
				
				mGlobalData.isRightTutorialClear = true;
				mGlobalData.isRightTouch = false;
			} else if(mGlobalData.isLeftTouch){
				gameObject.transform.Rotate(new Vector3(0, 0, 90));	
				GlobalData.mBlockRotLeftCheck = true;
				
				
				mGlobalData.isSkipButton = false;
				mGlobalData.isLeftTutorialClear = true;
				
				TurnSound(); //사운드 효과;
				
				
				mGlobalData.isLeftTutorialClear = true;
				mGlobalData.isLeftTouch = false;
			} else if(mGlobalData.isTeleportRight){
				// Requested right warp: the block is placed on the right marker, turning is
				// allowed again and the marker is shrunk to 0.8 scale like a tapped warp.
				mBlockPos = mBlockRightPos.transform.position;
				transform.position = mBlockPos;
				BlockPosCheck ();
				mGlobalData.isTutorial3 = true;
				mGlobalData.isSkipButton = false;
				mBlockRotCheck = true;
				
				
				WarpSound ();
				mBlockPointEffect.SetActive(true);
				mBlockRightPos.transform.localScale = new Vector3(0.8f,0.8f,1f);
				
				mGlobalData.isTeleportRight = false;
			} else if(mGlobalData.isSlideLeft){
				// A requested left slide starts from the right marker, because a slide travels
				// away from the marker it starts on.
				mBlockPos = mBlockRightPos.transform.position;
				transform.position = mBlockPos;
				BlockPosCheck ();
				mGlobalData.isTutorial4 = true;
				mGlobalData.isSkipButton = false;
				mBlockTouchCheck = false;
				GlobalData.mSlideLeft = true;
				mGlobalData.isSlideLeft = false;
			} else if(mGlobalData.isTeleportLeft){
				mBlockPos = mBlockLeftPos.transform.position;
				transform.position = mBlockPos;
				BlockPosCheck ();
				mGlobalData.isTutorial5 = true;
				mGlobalData.isSkipButton = false;
				mBlockRotCheck = true;
				
				WarpSound (); //사운드 효과;
				mBlockPointEffect.SetActive(true);
				mBlockLeftPos.transform.localScale = new Vector3(0.8f,0.8f,1f);
				
				mGlobalData.isTeleportLeft = false;
			} else if(mGlobalData.isSlideRight){
				// A requested right slide starts from the left marker, the mirror of the left
				// slide above.
				mBlockPos = mBlockLeftPos.transform.position;
				transform.position = mBlockPos;
				BlockPosCheck ();
				mGlobalData.isTutorial6 = true;
				mGlobalData.isSkipButton = false;
				mBlockTouchCheck = false;
				GlobalData.mSlideRight = true;
				mGlobalData.isSlideRight = false;
			} else if(mGlobalData.isSlideDown){
				// A requested down slide starts from the up marker.
				mBlockPos = mBlockUpPos.transform.position;
				transform.position = mBlockPos;
				BlockPosCheck ();
				mGlobalData.isTutorial7 = true;
				mGlobalData.isSkipButton = false;
				mBlockTouchCheck = false;
				GlobalData.mSlideDown = true;
				mGlobalData.isSlideDown = false;
			}
		}
		
		// Input is read only while touch is enabled; after a slide starts, the else branch further
		// down moves the block instead.
		if(mBlockTouchCheck){
			if(Input.GetMouseButtonDown(0)){ 
				//마우스 터치시
				mClickStartPos = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
				mBlockClicked = true;
			}

			// Two or more touches cancel the pending gesture, so only single-finger releases act.
			if(Input.touchCount >= 2){ //에러 방지, 멀티 터치 중 하나만 터치되도록 함;
				mBlockClicked = false;
			}
			if(mGlobalData.isSkipButton){ //에러 방지, 스킵 버튼 터치될 시 밑에 블록 움직임 금지;
				mBlockClicked = false;
			}
			
			// While held with at most one touch, the end point follows the pointer each frame;
			// release uses the last value stored here.
			if (Input.GetMouseButton(0) && Input.touchCount <= 1) { //마우스 터치하고 있을 시
				mClickEndPos= Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
			} else if (Input.GetMouseButtonUp(0)){

				// The first release of a game only starts it: it hides StartText, sets timeScale
				// to 1, plays the button sound and shows the pause button unless a Bluetooth or
				// Google multiplayer game is running.
				if(!mGlobalData.isGameStartTouch){
					GameObject.Find("StartText").SetActive(false);
					mGlobalData.isGameStartTouch = true;
					Time.timeScale = 1;
					
					// Clearing the flag here means the start tap cannot also move or turn the
					// block.
					mBlockClicked = false;

					if(GlobalData.mPlaySoundCheck)
						AudioSource.PlayClipAtPoint(mButtonSound, transform.position);
					
                    if (!GlobalData.mBluetoothCheck && !GlobalData.mGoogleMultiCheck)
                    {
                        GameObject.Find("MainGameMgr").GetComponent<MainGameMgr>().mBtnPauseParent.SetActive(true);
                    }
				}
				// From here each branch compares the stored start and end points; the tutorial
				// branches allow only the gesture that their step teaches.
				if(mBlockClicked){
					mBlockClicked = false;
					if(PlayerPrefs.GetInt("TutorialClear") < 1 || mGlobalData.isReplayTutorial){
						// Step 1 accepts only a vertical upward swipe; any other release does
						// nothing.
						if(GlobalData.mTutorialCnt == 1){
							if ((Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) > (Mathf.Abs (mClickStartPos.x - mClickEndPos.x))
								&& (Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) >= mBlockSlideDistance) {
								
								//위로 슬라이드
								if (  mBlockDownPos.transform.position.y <= -10f) {
									// Example: distance 100, start (0,0), end (15,130): |dy| 130
									// is above |dx| 15 and at least 100, and end.y is above
									// start.y, so the block goes to the down marker and slides up
									// if the down warp is allowed and no child was lost.
									if (mClickEndPos.y > mClickStartPos.y && (mClickEndPos.y - mClickStartPos.y) >= mBlockSlideDistance 
									    && GlobalData.mBlockWarpDownCheck && mStartQuarkCnt == transform.childCount) {
										mBlockPos = mBlockDownPos.transform.position;
										transform.position = mBlockPos;
										BlockPosCheck ();
										mGlobalData.isTutorial1 = true;
										PlayerPrefs.SetString("Tutorial1", "true");

										// Hides the skip button once the step is done, only while
										// the tutorial has never been cleared.
										if(PlayerPrefs.GetInt("TutorialClear") < 1 && mSkipButton.renderer.enabled){
											mSkipButton.SetActive(false);
										}

										mBlockTouchCheck = false;
										GlobalData.mSlideUp = true;
										SlideSound (); //사운드 효과
										AlphaValue(3);
									}
								}
							}
						} else if(GlobalData.mTutorialCnt == 2){
							// Once both turn lessons are done, step 2 allows a swipe up, and any
							// other release turns the block by screen half.
							if(mGlobalData.isRightTutorialClear && mGlobalData.isLeftTutorialClear){
								if ((Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) > (Mathf.Abs (mClickStartPos.x - mClickEndPos.x))
									&& (Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) >= mBlockSlideDistance) {
									
									if (mBlockDownPos.transform.position.y <= -10f) {
										//위로 슬라이드
										if (mClickEndPos.y > mClickStartPos.y && (mClickEndPos.y - mClickStartPos.y) >= mBlockSlideDistance 
										    && GlobalData.mBlockWarpDownCheck && mStartQuarkCnt == transform.childCount) {
											mBlockPos = mBlockDownPos.transform.position;
											transform.position = mBlockPos;
											BlockPosCheck ();
											mBlockTouchCheck = false;
											GlobalData.mSlideUp = true;
											SlideSound (); //사운드 효과
											AlphaValue(3);
										}
									}
								} else {
									if (mBlockDownPos.transform.position.y <= -10f) {
										//틸트 좌우로
										if (mClickEndPos.x < 0 && mBlockRotCheck) {
											gameObject.transform.Rotate(new Vector3(0, 0, 90));	
											GlobalData.mBlockRotLeftCheck = true;
											
											TurnSound (); //사운드 효과
										} else if (mClickEndPos.x > 0 && mBlockRotCheck) {
											gameObject.transform.Rotate(new Vector3(0, 0, -90));	
											GlobalData.mBlockRotRightCheck = true;
											
											TurnSound (); //사운드 효과
										}
									}
								}
							} else if(!mGlobalData.isRightTutorialClear && !mGlobalData.isLeftTutorialClear){
								if (mClickEndPos.x > 0 && mBlockRotCheck) {
									gameObject.transform.Rotate(new Vector3(0, 0, -90));	
									GlobalData.mBlockRotRightCheck = true;
									
									if(PlayerPrefs.GetInt("TutorialClear") < 1){ //오른쪽 회전도, 왼쪽 회전도 한 번도 안 눌렀을 경우;
										StopAllCoroutines();
										if(mSkipButton.renderer.enabled){
											mSkipButton.SetActive(false);
										}
										if(mGlobalData.isStartRutine){
											mGlobalData.isStartRutine = false;
										}
									}
									mTutorialMgr.isSkipButton = true;	
									PlayerPrefs.SetString("TurnRightTouch", "true");
									
									TurnSound (); //사운드 효과
									
									mGlobalData.isRightTutorialClear = true;
									
									SlideSound (); //사운드 효과
								}
							} else if(mGlobalData.isRightTutorialClear && !mGlobalData.isLeftTutorialClear){
								if (mBlockDownPos.transform.position.y <= -10f) {
									if (mClickEndPos.x > 0 && mBlockRotCheck) {
										gameObject.transform.Rotate(new Vector3(0, 0, -90));	
										GlobalData.mBlockRotRightCheck = true;
										
										TurnSound (); //사운드 효과
									} else if (mClickEndPos.x < 0 && mBlockRotCheck) {
										if(PlayerPrefs.GetInt("TutorialClear") < 1){
											StopAllCoroutines();
											PlayerPrefs.SetString("TurnLeftTouch", "true");
											if(mSkipButton.renderer.enabled){
												mSkipButton.SetActive(false);
											}
										}
										
										gameObject.transform.Rotate(new Vector3(0, 0, 90));	
										GlobalData.mBlockRotLeftCheck = true;
										TurnSound (); //사운드 효과
										
										mGlobalData.isLeftTutorialClear = true;
									}
								}
							}
						} else if(GlobalData.mTutorialCnt == 3){
							// Step 3 teaches a warp: the release must land within 50 units of the
							// right marker on both axes. Example: marker at (200,0) and release at
							// (230,-40) is inside the box; (260,0) is not and falls through to a
							// turn.
							if (mBlockDownPos.transform.position.y <= -10f) {
								if (mClickEndPos.x <= mBlockRightPos.transform.position.x+50 && mClickEndPos.x >= mBlockRightPos.transform.position.x-50
								    && mClickEndPos.y <= mBlockRightPos.transform.position.y+50 && mClickEndPos.y >= mBlockRightPos.transform.position.y-50
								    && GlobalData.mBlockWarpRightCheck && !GlobalData.mBlockPosRight) {
									mBlockPos = mBlockRightPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									mGlobalData.isTutorial3 = true;
									
									if(PlayerPrefs.GetInt("TutorialClear") < 1){
										StopAllCoroutines();
										if(mSkipButton.renderer.enabled){
											mSkipButton.SetActive(false);
										}
									}
									
									// A warp always turns rotation back on, undoing a lock set by
									// BlockAroundCheck.
									mBlockRotCheck = true;
									
									WarpSound (); //사운드 효과;
									mBlockPointEffect.SetActive(true);
									mBlockRightPos.transform.localScale = new Vector3(0.8f,0.8f,1f);
									AlphaValue(2);
								} else if (mClickEndPos.x < 0 && mBlockRotCheck) {
									gameObject.transform.Rotate(new Vector3(0, 0, 90));	
									GlobalData.mBlockRotLeftCheck = true;
									
									TurnSound (); //사운드 효과
								} else if (mClickEndPos.x > 0 && mBlockRotCheck) {
									gameObject.transform.Rotate(new Vector3(0, 0, -90));	
									GlobalData.mBlockRotRightCheck = true;
									
									TurnSound (); //사운드 효과
								}
							}
						} else if(GlobalData.mTutorialCnt == 4){
							// Step 4 takes a horizontal swipe: |dx| above |dy| and at least the
							// slide distance, only leftward, which starts at the right marker and
							// slides left.
							if ((Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) < (Mathf.Abs (mClickStartPos.x - mClickEndPos.x))
								&& (Mathf.Abs (mClickStartPos.x - mClickEndPos.x)) >= mBlockSlideDistance) {
								
								//좌우로 슬라이드
								if (  mBlockDownPos.transform.position.y <= -10f) {
									if (mClickEndPos.x < mClickStartPos.x && (mClickStartPos.x - mClickEndPos.x) >= mBlockSlideDistance 
									    && GlobalData.mBlockWarpRightCheck && mStartQuarkCnt == transform.childCount) {
										mBlockPos = mBlockRightPos.transform.position;
										transform.position = mBlockPos;
										BlockPosCheck ();
										mGlobalData.isTutorial4 = true;
										
										if(PlayerPrefs.GetInt("TutorialClear") < 1 && mSkipButton.renderer.enabled){
											mSkipButton.SetActive(false);
										}

										mBlockTouchCheck = false;
										GlobalData.mSlideLeft = true;
										SlideSound (); //사운드 효과
										AlphaValue(2);
									}
								}
							} else {
								if (mBlockDownPos.transform.position.y <= -10f) {
									if (mClickEndPos.x < 0 && mBlockRotCheck) {
										gameObject.transform.Rotate(new Vector3(0, 0, 90));	
										GlobalData.mBlockRotLeftCheck = true;
										
										TurnSound (); //사운드 효과
									} else if (mClickEndPos.x > 0 && mBlockRotCheck) {
										gameObject.transform.Rotate(new Vector3(0, 0, -90));	
										GlobalData.mBlockRotRightCheck = true;
										
										TurnSound (); //사운드 효과
									}
								}
							}
						} else if(GlobalData.mTutorialCnt == 5){
							if (mBlockDownPos.transform.position.y <= -10f) {
								// Step 5 is the mirror of step 3 using the left marker's ±50 box
								// and AlphaValue(1).
								if (mClickEndPos.x <= mBlockLeftPos.transform.position.x+50 && mClickEndPos.x >= mBlockLeftPos.transform.position.x-50
								    && mClickEndPos.y <= mBlockLeftPos.transform.position.y+50 && mClickEndPos.y >= mBlockLeftPos.transform.position.y-50
								    && GlobalData.mBlockWarpLeftCheck && !GlobalData.mBlockPosLeft) {
									mBlockPos = mBlockLeftPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									mGlobalData.isTutorial5 = true;
									
									if(PlayerPrefs.GetInt("TutorialClear") < 1){
										StopAllCoroutines();
										if(mSkipButton.renderer.enabled){
											mSkipButton.SetActive(false);
										}
									}
									
									mBlockRotCheck = true;
									
									WarpSound (); //사운드 효과;
									mBlockPointEffect.SetActive(true);
									mBlockLeftPos.transform.localScale = new Vector3(0.8f,0.8f,1f);
									AlphaValue(1);
								} else if (mClickEndPos.x < 0 && mBlockRotCheck) {
									gameObject.transform.Rotate(new Vector3(0, 0, 90));	
									GlobalData.mBlockRotLeftCheck = true;
									
									TurnSound (); //사운드 효과
								} else if (mClickEndPos.x > 0 && mBlockRotCheck) {
									gameObject.transform.Rotate(new Vector3(0, 0, -90));	
									GlobalData.mBlockRotRightCheck = true;
									
									TurnSound (); //사운드 효과
								}
							}
						} else if(GlobalData.mTutorialCnt == 6){
							// Step 6 allows only a rightward horizontal swipe, starting at the
							// left marker; other releases turn the block.
							if ((Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) < (Mathf.Abs (mClickStartPos.x - mClickEndPos.x))
								&& (Mathf.Abs (mClickStartPos.x - mClickEndPos.x)) >= mBlockSlideDistance) {
								
								//좌우로 슬라이드
								if (  mBlockDownPos.transform.position.y <= -10f) {
									if (mClickEndPos.x > mClickStartPos.x && (mClickEndPos.x - mClickStartPos.x) >= mBlockSlideDistance 
									    && GlobalData.mBlockWarpLeftCheck && mStartQuarkCnt == transform.childCount) {
										mBlockPos = mBlockLeftPos.transform.position;
										transform.position = mBlockPos;
										BlockPosCheck ();
										mGlobalData.isTutorial6 = true;
										
										if(PlayerPrefs.GetInt("TutorialClear") < 1){
											StopAllCoroutines();
											if(mSkipButton.renderer.enabled){
												mSkipButton.SetActive(false);
											}
										}

										mBlockTouchCheck = false;
										GlobalData.mSlideRight = true;
										SlideSound (); //사운드 효과
										AlphaValue(1);
									}
								}
							} else {
								//틸트 좌우로
								if (  mBlockDownPos.transform.position.y <= -10f) {
									if (mClickEndPos.x < 0 && mBlockRotCheck) {
										gameObject.transform.Rotate(new Vector3(0, 0, 90));	
										GlobalData.mBlockRotLeftCheck = true;
										
										TurnSound (); //사운드 효과
									} else if (mClickEndPos.x > 0 && mBlockRotCheck) {
										gameObject.transform.Rotate(new Vector3(0, 0, -90));	
										GlobalData.mBlockRotRightCheck = true;
										
										TurnSound (); //사운드 효과
									}
								}
							}
						} else if(GlobalData.mTutorialCnt == 7){
							// Step 7 allows only a downward vertical swipe, starting at the up
							// marker with mSlideDown; other releases turn the block.
							if ((Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) > (Mathf.Abs (mClickStartPos.x - mClickEndPos.x))
								&& (Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) >= mBlockSlideDistance) {
								
								//아래로 슬라이드
								if (  mBlockDownPos.transform.position.y <= -10f) {
									if (mClickEndPos.y < mClickStartPos.y && (mClickStartPos.y - mClickEndPos.y) >= mBlockSlideDistance 
									    && GlobalData.mBlockWarpUpCheck && mStartQuarkCnt == transform.childCount) {
										mBlockPos = mBlockUpPos.transform.position;
										transform.position = mBlockPos;
										GlobalData.mSlideDown = true;
										BlockPosCheck ();
										mGlobalData.isTutorial7 = true;
										
										if(PlayerPrefs.GetInt("TutorialClear") < 1 && mSkipButton.renderer.enabled){
											mSkipButton.SetActive(false);
										}
										
										mBlockTouchCheck = false;
										SlideSound (); //사운드 효과
										AlphaValue(0);
									}
								}
							} else {
								//틸트 좌우로
								if (  mBlockDownPos.transform.position.y <= -10f) {
									if (mClickEndPos.x < 0 && mBlockRotCheck) {
										gameObject.transform.Rotate(new Vector3(0, 0, 90));	
										GlobalData.mBlockRotLeftCheck = true;
										
										TurnSound (); //사운드 효과
									} else if (mClickEndPos.x > 0 && mBlockRotCheck) {
										gameObject.transform.Rotate(new Vector3(0, 0, -90));	
										GlobalData.mBlockRotRightCheck = true;
										
										TurnSound (); //사운드 효과
									}
								}
							}
						}
					} else {
						// In normal play a swipe sets the delete wait to 0, and a tap sets it to
						// 2.4 below.
						if ((Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) > (Mathf.Abs (mClickStartPos.x - mClickEndPos.x))
							&& (Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) >= mBlockSlideDistance) {
							
							// Reached when |dy| exceeds |dx| and reaches mBlockSlideDistance.
							// Example: distance 100, start (0,0), end (20,-150) is vertical, and
							// end.y below start.y makes it a downward swipe.
							mGlobalData.mDeleteWaitTime = 0f;

							// With turning allowed, each direction needs its warp check, or
							// isBlackQuarkCreate, plus an unchanged child count. The two tests are
							// separate ifs, but a swipe can only be up or down, so at most one
							// fires.
							if(mBlockRotCheck){
								//위로 슬라이드
								if (mClickEndPos.y > mClickStartPos.y && (mClickEndPos.y - mClickStartPos.y) >= mBlockSlideDistance 
								    && ( GlobalData.mBlockWarpDownCheck || mGlobalData.isBlackQuarkCreate) && mStartQuarkCnt == transform.childCount) {
									// A swipe up puts the block on the down marker and slides it
									// upward across the print block; AlphaValue(3) lights
									// DownGuidPoint for that marker.
									mBlockPos = mBlockDownPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									mBlockTouchCheck = false;
									GlobalData.mSlideUp = true;
									SlideSound (); //사운드 효과
									AlphaValue(3);
								}
								//아래쪽 슬라이드
								if (mClickEndPos.y < mClickStartPos.y && (mClickStartPos.y - mClickEndPos.y) >= mBlockSlideDistance 
								    && ( GlobalData.mBlockWarpUpCheck || mGlobalData.isBlackQuarkCreate) && mStartQuarkCnt == transform.childCount) {
									// A swipe down starts at the up marker; AlphaValue(0) lights
									// UpGuidPoint.
									mBlockPos = mBlockUpPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									mBlockTouchCheck = false;
									GlobalData.mSlideDown = true;
									SlideSound (); //사운드 효과
									AlphaValue(0);
								}
							} else {
								// Turning locked: if the down marker is below -10, an up swipe
								// skips the warp check but a down swipe still needs
								// mBlockWarpUpCheck; both still need an unchanged child count.
								if(mBlockDownPos.transform.position.y < -10f){
									//위로 슬라이드
									if (mClickEndPos.y > mClickStartPos.y && (mClickEndPos.y - mClickStartPos.y) >= mBlockSlideDistance 
									    && mStartQuarkCnt == transform.childCount) {
										mBlockPos = mBlockDownPos.transform.position;
										transform.position = mBlockPos;
										BlockPosCheck ();
										mBlockTouchCheck = false;
										GlobalData.mSlideUp = true;
										SlideSound (); //사운드 효과
										AlphaValue(3);
									}
									//아래쪽 슬라이드
									else if (mClickEndPos.y < mClickStartPos.y && (mClickStartPos.y - mClickEndPos.y) >= mBlockSlideDistance 
									         && GlobalData.mBlockWarpUpCheck && mStartQuarkCnt == transform.childCount) {
										mBlockPos = mBlockUpPos.transform.position;
										transform.position = mBlockPos;
										BlockPosCheck ();
										mBlockTouchCheck = false;
										GlobalData.mSlideDown = true;
										SlideSound (); //사운드 효과
										AlphaValue(0);
									}
								}
								//위로 슬라이드
								else if ((GameObject.FindWithTag ("Block").transform.position.y) < 180f && mClickEndPos.y > mClickStartPos.y 
								         && (mClickEndPos.y - mClickStartPos.y) >= mBlockSlideDistance) {
									// Otherwise the y of whichever object FindWithTag("Block")
									// returns is compared with 180: below 180 allows an up swipe
									// and above allows a down swipe, with no warp or child-count
									// check.
									mBlockPos = mBlockDownPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									mBlockTouchCheck = false;
									GlobalData.mSlideUp = true;
									SlideSound (); //사운드 효과
									AlphaValue(3);
								} else if ((GameObject.FindWithTag ("Block").transform.position.y) > 180f && mClickEndPos.y < mClickStartPos.y
								           && (mClickStartPos.y - mClickEndPos.y) >= mBlockSlideDistance) {
									mBlockPos = mBlockUpPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									mBlockTouchCheck = false;
									GlobalData.mSlideDown = true;
									SlideSound (); //사운드 효과
									AlphaValue(0);
								}
							}
						} else if ((Mathf.Abs (mClickStartPos.y - mClickEndPos.y)) < (Mathf.Abs (mClickStartPos.x - mClickEndPos.x))
						         && (Mathf.Abs (mClickStartPos.x - mClickEndPos.x)) >= mBlockSlideDistance) {

							// Horizontal swipe: |dx| exceeds |dy| and reaches the slide distance;
							// the rules mirror the vertical case with the left and right markers.
							mGlobalData.mDeleteWaitTime = 0f;

							if(mBlockRotCheck){
								//좌우로 슬라이드
								if (mClickEndPos.x > mClickStartPos.x && (mClickEndPos.x - mClickStartPos.x) >= mBlockSlideDistance 
								    && ( GlobalData.mBlockWarpLeftCheck || mGlobalData.isBlackQuarkCreate) && mStartQuarkCnt == transform.childCount) {
									// A rightward swipe starts at the left marker and slides
									// right; a leftward one starts at the right marker.
									mBlockPos = mBlockLeftPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									mBlockTouchCheck = false;
									GlobalData.mSlideRight = true;
									SlideSound (); //사운드 효과
									AlphaValue(1);
								}
								//우좌향 슬라이드
								if (mClickEndPos.x < mClickStartPos.x && (mClickStartPos.x - mClickEndPos.x) >= mBlockSlideDistance 
								    && ( GlobalData.mBlockWarpRightCheck || mGlobalData.isBlackQuarkCreate) && mStartQuarkCnt == transform.childCount) {
									mBlockPos = mBlockRightPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									mBlockTouchCheck = false;
									GlobalData.mSlideLeft = true;
									SlideSound (); //사운드 효과
									AlphaValue(2);
								}
							} else {
								// Turning locked and down marker below -10: a rightward swipe
								// skips the warp check, while a leftward one needs
								// mBlockWarpRightCheck.
								if(mBlockDownPos.transform.position.y < -10f){
									if (mClickEndPos.x > mClickStartPos.x && (mClickEndPos.x - mClickStartPos.x) >= mBlockSlideDistance 
									    && mStartQuarkCnt == transform.childCount) {
										mBlockPos = mBlockLeftPos.transform.position;
										transform.position = mBlockPos;
										BlockPosCheck ();
										mBlockTouchCheck = false;
										GlobalData.mSlideRight = true;
										SlideSound (); //사운드 효과
										AlphaValue(1);
									} else if (mClickEndPos.x < mClickStartPos.x && (mClickStartPos.x - mClickEndPos.x) >= mBlockSlideDistance 
									           && GlobalData.mBlockWarpRightCheck && mStartQuarkCnt == transform.childCount) {
										mBlockPos = mBlockRightPos.transform.position;
										transform.position = mBlockPos;
										BlockPosCheck ();
										mBlockTouchCheck = false;
										GlobalData.mSlideLeft = true;
										SlideSound (); //사운드 효과
										AlphaValue(2);
									}
								}
								else if (( GameObject.FindWithTag ("Block").transform.position.x) > 0 && mClickEndPos.x < mClickStartPos.x 
								    && (mClickStartPos.x - mClickEndPos.x) >= mBlockSlideDistance) {
									// Otherwise the x of the object FindWithTag("Block") returns
									// decides: above 0 allows a leftward swipe and below 0 a
									// rightward one, again without warp or child-count checks.
									mBlockPos = mBlockRightPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									mBlockTouchCheck = false;
									GlobalData.mSlideLeft = true;
									SlideSound (); //사운드 효과
									AlphaValue(2);
								} else if (( GameObject.FindWithTag ("Block").transform.position.x) < 0 && mClickEndPos.x > mClickStartPos.x 
								           && (mClickEndPos.x - mClickStartPos.x) >= mBlockSlideDistance) {
									mBlockPos = mBlockLeftPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									mBlockTouchCheck = false;
									GlobalData.mSlideRight = true;
									SlideSound (); //사운드 효과
									AlphaValue(1);
								}
							}
						} else {
							// A release shorter than the slide distance on both axes is a tap; it
							// acts only while the down marker is at or below -10.
							if (mBlockDownPos.transform.position.y <= -10f) {
								mGlobalData.mDeleteWaitTime = 2.4f;

								// Taps test a ±85-unit box around the left, right, up and down
								// markers in that order, and the first match warps. The matching
								// warp check must be on and the block must not already be on that
								// side.
								if(mClickEndPos.x <= mBlockLeftPos.transform.position.x+85 && mClickEndPos.x >= mBlockLeftPos.transform.position.x-85
								   && mClickEndPos.y <= mBlockLeftPos.transform.position.y+85 && mClickEndPos.y >= mBlockLeftPos.transform.position.y-85
								   && GlobalData.mBlockWarpLeftCheck && !GlobalData.mBlockPosLeft) {
									mBlockPos = mBlockLeftPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									
									// Warping re-enables turning, so a block locked by
									// BlockAroundCheck can turn again after a warp.
									mBlockRotCheck = true;
									
									WarpSound (); //사운드 효과;
									// The touch effect is switched on and the chosen marker shrunk
									// to 0.8 scale; nothing in this class switches the effect off
									// or restores the scale.
									mBlockPointEffect.SetActive(true);
									mBlockLeftPos.transform.localScale = new Vector3(0.8f,0.8f,1f);
									AlphaValue(1);
								} else if(mClickEndPos.x <= mBlockRightPos.transform.position.x+85 && mClickEndPos.x >= mBlockRightPos.transform.position.x-85
								          && mClickEndPos.y <= mBlockRightPos.transform.position.y+85 && mClickEndPos.y >= mBlockRightPos.transform.position.y-85
								          && GlobalData.mBlockWarpRightCheck && !GlobalData.mBlockPosRight) {
									mBlockPos = mBlockRightPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									
									mBlockRotCheck = true;
									
									WarpSound (); //사운드 효과;
									mBlockPointEffect.SetActive(true);
									mBlockRightPos.transform.localScale = new Vector3(0.8f,0.8f,1f);
									AlphaValue(2);
								} else if(mClickEndPos.x <= mBlockUpPos.transform.position.x+85 && mClickEndPos.x >= mBlockUpPos.transform.position.x-85
								          && mClickEndPos.y <= mBlockUpPos.transform.position.y+85 && mClickEndPos.y >= mBlockUpPos.transform.position.y-85
								          && GlobalData.mBlockWarpUpCheck && !GlobalData.mBlockPosUp) {
									mBlockPos = mBlockUpPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									
									mBlockRotCheck = true;
									
									WarpSound (); //사운드 효과;
									mBlockPointEffect.SetActive(true);
									mBlockUpPos.transform.localScale = new Vector3(0.8f,0.8f,1f);
									AlphaValue(0);
								} else if(mClickEndPos.x <= mBlockDownPos.transform.position.x+85 && mClickEndPos.x >= mBlockDownPos.transform.position.x-85
								          && mClickEndPos.y <= mBlockDownPos.transform.position.y+85 && mClickEndPos.y >= mBlockDownPos.transform.position.y-85
								          && GlobalData.mBlockWarpDownCheck && !GlobalData.mBlockPosDown) {
									mBlockPos = mBlockDownPos.transform.position;
									transform.position = mBlockPos;
									BlockPosCheck ();
									
									mBlockRotCheck = true;
									
									WarpSound (); //사운드 효과;
									mBlockPointEffect.SetActive(true);
									mBlockDownPos.transform.localScale = new Vector3(0.8f,0.8f,1f);
									AlphaValue(3);
								} else if (mClickEndPos.x < 0 && mBlockRotCheck) {
									gameObject.transform.Rotate(new Vector3(0, 0, 90));	
									GlobalData.mBlockRotLeftCheck = true;
									
									TurnSound (); //사운드 효과
								} else if (mClickEndPos.x > 0 && mBlockRotCheck) {
									gameObject.transform.Rotate(new Vector3(0, 0, -90));	
									GlobalData.mBlockRotRightCheck = true;
									
									TurnSound (); //사운드 효과
								}
							}
						}
					}
				}
			}
		}
        else if (GlobalData.mSlideUp || GlobalData.mSlideDown || GlobalData.mSlideLeft || GlobalData.mSlideRight)
        {
            // Slide motion after touch is turned off; it advances only while the shared
            // GlobalData.mBlockMove is true.
            if (GlobalData.mBlockMove)
            {
				// In normal play after the start touch, a running slide forces timeScale to 1 and
				// raises isSlideMoveQuark.
				if(PlayerPrefs.GetInt("TutorialClear") >= 1 && !mGlobalData.isReplayTutorial && mGlobalData.isGameStartTouch){
					Time.timeScale = 1;
					mGlobalData.isSlideMoveQuark = true;
				}

				// Down, right and left motion happen only while the down marker's y is at least
				// -45; upward motion below has no such gate.
				if(mBlockDownPos.transform.position.y >= -45f){
	                if (GlobalData.mSlideDown)
	                {
	                    // Moves at 16 times mBlockSlideSpeed per second. Example: a speed of 50
	                    // gives 800 units a second, about 13.3 units per frame at 60 fps, until
	                    // BlockDestroy removes the block at the bounds.
	                    mBlockPos.y -= Time.deltaTime * (mBlockSlideSpeed*16);
	                    mBlockPos = new Vector3(mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
	                    transform.position = mBlockPos;
	                }
	
	                if (GlobalData.mSlideRight)
	                {
	                    mBlockPos.x += Time.deltaTime * (mBlockSlideSpeed*16);
	                    mBlockPos = new Vector3(mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
	                    transform.position = mBlockPos;
	                }
	
	                if (GlobalData.mSlideLeft)
	                {
	                    mBlockPos.x -= Time.deltaTime * (mBlockSlideSpeed*16);
	                    mBlockPos = new Vector3(mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
	                    transform.position = mBlockPos;
	                }
				}
                
                if (GlobalData.mSlideUp)
                {
                    mBlockPos.y += Time.deltaTime * (mBlockSlideSpeed*16);
                    mBlockPos = new Vector3(mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
                    transform.position = mBlockPos;
                }
            }
        }
	}

	//슬라이드 사운드 메소드
	private void SlideSound(){
		// Each sound helper plays only when GlobalData.mPlaySoundCheck is on, as a one-shot clip
		// at the block's position.
		if(GlobalData.mPlaySoundCheck){
			AudioSource.PlayClipAtPoint(mSlideSound, transform.position);
		}
	}
	//회전 사운드 메소드;
	private void TurnSound(){
		if(GlobalData.mPlaySoundCheck){
			// The turn sound plays at half volume.
			AudioSource.PlayClipAtPoint(mTrunSound, transform.position, 0.5f);
		}
	}
	//워프 사운드 메소드
	private void WarpSound(){
		if(GlobalData.mPlaySoundCheck){
			AudioSource.PlayClipAtPoint(mWarpSound, transform.position);
		}
	}
	
	/// <summary>
	/// Removes the block when it has 1 or fewer children or has left the box of ±600 in y and ±380
	/// in x. A slid block always ends here because sliding never stops on its own.
	/// </summary>
	public void BlockDestroy()
	{
		// 블록 제거
		if ((transform.childCount <= 1) || ((transform.position.y) > 600f || (transform.position.y) < -600f
		                                    || (transform.position.x) > 380f || (transform.position.x) < -380f)) {
			// Unity's Destroy takes effect at the end of the frame, so the rest of this frame's
			// Update still runs on this block.
			Destroy (gameObject);
			// mBlockMakeCheck is raised on removal unless a three-overlap is active.
			if(!mGlobalData.isThreeOverLap){
				GlobalData.mBlockMakeCheck = true;
			}
		}
	}
	
	/// <summary>
	/// Creeps the block toward the print block when no slide is running, or waits 0.2 seconds
	/// before allowing movement again after GlobalData.mBlockMove has been cleared.
	/// </summary>
	private void BlockMove()
	{
		 if(!GlobalData.mBlockMove && !GlobalData.mGameOverCheck)
		 {
		 	// The pause is skipped while game over is set, so mBlockMove stays false and nothing
		 	// moves.
		 	mBlockWaitTime += Time.deltaTime;
		 	
		 	if(mBlockWaitTime >= 0.2f)
		 	{
		 		mBlockWaitTime = 0.0f;
		 		GlobalData.mBlockMove = true;
		 	}
		 } else if(!GlobalData.mSlideUp && !GlobalData.mSlideDown &&
				   !GlobalData.mSlideLeft && !GlobalData.mSlideRight && GlobalData.mBlockMove && !GlobalData.mPrintQuarkTwoMoveCheck) {

				// Movement follows the side flag from BlockPosCheck, toward the print block: above
				// moves down, left moves right, right moves left, at mBlockMoveSpeed units per
				// second.
				if(mBlockDownPos.transform.position.y >= -45f){
		            if(GlobalData.mBlockPosUp)
		            {
		                mBlockPos.y -= Time.deltaTime * mBlockMoveSpeed;
		                mBlockPos = new Vector3(mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
		                transform.position = mBlockPos;
		            }
		            else if(GlobalData.mBlockPosLeft)
		            {
		                mBlockPos.x += Time.deltaTime * mBlockMoveSpeed;
		                mBlockPos = new Vector3(mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
		                transform.position = mBlockPos;
		            }
		            else if(GlobalData.mBlockPosRight)
		            {
		                mBlockPos.x -= Time.deltaTime * mBlockMoveSpeed;
		                mBlockPos = new Vector3(mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
		                transform.position = mBlockPos;
		            }
				}
	            
	            // The below case is outside the -45 gate and is a separate if, so it runs whenever
	            // mBlockPosDown is set.
	            if(GlobalData.mBlockPosDown)
	            {
	                mBlockPos.y += Time.deltaTime * mBlockMoveSpeed;
	                mBlockPos = new Vector3(mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
	                transform.position = mBlockPos;
	            }
        }   
	}
	
	/// <summary>
	/// Sets exactly one of the four static side flags when the block shares the print block's x or
	/// y. Warps and slide starts copy marker positions exactly, which is why the exact float
	/// equality can match.
	/// </summary>
	private void BlockPosCheck()
	{
		// The y tests come first: a block below or above the print block but off its column
		// changes nothing, and the x branches are not tried.
		if(transform.position.y < mPrintBlock.transform.position.y)
		{
			if(transform.position.x == mPrintBlock.transform.position.x)
			{
				GlobalData.mBlockPosDown = true;
				GlobalData.mBlockPosUp = false;
				GlobalData.mBlockPosLeft = false;
				GlobalData.mBlockPosRight = false;
			}
		} else if(transform.position.y > mPrintBlock.transform.position.y)
		{
			if(transform.position.x == mPrintBlock.transform.position.x)
			{
				GlobalData.mBlockPosDown = false;
				GlobalData.mBlockPosUp = true;
				GlobalData.mBlockPosLeft = false;
				GlobalData.mBlockPosRight = false;
			}
		} else if(transform.position.x < mPrintBlock.transform.position.x)
		{
			if(transform.position.y == mPrintBlock.transform.position.y)
			{
				GlobalData.mBlockPosDown = false;
				GlobalData.mBlockPosUp = false;
				GlobalData.mBlockPosLeft = true;
				GlobalData.mBlockPosRight = false;
			} 	
		} else if(transform.position.x > mPrintBlock.transform.position.x)
		{
			if(transform.position.y == mPrintBlock.transform.position.y)
			{
				GlobalData.mBlockPosDown = false;
				GlobalData.mBlockPosUp = false;
				GlobalData.mBlockPosLeft = false;
				GlobalData.mBlockPosRight = true;
			}
		}
	}

	/// <summary>
	/// Locks turning when a PrintBlue or PrintRed collider is next to the block, warning once per
	/// contact.
	/// </summary>
	private void BlockAroundCheck(){
		RaycastHit hit; //레이 캐스트에 맞은 객체를 확인하기 위함
		// Twelve 10-unit rays start 90 units out from the centre on each side, at offsets -45, 0
		// and +45, pointing outward. The || stops at the first ray that hits, so hit holds that
		// ray's result; if none hit, the body is skipped.
		if (Physics.Raycast (new Vector3 (transform.position.x, transform.position.y + 90, transform.position.z), Vector3.up, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x - 45f, transform.position.y + 90, transform.position.z), Vector3.up, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x + 45f, transform.position.y + 90, transform.position.z), Vector3.up, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x, transform.position.y - 90, transform.position.z), Vector3.down, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x - 45f, transform.position.y - 90, transform.position.z), Vector3.down, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x + 45f, transform.position.y - 90, transform.position.z), Vector3.down, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x - 90, transform.position.y, transform.position.z), Vector3.left, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x - 90, transform.position.y - 45f, transform.position.z), Vector3.left, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x - 90, transform.position.y + 45f, transform.position.z), Vector3.left, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x + 90, transform.position.y, transform.position.z), Vector3.right, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x + 90, transform.position.y - 45f, transform.position.z), Vector3.right, out hit, 10f)
			|| Physics.Raycast (new Vector3 (transform.position.x + 90, transform.position.y + 45f, transform.position.z), Vector3.right, out hit, 10f)) {
			if(hit.collider.CompareTag("PrintBlue") || hit.collider.CompareTag("PrintRed")){
				// The warning sound and flash run only when turning was still allowed and no slide
				// is running; turning is then locked, so later frames stay silent until a warp
				// re-enables it.
				if(mBlockRotCheck && !GlobalData.mSlideUp && !GlobalData.mSlideDown && !GlobalData.mSlideLeft && !GlobalData.mSlideRight){
					if(GlobalData.mPlaySoundCheck){
						AudioSource.PlayClipAtPoint(mWarningSound, transform.position);
					}
					StartCoroutine(WarningEffect());
				}
				mBlockRotCheck = false;
			}
		}
	}
	
	/// <summary>
	/// Blinks the block by turning off every child renderer for 0.1 seconds and then back on.
	/// </summary>
	IEnumerator WarningEffect(){
		if(PlayerPrefs.GetInt("") > 1){
			mGlobalData.mDeleteWaitTime = 2.4f;
		}

		// The renderer list is taken once, so the same set is re-enabled after the wait.
		Renderer[] tempRenderer = GetComponentsInChildren<Renderer>();
		for (int i = 0; tempRenderer.Length > i; i++)
		{
			tempRenderer[i].enabled = false;
		}
		
		yield return new WaitForSeconds(0.1f);
		
		for (int i = 0; tempRenderer.Length > i; i++)
		{
			tempRenderer[i].enabled = true;
		}
		
		StopCoroutine("WarningEffect");
	}

	/// <summary>
	/// Tutorial step 0 demo: depending on mAutoMakeQuarkRnd, the block warps to the up marker after
	/// 1 second (2), to the left marker after 0.1 seconds (3), or to the right marker after 2
	/// seconds (0). Other values do nothing. After a warp the timer resets and BlockMove carries
	/// the block inward.
	/// </summary>
	private void AutoWarp(){
		if(GlobalData.mAutoMakeQuarkRnd == 2){
			mAutoWarpTime += Time.deltaTime;
			
			if(mAutoWarpTime >= 1.0f){
				mBlockPos = mBlockUpPos.transform.position;
				transform.position = mBlockPos;
				mAutoWarpTime = 0f;
				BlockPosCheck();
				AlphaValue(0);
			}	
		}
		
		if(GlobalData.mAutoMakeQuarkRnd == 3){
			mAutoWarpTime += Time.deltaTime;
			
			if(mAutoWarpTime >= 0.1f){
				mBlockPos = mBlockLeftPos.transform.position;
				transform.position = mBlockPos;
				mAutoWarpTime = 0f;
				BlockPosCheck();
				AlphaValue(1);
			}	
		}
		
		if(GlobalData.mAutoMakeQuarkRnd == 0){
			mAutoWarpTime += Time.deltaTime;
			
			if(mAutoWarpTime >= 2.0f){
				mBlockPos = mBlockRightPos.transform.position;
				transform.position = mBlockPos;
				mAutoWarpTime = 0f;
				BlockPosCheck();
				AlphaValue(2);
			}	
		}
	}
	/// <summary>
	/// Lights the guide point at index and dims the other three. Example: AlphaValue(2) gives
	/// RightGuidPoint full alpha and Up, Left and Down 40%; an index outside 0 to 3 dims all four.
	/// </summary>
	private void AlphaValue(int index){
		for(int i = 0; i < mGuidLine.Length;i++){
			if(i == index){
				mGuidLine[i].renderer.material.color = mColor_100;
			} else {
				mGuidLine[i].renderer.material.color = mColor_40;
			}
		}
	}
}
