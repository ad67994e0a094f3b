/*
 * Runs a scripted tutorial for the block game: a start screen that fades in, an opening demo, then
 * numbered steps kept in the static GlobalData.mTutorialCnt. Each frame Update runs the fades and
 * the idle auto-start, passes input to InputTouch, calls TutorialPlayingCheck to hide hints whose
 * move is done, and calls TutorialStepCheck to run the current step's timeline. Each timeline
 * turns overlays on and off, flips GlobalData.isBlockMove, starts blink coroutines once through
 * the shared isStartRutine flag, and pauses the game with Time.timeScale 0 until a tap release
 * sets it back to 0.7. Steps wait on GlobalData.isTutorialN flags, which this class only reads
 * except 8 and 9, and those are set by its own score sequences. Finished steps are saved as
 * PlayerPrefs "TutorialN" keys, so AutoStart resumes at the first unsaved step, and TutorialClear
 * saves "TutorialClear" and loads the MainMenu scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The step timers in this class sum scaled Time.deltaTime, so they stop whenever a popup sets the
/// time scale to 0. The start-screen fades instead step once per frame, because they run while time
/// is still frozen.
/// </summary>
public class TutorialMgr : MonoBehaviour
{
    #region 공유자원 변수

    /// <summary>
    /// Last "PrintQuarkBlue(Clone)" object found; TutorialPlayingCheck looks it up again every
    /// frame until the overlap explanation is saved as shown.
    /// </summary>
    GameObject goPrintQuark = null;

    /// <summary>
    /// Copy of mPoint's material colour with its alpha zeroed in Start; Update raises the copy and
    /// writes it back, so the material keeps its own alpha until that first write.
    /// </summary>
    Color mPointColor;
    /// <summary>
    /// Start-text colour copies for PC and Android; only the copy for the running platform changes,
    /// and the other stays at alpha 0 from Start on.
    /// </summary>
    Color mTextColorPc;
    Color mTextColoreAndroid;

    /// <summary>
    /// Shared GlobalData instance taken in Start; most state passed between this class and the game
    /// goes through it or through GlobalData's static fields.
    /// </summary>
    GlobalData mGlobalData;

    /// <summary>
    /// Shown once step 1 passes 3.2 seconds, and hidden when GlobalData.mSlideUp is set while the
    /// up finger is active in the hierarchy.
    /// </summary>
    public GameObject mTutorial1;

    /// <summary>
    /// Finger sprites that loop a swipe gesture: the step moves one at mSpeed and snaps it back to
    /// a start point once it passes a limit (up in step 1, left in step 4, right in step 6, down in
    /// step 7).
    /// </summary>
    public GameObject mSlideUpFinger;
    public GameObject mSlideLeftFinger;
    public GameObject mSlideRightFinger;
    public GameObject mSlideDownFinger;
    public GameObject mStartMessage;

    /// <summary>
    /// Dead-zone popups for step 7: a zone image plus a first and a second text for each platform,
    /// shown in turn, each one pausing time until a tap release.
    /// </summary>
    public GameObject mDeadZoneTextParent;
    public GameObject mDeadZoneAndroid;
    public GameObject mDeadZonePc;

    public GameObject mDeadZoneAndroidFirstText;
    public GameObject mDeadZoneAndroidSecondText;
    public GameObject mDeadZonePcFirstText;
    public GameObject mDeadZonePcSecondText;

    /// <summary>
    /// Shown at 8.3 seconds into step 8, where it pauses time and plays the touch sound.
    /// </summary>
    public GameObject mStar;

    /// <summary>
    /// Two-overlap popup and its dead-quark picture, shown at 9.8 seconds into step 8; the popup is
    /// hidden when the two-overlap effect starts, and the picture when that sequence ends.
    /// </summary>
    public GameObject mTwoOverLapTutorial;
    public GameObject mTwoOverLapDeadQuark;
    public GameObject mThreeOverLapTutorial;

    /// <summary>
    /// Step hints (slide, turn, teleport); each step's timeline turns its hint on, and
    /// TutorialPlayingCheck turns it off once the matching GlobalData action flag is set.
    /// </summary>
    public GameObject mSlideDown;

    public GameObject mSlideLeft;
    public GameObject mSlideRight;

    public GameObject mTurnLeft;
    public GameObject mTurnRight;

    public GameObject mTeleportRight;
    public GameObject mTeleportLeft;

    /// <summary>
    /// Popups that pause the game: mOverLap the first time a blue quark hit shows, mBlockDelMove
    /// the first time GlobalData.BluePrintBlockMoveCheck is set after step 4.
    /// </summary>
    public GameObject mOverLap;
    public GameObject mBlockDelMove;

    /// <summary>
    /// Start-screen point sprite; it fades in first, and the start text begins fading in only once
    /// its material alpha reaches 1.
    /// </summary>
    public GameObject mPoint;

    /// <summary>
    /// stStartText is used on every platform except Android, sysStartText on Android.
    /// </summary>
    public SpriteText stStartText;
    public SysFontText sysStartText;

    /// <summary>
    /// Shown at step 1 after 3.9 seconds, on a first run only.
    /// </summary>
    public GameObject mSkipText;

    /// <summary>
    /// Shown with the two-overlap popup in step 8.
    /// </summary>
    public GameObject mTutorialSpeed;

    /// <summary>
    /// Hint labels swapped from first to second version, per platform, once step 7 passes 3.2
    /// seconds.
    /// </summary>
    public GameObject mLabelAndroidFirst;
    public GameObject mLabelAndroidSecond;

    public GameObject mLabelPcFirst;
    public GameObject mLabelPcSecond;

    /// <summary>
    /// Skip button in its normal state and its pressed state; the pressed state is shown between
    /// press and release, and a release over it leaves the tutorial for the main menu.
    /// </summary>
    public GameObject mBtnSkipParent;
    public GameObject mBtnSkipOver;

    /// <summary>
    /// Overlap effect objects; mThreeOverLap serves both the opening demo started by AutoStart and
    /// the step 9 sequence.
    /// </summary>
    public GameObject mThreeOverLap;
    public GameObject mTwoOverLap;
    public GameObject mOneOverLap;

    /// <summary>
    /// True while the opening effect runs after AutoStart; Update ends it after 5.7 scaled seconds.
    /// </summary>
    bool isParticle = false;
    bool isOneParticle = false;
    /// <summary>
    /// Set by StartTutorial8Effect and StartTutorial9Effect when their blinking ends; Update then
    /// runs the two- or three-overlap score sequence.
    /// </summary>
    bool isTwoParticle = false;
    bool isThreeParticle = false;
    /// <summary>
    /// Makes the score and sound part of an overlap sequence run only once; it is cleared when step
    /// 8 ends so that step 9's sequence can run.
    /// </summary>
    bool isOverLapSound = false;

    /// <summary>
    /// Clips played with PlayClipAtPoint at this object's position; all need
    /// GlobalData.mPlaySoundCheck except mTutorialStartSound, which needs mPlayMusicCheck.
    /// </summary>
    public AudioClip mOneOverLapSound;
    public AudioClip mThreeOverLapSound;
    public AudioClip mDeleteQuarkSound;
    public AudioClip mTwoOverLapSound;

    public AudioClip mTutorialStartSound;

    public AudioClip mTouchSound;

    public GameObject mStartText;

    /// <summary>
    /// Shown by TutorialClear once the tutorial is complete.
    /// </summary>
    public GameObject mClearText;

    /// <summary>
    /// Its AudioSource is enabled, and played when music is on, if the tutorial was already cleared
    /// and this is not a replay.
    /// </summary>
    public GameObject mMainGameMgr;

    /// <summary>
    /// Score text shown by both overlap score sequences in Update.
    /// </summary>
    public GameObject mShowScoreText;

    /// <summary>
    /// mStarEffect00 goes with the two-overlap sequence, mStarEffect01 with the three-overlap one,
    /// and mStarEffect with both.
    /// </summary>
    public GameObject mStarEffect0;
    public GameObject mStarEffect00;
    public GameObject mStarEffect01;
    public GameObject mStarEffect;

    /// <summary>
    /// While one of these is active, TutorialPlayingCheck hides a hint: Up hides slide-down, Right
    /// hides slide-left, and Left hides both slide-right and teleport-left.
    /// </summary>
    public GameObject mDeadZoneUp;
    public GameObject mDeadZoneLeft;
    public GameObject mDeadZoneRight;

    public Renderer mPrintBlockLine;
    /// <summary>
    /// Hidden with its collider while the tutorial runs, and shown again with it by TutorialClear.
    /// </summary>
    public Renderer mSpeedText;

    /// <summary>
    /// Hidden when the tutorial starts, and shown again when AutoStart chooses step 0.
    /// </summary>
    public GameObject mScoreText;
    /// <summary>
    /// Pause button: hidden with its collider on a first run, and shown with it once the opening
    /// effect ends.
    /// </summary>
    public Renderer mPuase;

    public Renderer mDownPos;
    /// <summary>
    /// Moved to z 89 by AutoStart; TutorialClear hides its renderer.
    /// </summary>
    public Transform mBackGround;
    /// <summary>
    /// Backgrounds blinked by the step 2 right-turn and left-turn coroutines.
    /// </summary>
    public Renderer mTurnRightBackGround;
    public Renderer mTurnLeftBackGround;

    /// <summary>
    /// Point and finger pictures blinked by step 3 (right) and step 5 (left).
    /// </summary>
    public Renderer mRightPoint;
    public Renderer mRightFinger;
    public Renderer mLeftPoint;
    public Renderer mLeftFinger;

    /// <summary>
    /// Direction arrows blinked in step 7; at 3.2 seconds the up, left and right arrows are hidden
    /// and the down arrow is left on.
    /// </summary>
    public Renderer mArrowUp;
    public Renderer mArrowLeft;
    public Renderer mArrowRight;
    public Renderer mArrowDown;

    /// <summary>
    /// Nine renderers blinked together by StartTutorial8Effect.
    /// </summary>
    public Renderer mTwoQuark1;
    public Renderer mTwoQuark2;
    public Renderer mTwoQuark3;
    public Renderer mTwoQuark4;
    public Renderer mTwoQuark5;
    public Renderer mTwoQuark6;
    public Renderer mTwoQuark7;
    public Renderer mTwoQuark8;
    public Renderer mTwoQuark9;

    /// <summary>
    /// Nine renderers blinked together by StartTutorial9Effect.
    /// </summary>
    public Renderer mThreeQuark1;
    public Renderer mThreeQuark2;
    public Renderer mThreeQuark3;
    public Renderer mThreeQuark4;
    public Renderer mThreeQuark5;
    public Renderer mThreeQuark6;
    public Renderer mThreeQuark7;
    public Renderer mThreeQuark8;
    public Renderer mThreeQuark9;

    /// <summary>
    /// Played once when the tutorial is complete.
    /// </summary>
    public AudioClip mClearSnd;

    /// <summary>
    /// Scaled seconds the overlap popup has been counting; it closes at 0.1.
    /// </summary>
    float mLapDelTime = 0;
    /// <summary>
    /// Scaled seconds the block-move popup has been visible; it closes at 0.1.
    /// </summary>
    float mDelMoveDelTime = 0;
    float mRotWaitTime = 0;
    /// <summary>
    /// Timer shared by the particle sequences in Update; the opening and two-overlap sequences
    /// reset it to 0 when they end, so these sequences must not run at once.
    /// </summary>
    float mTime = 0;
    /// <summary>
    /// Scaled seconds into the current step's timeline for steps 1 and 3 to 10; it is reset
    /// whenever a step advances.
    /// </summary>
    float mWaitTime1 = 0;

    /// <summary>
    /// Separate timers for the right-turn and left-turn halves of step 2.
    /// </summary>
    float mWaitTimeRight2 = 0;
    float mWaitTimeLeft2 = 0;

    /// <summary>
    /// Never reset, so the dead-zone sequence of step 7 plays only once; if the flag is set again
    /// later it goes straight to its closing band.
    /// </summary>
    float mWaitDeadZoneTime = 0;

    /// <summary>
    /// Scaled seconds since the tutorial was marked complete; the main menu loads at 2.0.
    /// </summary>
    float mClearTime = 0;

    /// <summary>
    /// Finger sprite speed in world units per scaled second.
    /// </summary>
    float mSpeed = 150;

    /// <summary>
    /// Set by AutoStart; it starts the start-text fade-out and is part of the step 0 advance
    /// condition.
    /// </summary>
    bool isGameStart = false;

    /// <summary>
    /// True once the start-screen fade-in is done; from then on InputTouch runs every frame.
    /// </summary>
    bool isAlpa1 = false;
    /// <summary>
    /// AutoStart sets isGameStart only while this is false.
    /// </summary>
    bool isAlpa2 = false;
    /// <summary>
    /// Keeps the clear sound to a single play although TutorialClear runs every frame.
    /// </summary>
    bool ClearSndCheck = false;



    /// <summary>
    /// This class's own flag, not GlobalData.isSkipButton. While true the step may show the skip
    /// button once; NextBlockStep and the direct step advances set it true again.
    /// </summary>
    public bool isSkipButton = true;

    /// <summary>
    /// Set together with isAlpa1; it turns on the idle timer that starts the tutorial without a
    /// tap.
    /// </summary>
    bool isTouchStart = false;

    /// <summary>
    /// Grows by 0.004 per frame while this object's collider is enabled; at 1.0, after 250 frames,
    /// AutoStart runs.
    /// </summary>
    float mNoTouchTime = 0;

    /// <summary>
    /// Lets the two- and three-overlap popups play their touch sound only once per release; only
    /// step 9 sets it back to false, when its popup appears.
    /// </summary>
    bool isTextTouch = false;

    /// <summary>
    /// Three warp-point objects: index 0 is hidden in step 3, index 1 in step 5, index 2 in step 7,
    /// and all are hidden when the tutorial was already cleared.
    /// </summary>
    [SerializeField]
    public GameObject[] mWarpPointHide = new GameObject[3];

    /// <summary>
    /// A tap on this collider starts the tutorial in the same way as the idle timer.
    /// </summary>
    public Collider mTutorialCollider;

    /// <summary>
    /// Set when step 4 is done; only then can TutorialPlayingCheck show the block-move popup.
    /// </summary>
    bool isGravityZone = false;

    // The spawner's block count when the current step's move was done; -1 while it is not done.
    int mDoneBlockRnd = -1;


    #endregion

    #region 생명주기 함수


    // Use this for initialization
    void Start()
    {
        // Runs once. It caches the fade colours, wipes saved progress on a first run, and then
        // either shuts the tutorial off (already cleared, not a replay) or freezes time so the
        // start screen can play.
        mGlobalData = GlobalData.GetInstance();

        mPointColor = mPoint.renderer.material.color;

        mTextColorPc = stStartText.renderer.material.color;

        mTextColoreAndroid = sysStartText.renderer.material.color;

        mPointColor.a = 0;

        mTextColorPc.a = 0;

        mTextColoreAndroid.a = 0; 

        // GetInt gives 0 for a missing key, so a first run deletes every PlayerPrefs key; every
        // "TutorialN" and popup key then reads as unsaved, and AutoStart begins at step 0.
        if (PlayerPrefs.GetInt("TutorialClear") < 1)
        {
            PlayerPrefs.DeleteAll();
        }

        // The skip button's collider is turned off on a first run and on a replay.
        if (PlayerPrefs.GetInt("TutorialClear") < 1 || mGlobalData.isReplayTutorial)
        {
            mBtnSkipParent.collider.enabled = false;
        }

        if (PlayerPrefs.GetInt("TutorialClear") >= 1 && !mGlobalData.isReplayTutorial)
        {
            mGlobalData.isBlockMove = true;
        }

        mSkipText.SetActive(false);

        // Must run after the checks above; for a cleared session it deactivates this game object,
        // and the next check also turns off this component so Update never runs.
        TutorialClearCheck();

        if (PlayerPrefs.GetInt("TutorialClear") >= 1 && !mGlobalData.isReplayTutorial)
        {
            this.GetComponent<TutorialMgr>().enabled = false;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // During step 8, once isQuarkDelete is set, each frame destroys one object tagged
        // PrintBlue and one tagged PrintRed, because FindWithTag returns a single object; several
        // such objects are removed over several frames.
        if (GlobalData.mTutorialCnt == 8)
        {
            if (PlayerPrefs.GetInt("TutorialClear") < 1 || mGlobalData.isReplayTutorial)
            {
                if (mGlobalData.isQuarkDelete == true)
                {
                    if (GameObject.FindWithTag("PrintBlue") != null)
                    {
                        Destroy(GameObject.FindWithTag("PrintBlue"));
                    }

                    if (GameObject.FindWithTag("PrintRed") != null)
                    {
                        Destroy(GameObject.FindWithTag("PrintRed"));
                    }
                }
            }
        }

        // The fade-in adds a fixed amount each frame instead of using deltaTime, because
        // TutorialClearCheck has set the time scale to 0. At 0.005 per frame the point needs 200
        // frames, and then the text needs about 112 frames at 0.009.
        if (!isAlpa1)
        {
            if (mPointColor.a <= 1.0f)
            {
                mPointColor.a += 0.005f;

                mPoint.renderer.material.color = mPointColor;
            }

            if (mPoint.renderer.material.color.a >= 1.0f)
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    if(sysStartText != null)
                        if (!sysStartText.active)
                        {
                            sysStartText.active = true;

                        }

                    if (mTextColoreAndroid.a <= 1.0f)
                    {
                        mTextColoreAndroid.a += 0.009f;
                        sysStartText.renderer.material.color = mTextColoreAndroid;
                    }
                }
                else
                {
                    if (stStartText != null)
                        if (!stStartText.active)
                        {
                            stStartText.active = true;
                        }

                    if (mTextColorPc.a <= 1.0f)
                    {
                        mTextColorPc.a += 0.009f;
                        stStartText.renderer.material.color = mTextColorPc;
                    }
                }
            }

            // Either start text reaching full alpha ends the fade-in and turns on both input and
            // the idle timer.
            if (mTextColoreAndroid.a >= 1.0f || mTextColorPc.a >= 1.0f)
            {
                isAlpa1 = true;
                isTouchStart = true;
            }

        }

        // AutoStart turns this object's collider off, so the idle timer fires only once.
        if (isTouchStart == true)
        {
            if (this.collider.enabled == true)
            {
                mNoTouchTime += 0.004f;

                if (mNoTouchTime >= 1.0f)
                {
                    AutoStart();
                }
            }
        }

        if(isAlpa1 == true)
        {
            InputTouch();
        }

        // The opening demo runs at time scale 12 until its full blueprint clears, and the clear slows
        // time again.
        if(GlobalData.mTutorialCnt == 0)
        {
            NextBlockStep(isGameStart == true && isParticle == false && Time.timeScale < 12);
        }

        // TutorialPlayingCheck runs before the step logic, so hints whose move has just been done
        // are hidden before the timeline runs this frame.
        if(GlobalData.mTutorialCnt >= 1)
        {
            TutorialPlayingCheck();

            TutorialStepCheck();
            
        }
        
        // The opening effect lasts 5.7 scaled seconds, about 8.1 real seconds at time scale 0.7.
        // It then switches to time scale 12, shows the pause button with its collider and sets
        // isBlockMove.
        if (isParticle == true)
        {
            mTime = mTime + Time.deltaTime;
            if (5.7f < mTime)
            {
                isParticle = false;
                mThreeOverLap.SetActive(false);
                mTime = 0;

                Time.timeScale = 12;
                mPuase.renderer.enabled = true;
                mPuase.collider.enabled = true;
                mGlobalData.isBlockMove = true;

            }
        }

        if(isOneParticle == true)
        {
            mTime = mTime + Time.deltaTime;

            if(2.4f < mTime)
            {
                mOneOverLap.SetActive(false);
                mTime = 0;

                isOneParticle = false;

            }
        }

        if(isTwoParticle ==true)
        {
            mTime = mTime + Time.deltaTime;

            // Ends once mTime passes 3.4. Setting isTutorial8 lets TutorialStepCheck move from
            // step 8 to step 9 on its next pass.
            if(3.6f< mTime + 0.2f)
            {
                mGlobalData.isTutorial8 = true;

                isTwoParticle = false;
                mTwoOverLap.SetActive(false);


                mTime = 0;
                mTwoOverLapDeadQuark.SetActive(false);
            }
            else
            {
                // After the first 0.2 seconds the effect replaces the popup, and the score,
                // effects and sound are applied once through isOverLapSound.
                if(mTime > 0.2f)
                {
                    mTwoOverLap.SetActive(true);
                    mTwoOverLapTutorial.SetActive(false);

                    if(isOverLapSound == false)
                    {
                       
                        // The clear score becomes 3600 + 450 = 4050, and the total score grows by
                        // the same 4050.
                        mGlobalData.mClearScore = 3600;
                        mGlobalData.mClearScore += 450;

                        mGlobalData.mTotalScore += 3600;
                        mGlobalData.mTotalScore += 450;

                        mShowScoreText.SetActive(true);

                        mStarEffect00.SetActive(true);
                        mStarEffect.SetActive(true);

                        if (GlobalData.mPlaySoundCheck == true)
                        {
                            AudioSource.PlayClipAtPoint(mTwoOverLapSound, this.transform.position, 1.0f);
                        }
                        isOverLapSound = true;
                    }
                }
            }

            
        }

        if (isThreeParticle == true)
        {
            mTime = mTime + Time.deltaTime;

            // Ends once mTime passes 5.5; setting isTutorial9 moves step 9 to step 10. mTime is
            // not reset here.
            if (5.7f < mTime + 0.2f)
            {
                mGlobalData.isTutorial9 = true;

                isThreeParticle = false;
                mThreeOverLap.SetActive(false);
            }
            else if (mTime >= 0.2f)
            {

                if (isOverLapSound == false)
                {
                    mThreeOverLap.SetActive(true);
                    mThreeOverLapTutorial.SetActive(false);

                    // The clear score is the old total plus 700, and the total is doubled plus
                    // 700; for example, a total of 4050 gives a clear score of 4750 and a new
                    // total of 8800.
                    mGlobalData.mClearScore = mGlobalData.mTotalScore;
                    mGlobalData.mClearScore += 700;
                    mGlobalData.mTotalScore *= 2;
                    mGlobalData.mTotalScore += 700;

                    mStarEffect01.SetActive(true);
                    mStarEffect.SetActive(true);

                    mShowScoreText.SetActive(true);

                    if (GlobalData.mPlaySoundCheck == true)
                    {
                        AudioSource.PlayClipAtPoint(mThreeOverLapSound, this.transform.position, 1.0f);
                    }

                    isOverLapSound = true;
                }
            }
        }

        // After the start, the point is hidden and the platform's start text fades out by 0.009
        // per frame.
        if(isGameStart == true)
        {
            mPoint.SetActive(false);

            if (Application.platform == RuntimePlatform.Android)
            {
                if (mTextColoreAndroid.a >= 0f)
                {
                    mTextColoreAndroid.a -= 0.009f;
                    sysStartText.renderer.material.color = mTextColoreAndroid;
                }
            }
            else
            {
                if (mTextColorPc.a >= 0f)
                {
                    mTextColorPc.a -= 0.009f;

                    stStartText.renderer.material.color = mTextColorPc;
                }
            }
            

            // The other platform's copy stays at alpha 0, so this holds from the first frame; its
            // only effect is to clear isAlpa2.
            if(mTextColorPc.a <= 0f || mTextColoreAndroid.a <= 0f)
            {
                isAlpa2 = false;
            }
        }
    }

    #endregion

    #region 커스텀 함수
    /// <summary>
    /// 스타트 텍스트가 다 Fade_In 되면 연출씬 자동으로 시작
    /// </summary>
    
    void AutoStart()
    {
        // Starts the tutorial itself, either from a tap on mTutorialCollider or from the idle
        // timer. It slows time to 0.7, plays the opening effect, and chooses the step to resume
        // from saved progress.
        if (isAlpa2 == false)
        {
            isGameStart = true;

        }
        Time.timeScale = 0.7f;
        mThreeOverLap.SetActive(true);

        if (GlobalData.mPlaySoundCheck == true)
        {
            AudioSource.PlayClipAtPoint(mThreeOverLapSound, this.transform.position, 1.0f);
        }


        isParticle = true;
        // Turning this collider off stops the idle timer in Update.
        this.collider.enabled = false;

        mBackGround.position = new Vector3(mBackGround.position.x,
                                            mBackGround.position.y,
                                              89.0f);

        // Picks the first of Tutorial0 to Tutorial7 whose saved string is not "true"; for example,
        // with 0 to 2 saved, the step becomes 3. If all eight are saved, mTutorialCnt keeps its
        // value.
        if(PlayerPrefs.GetString("Tutorial0").Equals("true") == false)
        {
            GlobalData.mTutorialCnt = 0;
            mScoreText.SetActive(true);
        }
        else if(PlayerPrefs.GetString("Tutorial1").Equals("true") == false)
        {
            GlobalData.mTutorialCnt = 1;
        }
        else if(PlayerPrefs.GetString("Tutorial2").Equals("true") == false)
        {
            GlobalData.mTutorialCnt = 2;
        }
        else if(PlayerPrefs.GetString("Tutorial3").Equals("true") == false)
        {
            GlobalData.mTutorialCnt = 3;
        }
        else if(PlayerPrefs.GetString("Tutorial4").Equals("true") == false)
        {
            GlobalData.mTutorialCnt = 4;
        }
        else if(PlayerPrefs.GetString("Tutorial5").Equals("true") == false)
        {
            GlobalData.mTutorialCnt = 5;
        }
        else if(PlayerPrefs.GetString("Tutorial6").Equals("true") == false)
        {
            GlobalData.mTutorialCnt = 6;
        }
        else if(PlayerPrefs.GetString("Tutorial7").Equals("true") == false)
        {
            GlobalData.mTutorialCnt = 7;
        }
        
    }
    /// <summary>
    /// 유저 입력을 처리하는 함수
    /// </summary>
    void InputTouch()
    {
        // On both press and release, casts a ray from the main camera at the mouse position out to
        // 100 units; nothing happens unless it hits a collider.
        if (Input.GetMouseButtonDown(0))
        {
            Ray _Ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit _RayHit;
            if (Physics.Raycast(_Ray, out _RayHit, 100.0f))
            {
                if(_RayHit.collider == mTutorialCollider)
                {
                   // A tap on the start collider runs AutoStart again, whatever its state.
                   AutoStart();
                }
                else if(_RayHit.collider.gameObject == mBtnSkipParent)
                {
                    // Pressing the skip button only swaps in the pressed picture and sets
                    // GlobalData.isSkipButton; the decision is made on release.
                    mGlobalData.isSkipButton = true;

                    mBtnSkipParent.SetActive(false);
                    mBtnSkipOver.SetActive(true);
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {

            Ray _Ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit _RayHit;
            if (Physics.Raycast(_Ray, out _RayHit, 100.0f))
            {
                // On release, the pressed skip button is handled first; after that, the first
                // active popup in the order below takes the release.
                if (mBtnSkipOver.activeSelf == true)
                {
                    if (_RayHit.collider.gameObject == mBtnSkipOver)
                    {
                        // A release over the pressed button during steps 1 and 3 to 7, or during
                        // step 2 while either turn is still not cleared, saves the tutorial as
                        // cleared, sets time back to 1, stops this object's coroutines,
                        // deactivates it and loads MainMenu. In other steps the button stays
                        // pressed.
                        if (GlobalData.mTutorialCnt == 1)
                        {
                            mBtnSkipOver.SetActive(false);

                            PlayerPrefs.SetInt("TutorialClear", 1);

                            Time.timeScale = 1;
                            StopAllCoroutines();
                            this.gameObject.SetActive(false);

                            Application.LoadLevel("MainMenu");
                        }
                        else if (GlobalData.mTutorialCnt == 2)
                        {
                            if (mGlobalData.isRightTutorialClear == false)
                            {
                                mBtnSkipOver.SetActive(false);
                                PlayerPrefs.SetInt("TutorialClear", 1);

                                Time.timeScale = 1;
                                StopAllCoroutines();
                                this.gameObject.SetActive(false);

                                Application.LoadLevel("MainMenu");

                            }
                            else if (mGlobalData.isLeftTutorialClear == false)
                            {
                                mBtnSkipOver.SetActive(false);
                                PlayerPrefs.SetInt("TutorialClear", 1);

                                Time.timeScale = 1;
                                StopAllCoroutines();
                                this.gameObject.SetActive(false);

                                Application.LoadLevel("MainMenu");

                            }
                        }
                        else if (GlobalData.mTutorialCnt == 3)
                        {
                            mBtnSkipOver.SetActive(false);
                            PlayerPrefs.SetInt("TutorialClear", 1);

                            Time.timeScale = 1;
                            StopAllCoroutines();
                            this.gameObject.SetActive(false);

                            Application.LoadLevel("MainMenu");
                        }
                        else if (GlobalData.mTutorialCnt == 4)
                        {
                            mBtnSkipOver.SetActive(false);
                            PlayerPrefs.SetInt("TutorialClear", 1);

                            Time.timeScale = 1;
                            StopAllCoroutines();
                            this.gameObject.SetActive(false);

                            Application.LoadLevel("MainMenu");
                        }
                        else if (GlobalData.mTutorialCnt == 5)
                        {
                            mBtnSkipOver.SetActive(false);
                            PlayerPrefs.SetInt("TutorialClear", 1);

                            Time.timeScale = 1;
                            StopAllCoroutines();
                            this.gameObject.SetActive(false);

                            Application.LoadLevel("MainMenu");
                        }
                        else if (GlobalData.mTutorialCnt == 6)
                        {
                            mBtnSkipOver.SetActive(false);
                            PlayerPrefs.SetInt("TutorialClear", 1);

                            Time.timeScale = 1;
                            StopAllCoroutines();
                            this.gameObject.SetActive(false);

                            Application.LoadLevel("MainMenu");
                        }
                        else if (GlobalData.mTutorialCnt == 7)
                        {
                            mBtnSkipOver.SetActive(false);
                            PlayerPrefs.SetInt("TutorialClear", 1);

                            Time.timeScale = 1;
                            StopAllCoroutines();
                            this.gameObject.SetActive(false);

                            Application.LoadLevel("MainMenu");
                        }

                    }
                    else
                    {
                        // A release anywhere else cancels the press: the normal button comes back
                        // and GlobalData.isSkipButton is cleared.
                        mBtnSkipParent.SetActive(true);
                        mBtnSkipOver.SetActive(false);
                        mGlobalData.isSkipButton = false;
                    }
                }
                else if (mOverLap.activeSelf == true)
                {
                    // Each popup sets the time scale to 0 when it opens; releasing a tap while it
                    // is shown resumes play at 0.7 and plays the touch sound.
                    Time.timeScale = 0.7f;
                    if (GlobalData.mPlaySoundCheck == true)
                    {
                        AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                    }
                }
                else if (mDeadZoneAndroidFirstText.activeSelf == true || mDeadZonePcFirstText.activeSelf == true)
                {
                    Time.timeScale = 0.7f;
                    if (GlobalData.mPlaySoundCheck == true)
                    {
                        AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                    }
                }
                else if (mDeadZoneAndroidSecondText.activeSelf == true || mDeadZonePcSecondText.activeSelf == true)
                {
                    Time.timeScale = 0.7f;
                    if (GlobalData.mPlaySoundCheck == true)
                        AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                }
                else if (mBlockDelMove.activeSelf == true)
                {
                    Time.timeScale = 0.7f;
                    if (GlobalData.mPlaySoundCheck == true)
                    {
                        AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                    }
                }
                else if (mStar.activeSelf == true)
                {
                    Time.timeScale = 0.7f;
                    if (GlobalData.mPlaySoundCheck == true)
                    {
                        AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                    }
                }
                else if(mTwoOverLapDeadQuark.activeSelf == true)
                {
                    // These two popups always resume time, but play the touch sound only on the
                    // first release, through isTextTouch.
                    Time.timeScale = 0.7f;

                    if (isTextTouch == false)
                    {

                        if (GlobalData.mPlaySoundCheck == true)
                        {
                            AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                        }

                        isTextTouch = true;
                    }
                }
                else if(mThreeOverLapTutorial.activeSelf == true)
                {
                    Time.timeScale = 0.7f;

                    if (isTextTouch == false)
                    {

                        if (GlobalData.mPlaySoundCheck == true)
                        {
                            AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                        }

                        isTextTouch = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 튜토리얼 클리어 유무
    /// </summary>
    void TutorialClearCheck()
    {
        // For a cleared session that is not a replay, it starts the main game's music source,
        // hides all warp points and deactivates this object. Otherwise it freezes time for the
        // start screen.
        if (PlayerPrefs.GetInt("TutorialClear") >= 1 && !mGlobalData.isReplayTutorial)
        {
            mMainGameMgr.GetComponent<AudioSource>().enabled = true;

            if (GlobalData.mPlayMusicCheck == true)
            {
                mMainGameMgr.audio.Play();
            }
            
            for(int i = 0; i < mWarpPointHide.Length; i++)
            {
                mWarpPointHide[i].SetActive(false);
            }
            
            this.gameObject.SetActive(false);
        }
        else
        {
            if (GlobalData.mPlayMusicCheck == true)
            {
                AudioSource.PlayClipAtPoint(mTutorialStartSound, this.transform.position, 1.0f);
            }

            // Time scale 0 stops every scaled timer and every WaitForSeconds until AutoStart sets
            // 0.7.
            Time.timeScale = 0;
            mSpeedText.enabled = false;
            mSpeedText.collider.enabled = false;

            mScoreText.SetActive(false);

            // On a first run the pause button is hidden; on a replay it stays.
            if (PlayerPrefs.GetInt("TutorialClear") < 1)
            {
                mPuase.enabled = false;
                mPuase.collider.enabled = false;
            }

        }
    }




    /// <summary>
    /// Called each frame for steps 1 and above. It hides each hint once its move flag is set or a
    /// matching dead zone is active, and runs the one-time overlap and block-move popups, which are
    /// saved to PlayerPrefs so they never show again.
    /// </summary>
    void TutorialPlayingCheck()
    {

        if (GlobalData.mSlideUp)
        {
            if(mSlideUpFinger != null)
            {
                if(mSlideUpFinger.activeInHierarchy == true)
                {
                    mTutorial1.SetActive(false);
                }
            }
        }

        if (GlobalData.mSlideDown)
        {
            if (mSlideDown != null)
            {
                if(mSlideDown.activeInHierarchy == true)
                {
                    mSlideDown.SetActive(false);
                }
            }
        }
        // An active dead zone hides the hint whose move it covers, even if that move was never
        // made.
        if (mDeadZoneUp.activeInHierarchy == true)
        {
            if(mSlideDown != null)
            {
                mSlideDown.SetActive(false);
            }
        }

        if (GlobalData.mSlideLeft)
        {
            if (mSlideLeft != null)
            {
                if(mSlideLeft.activeInHierarchy == true)
                {
                    mSlideLeft.SetActive(false);
                }
            }
        }
        if(mDeadZoneRight.activeInHierarchy == true)
        {
            if(mSlideLeft != null)
            {
                mSlideLeft.SetActive(false);
            }
        }

        if (GlobalData.mSlideRight)
        {
            if (mSlideRight != null)
            {
                if(mSlideRight.activeInHierarchy == true)
                {
                    mSlideRight.SetActive(false);
                }
            }
        }
        if(mDeadZoneLeft.activeInHierarchy == true)
        {
            if(mSlideRight != null)
            {
                mSlideRight.SetActive(false);
            }
        }

        if (GlobalData.mBlockRotLeftCheck)
        {
            if (mTurnLeft != null)
            {
                if(mTurnLeft.activeInHierarchy == true)
                {
                    mTurnLeft.SetActive(false);
                }
            }
        }

        if (GlobalData.mBlockRotRightCheck)
        {
            if (mTurnRight != null)
            {
                if(mTurnRight.activeInHierarchy == true)
                {
                    mTurnRight.SetActive(false);
                }
            }
        }

        if (GlobalData.mBlockPosRight)
        {
            if (mTeleportRight != null)
            {
                if(mTeleportRight.activeInHierarchy == true)
                {
                    mTeleportRight.SetActive(false);
                }
            }
        }

        if (GlobalData.mBlockPosLeft)
        {
            if (mTeleportLeft != null)
            {
                if(mTeleportLeft.activeInHierarchy == true)
                {
                    mTeleportLeft.SetActive(false);
                }
            }
        }
        if(mDeadZoneLeft.activeInHierarchy == true)
        {
            if(mTeleportLeft != null)
            {
                mTeleportLeft.SetActive(false);
            }
        }


        //겹침 설명
        if (PlayerPrefs.GetString("OverLapTutorial").Equals("true") == false)
        {
            // The overlap explanation is considered only while a blue print quark clone exists.
            goPrintQuark = GameObject.Find("PrintQuarkBlue(Clone)");

            if(goPrintQuark != null)
            {
                if (mOverLap != null)
                {
                    // Both "QuarkBlueHit01" and "QuarkBlueHit02" must exist while the clone
                    // exists, because their renderers are read directly.
                    if (GameObject.Find("QuarkBlueHit01").renderer.enabled == true || GameObject.Find("QuarkBlueHit02").renderer.enabled == true)
                    {
                        // The first frame's deltaTime counts before the pause; after that
                        // deltaTime is 0, so the 0.1 second count finishes only after a tap sets
                        // time back to 0.7.
                        mLapDelTime += Time.deltaTime;

                        if (mOverLap.activeSelf == false)
                        {
                            if (mOverLap != null)
                            {
                                mOverLap.SetActive(true);
                                if (GlobalData.mPlaySoundCheck == true)
                                {
                                    AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                                }
                                Time.timeScale = 0.0f;
                            }
                        }

                        // Closing the popup saves "OverLapTutorial", so it is not shown again
                        // until a first-run wipe in Start.
                        if (mLapDelTime >= 0.1f)
                        {
                            mLapDelTime = 0;

                            mOverLap.SetActive(false);

                            PlayerPrefs.SetString("OverLapTutorial", "true");
                        }
                    }
                }
            }
        }

        if (PlayerPrefs.GetString("BlockDelMoveTutorial").Equals("true") == false)
        {
            if (mBlockDelMove != null)
            {
                // Only after step 4 is done, and only while "BlockDelMoveTutorial" is unsaved.
                if (isGravityZone == true)
                {
                    if (mGlobalData.BluePrintBlockMoveCheck == true)
                    {
                        if (mBlockDelMove.activeSelf == false)
                        {
                            if (mBlockDelMove != null)
                            {
                                // Opening this popup sets isBlockMove false and pauses time.
                                mBlockDelMove.SetActive(true);
                                mGlobalData.isBlockMove = false;
                                if (GlobalData.mPlaySoundCheck == true)
                                {
                                    AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                                }

                                Time.timeScale = 0.0f;
                            }
                        }
                    }

                    // Counts only while the popup is visible, so like the overlap popup it
                    // finishes only after the tap resumes time.
                    if (mBlockDelMove.activeInHierarchy == true)
                    {
                        mDelMoveDelTime += Time.deltaTime;
                    }

                    // Unlike the overlap popup, this one restores time scale 0.7 itself when it
                    // closes.
                    if (mDelMoveDelTime >= 0.1f)
                    {
                        Time.timeScale = 0.7f;
                        mDelMoveDelTime = 0;

                        mBlockDelMove.SetActive(false);

                        PlayerPrefs.SetString("BlockDelMoveTutorial", "true");

                        // If step 7's move is already done when the popup closes, this also saves
                        // Tutorial7, sets isStartRutine and isBlockMove, and sets the local skip
                        // flag again.
                        if (mGlobalData.isTutorial7 == true)
                        {
                            isSkipButton = true;

                            PlayerPrefs.SetString("Tutorial7", "true");

                            mGlobalData.isStartRutine = true;
                            mGlobalData.isBlockMove = true;
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs the current step. Either the step sees its done flag and advances (steps 3, 5, 7 and 9
    /// set the next number directly; the others go through NextBlockStep), or it adds scaled
    /// deltaTime to its timer and acts on the highest time band reached. The bands are checked from
    /// the top down, so one band runs per frame unless a separate if is used.
    /// </summary>
    void TutorialStepCheck() 
    {
        if (GlobalData.mTutorialCnt == 1)
        {
            // While isTutorial1 stays true, this runs every frame; the step advances when the
            // spawner makes the next block.
            if (mGlobalData.isTutorial1 == true)
            {
                mWaitTime1 = 0;
                NextBlockStep(true);
            }
            else
            {
                mWaitTime1 += Time.deltaTime;

                // A separate if, so it runs together with the 3.2 band: skip text on a first run,
                // isBlockMove set, and the skip button shown once.
                if (mWaitTime1 > 3.9f)
                {
                    if (PlayerPrefs.GetInt("TutorialClear") < 1)
                    {
                        mSkipText.SetActive(true);
                    }

                    mGlobalData.isBlockMove = true;
                    if (PlayerPrefs.GetInt("TutorialClear") < 1 && isSkipButton == true)
                    {
                        mBtnSkipParent.SetActive(true);
                        isSkipButton = false;
                    }

                }

                // Bands below this: under 2.0 nothing happens, 2.0 to 2.15 sets isBlockMove and
                // the skip flag, and 2.15 to 3.2 clears isBlockMove.
                if (mWaitTime1 > 3.2f)
                {
                    if (mTutorial1 != null)
                    {
                        if (mTutorial1.activeSelf == false)
                        {
                            mTutorial1.SetActive(true);
                        }
                    }

                    if (mSlideUpFinger != null)
                    {
                        if (mSlideUpFinger.activeSelf == true)
                        {
                            mSlideUpFinger.transform.Translate(Vector3.up * mSpeed * Time.deltaTime);
                        }
                    }

                    // The finger starts at y -240 and snaps back once above -140, so each loop
                    // covers 100 units, about 0.67 scaled seconds at speed 150.
                    if (mSlideUpFinger != null)
                    {
                        if (mSlideUpFinger.transform.position.y > -140f)
                        {
                            mSlideUpFinger.transform.position = new Vector3(110.0f, -240.0f, this.transform.position.z);

                        }
                    }
                }
                else if (mWaitTime1 >= 2.15)
                {
                    mGlobalData.isBlockMove = false;
                }
                else if (mWaitTime1 >= 2.0f)
                {
                    mGlobalData.isBlockMove = true;
                    isSkipButton = true;
                }
            }
        }
        else if (GlobalData.mTutorialCnt == 2)
        {
            // Step 2 finishes only when both the right turn and the left turn are cleared. The
            // step number moves on with the next block.
            if (mGlobalData.isRightTutorialClear == true
            && mGlobalData.isLeftTutorialClear == true)
            {
                PlayerPrefs.SetString("Tutorial2", "true");
                mGlobalData.isTutorial2 = true;
                NextBlockStep(true);

            }
            else
            {
                // Right-turn bands: under 1.55 isBlockMove is false, 1.55 shows mTurnRight, 1.75
                // sets isBlockMove, 2.7 starts the blink once, and 4.1 sets isBlockMove and shows
                // the skip button.
                if (mGlobalData.isRightTutorialClear == false)
                {
                    mWaitTimeRight2 += Time.deltaTime;

                    if (mWaitTimeRight2 >= 4.1f)
                    {
                        mGlobalData.isBlockMove = true;
                        if (PlayerPrefs.GetInt("TutorialClear") < 1 && isSkipButton == true)
                        {
                            mBtnSkipParent.SetActive(true);
                            isSkipButton = false;
                        }
                    }
                    else if (mWaitTimeRight2 >= 2.7f)
                    {
                        // Starts only while isStartRutine is true, then clears it. The blink takes
                        // 2 × 0.6 = 1.2 scaled seconds, so starting at 2.7 it ends near 3.9,
                        // before the 4.1 band.
                        if (mGlobalData.isRightTutorialClear == false && mGlobalData.isStartRutine == true)
                        {
                            mGlobalData.isStartRutine = false;
                            StartCoroutine(StartTutorial2EffectRight());
                        }

                    }
                    else if (mWaitTimeRight2 >= 1.75f)
                    {
                        mGlobalData.isBlockMove = true;
                    }
                    else if (mWaitTimeRight2 >= 1.55f)
                    {
                        if (mTurnRight != null)
                        {
                            if (mTurnRight.activeSelf == false)
                            {
                                mTurnRight.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        mGlobalData.isBlockMove = false;
                    }
                }
                else if (mGlobalData.isRightTutorialClear == true)
                {
                    // The left timer counts only while "TurnRightTouch" is saved as "true" and
                    // "TurnLeftTouch" is not; while it stays under 0.15 the last branch keeps
                    // isBlockMove false.
                    if (PlayerPrefs.GetString("TurnRightTouch").Equals("true") == true
                    && PlayerPrefs.GetString("TurnLeftTouch").Equals("true") == false)
                    {
                        mWaitTimeLeft2 += Time.deltaTime;
                    }

                    // Left-turn bands: under 0.15 isBlockMove is false, 0.15 shows mTurnLeft, 0.35
                    // sets isBlockMove, 0.9 starts the blink, and 2.3 sets isBlockMove and shows
                    // the skip button if the skip flag is still true.
                    if (mWaitTimeLeft2 > 2.3f)
                    {
                        mGlobalData.isBlockMove = true;
                        if (PlayerPrefs.GetInt("TutorialClear") < 1 && isSkipButton == true)
                        {
                            mBtnSkipParent.SetActive(true);
                            isSkipButton = false;
                        }
                    }
                    else if (mWaitTimeLeft2 > 0.9f)
                    {
                        // Works the other way from the right half: it starts when isStartRutine is
                        // false and sets it true, so the flag is true again when step 2 ends.
                        if (mGlobalData.isStartRutine == false)
                        {
                            StartCoroutine(StartTutorial2EffectLeft());
                            mGlobalData.isStartRutine = true;
                        }
                    }
                    else if (mWaitTimeLeft2 >= 0.35f)
                    {
                        mGlobalData.isBlockMove = true;
                    }
                    else if (mWaitTimeLeft2 >= 0.15f)
                    {
                        if (mTurnLeft != null)
                        {
                            if (mTurnLeft.activeSelf == false)
                            {
                                mTurnLeft.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        mGlobalData.isBlockMove = false;
                    }
                }
            }
        }
        else if (GlobalData.mTutorialCnt == 3)
        {
            // Step 3 moves on to 4 as soon as its flag is set, without waiting for a new block.
            if (mGlobalData.isTutorial3 == true)
            {
                GlobalData.mTutorialCnt = 4;

                isSkipButton = true;

                PlayerPrefs.SetString("Tutorial3", "true");
                mWaitTime1 = 0;

            }
            else
            {

                // Bands: under 0.95 isBlockMove is false, 0.95 hides warp point 0 and shows
                // mTeleportRight, 1.15 sets isBlockMove, 2.0 starts the blink (3 × 0.6 = 1.8
                // seconds, ending near 3.8), and 4.0 shows the skip button.
                mWaitTime1 += Time.deltaTime;
                if (mWaitTime1 >= 4.0f)
                {
                    // On a replay the skip flag stays true, so isBlockMove is set again every
                    // frame; on a first run this happens once.
                    if (isSkipButton == true)
                    {
                        mGlobalData.isBlockMove = true;
                        if (PlayerPrefs.GetInt("TutorialClear") < 1)
                        {
                            mBtnSkipParent.SetActive(true);
                            isSkipButton = false;
                        }

                    }
                }
                else if (mWaitTime1 >= 2.0f)
                {
                    if (mGlobalData.isStartRutine == true)
                    {
                        StartCoroutine(StartTutorial3Effect());
                        mGlobalData.isStartRutine = false;
                    }
                }
                else if (mWaitTime1 >= 1.15f)
                {
                    mGlobalData.isBlockMove = true;
                }
                else if (mWaitTime1 >= 0.95f)
                {
                    if (mTeleportRight != null)
                    {
                        if (mTeleportRight.activeSelf == false)
                        {
                            mWarpPointHide[0].SetActive(false);

                            mTeleportRight.SetActive(true);
                        }
                    }
                }
                else
                {
                    mGlobalData.isBlockMove = false;
                }
            }

        }
        else if (GlobalData.mTutorialCnt == 4)
        {
            if (mGlobalData.isTutorial4 == true)
            {
                PlayerPrefs.SetString("Tutorial4", "true");
                mWaitTime1 = 0;
                // Turns on the block-move popup check in TutorialPlayingCheck for the steps that
                // follow.
                isGravityZone = true;
                NextBlockStep(true);
            }
            else
            {

                // Bands: up to 0.15 isBlockMove is false, above that mSlideLeft is shown, 0.35
                // sets isBlockMove, and from 1.7 the skip button appears and the left finger
                // loops.
                mWaitTime1 += Time.deltaTime;
                if (mWaitTime1 >= 1.7f)
                {
                    if (isSkipButton == true)
                    {
                        mGlobalData.isBlockMove = true;
                        if (PlayerPrefs.GetInt("TutorialClear") < 1)
                        {
                            mBtnSkipParent.SetActive(true);
                            isSkipButton = false;
                        }
                    }

                    if (mSlideLeftFinger != null)
                    {
                        if (mSlideLeftFinger.activeSelf == true)
                        {
                            mSlideLeftFinger.transform.Translate(Vector3.left * mSpeed * Time.deltaTime);
                        }
                    }

                    if (mSlideLeftFinger != null)
                    {
                        // The finger starts at x 240 and snaps back below 140, which is 100 units
                        // per loop.
                        if (mSlideLeftFinger.transform.position.x < 140)
                        {
                            mSlideLeftFinger.transform.position = new Vector3(240, 75, this.transform.position.z);

                        }
                    }
                }
                else if (mWaitTime1 >= 0.35f)
                {
                    mGlobalData.isBlockMove = true;
                }
                else if (mWaitTime1 > 0.15f)
                {
                    if (mSlideLeft != null)
                    {
                        if (mSlideLeft.activeSelf == false)
                        {
                            mSlideLeft.SetActive(true);
                        }
                    }
                }
                else
                {
                    mGlobalData.isBlockMove = false;
                }
            }
        }
        else if (GlobalData.mTutorialCnt == 5)
        {
            // Like step 3, step 5 sets step 6 directly as soon as its flag is set.
            if (mGlobalData.isTutorial5 == true)
            {
                GlobalData.mTutorialCnt = 6;

                isSkipButton = true;

                PlayerPrefs.SetString("Tutorial5", "true");

                mWaitTime1 = 0;

            }
            else
            {

                mWaitTime1 += Time.deltaTime;
                // A separate if, so at 4.0 and later it runs together with the 2.0 band below.
                if (mWaitTime1 >= 4.0f)
                {
                    if (isSkipButton == true)
                    {
                        mGlobalData.isBlockMove = true;
                        if (PlayerPrefs.GetInt("TutorialClear") < 1)
                        {
                            mBtnSkipParent.SetActive(true);
                            isSkipButton = false;
                        }
                    }
                }


                // Bands: under 0.95 isBlockMove is false, 0.95 hides warp point 1 and shows
                // mTeleportLeft, 1.15 sets isBlockMove, and 2.0 starts the left blink once if
                // isStartRutine is true.
                if (mWaitTime1 >= 2.0f)
                {
                    if (mGlobalData.isStartRutine == true)
                    {
                        StartCoroutine(StartTutorial5Effect());
                        mGlobalData.isStartRutine = false;
                    }

                }
                else if (mWaitTime1 >= 1.15f)
                {
                    mGlobalData.isBlockMove = true;
                }
                else if (mWaitTime1 >= 0.95f)
                {
                    if (mTeleportLeft != null)
                    {
                        if (mTeleportLeft.activeSelf == false)
                        {

                            mWarpPointHide[1].SetActive(false);
                            mTeleportLeft.SetActive(true);
                        }
                    }
                }
                else
                {
                    mGlobalData.isBlockMove = false;
                }
            }

        }
        else if (GlobalData.mTutorialCnt == 6)
        {
            if (mGlobalData.isTutorial6 == true)
            {
                PlayerPrefs.SetString("Tutorial6", "true");
                NextBlockStep(true);

                mWaitTime1 = 0;

            }
            else
            {

                mWaitTime1 += Time.deltaTime;
                // Bands: under 0.15 isBlockMove is false, 0.15 shows mSlideRight, 0.35 sets
                // isBlockMove, and from 1.7 the skip button appears and the right finger loops.
                if (mWaitTime1 >= 1.7f)
                {
                    if (isSkipButton == true)
                    {
                        mGlobalData.isBlockMove = true;
                        if (PlayerPrefs.GetInt("TutorialClear") < 1)
                        {
                            mBtnSkipParent.SetActive(true);
                            isSkipButton = false;
                        }
                    }

                    if (mSlideRightFinger != null)
                    {
                        if (mSlideRightFinger.activeSelf == true)
                        {
                            mSlideRightFinger.transform.Translate(Vector3.right * mSpeed * Time.deltaTime);
                        }
                    }

                    // mSlideRightFinger is read here with no null check, so it must be assigned.
                    // It snaps from x -190 back once past -125, which is 65 units, about 0.43
                    // seconds per loop.
                    if (mSlideRightFinger.transform.position.x > -125)
                    {
                        mSlideRightFinger.transform.position = new Vector3(-190, 75, this.transform.position.z);

                    }
                }
                else if (mWaitTime1 >= 0.35f)
                {
                    mGlobalData.isBlockMove = true;
                }
                else if (mWaitTime1 >= 0.15f)
                {
                    if (mSlideRight != null)
                    {
                        if (mSlideRight.activeSelf == false)
                        {
                            mSlideRight.SetActive(true);
                        }
                    }
                }
                else
                {
                    mGlobalData.isBlockMove = false;
                }
            }
        }
        else if (GlobalData.mTutorialCnt == 7)
        {
            // While the dead-zone flag is set, the step's main timeline waits. Bands: under 0.15
            // sets isBlockMove, 0.15 clears it, 0.8 shows the first text and zone with a pause,
            // 0.9 swaps to the second text with a pause, 1.0 hides texts and zones, and 1.1 ends
            // the sequence.
            if (mGlobalData.isDeadZoneTutorial == true)
            {
                mWaitDeadZoneTime += Time.deltaTime;

                if (mWaitDeadZoneTime >= 1.1f)
                {
                    mGlobalData.isDeadZoneTutorial = false;
                    mDeadZoneTextParent.SetActive(false);

                }
                else if (mWaitDeadZoneTime >= 1.0f)
                {
                    mDeadZoneAndroidSecondText.SetActive(false);

                    mDeadZonePcSecondText.SetActive(false);

                    mDeadZonePc.SetActive(false);
                    mDeadZoneAndroid.SetActive(false);

                }
                else if (mWaitDeadZoneTime >= 0.9f)
                {
                    mDeadZoneAndroidFirstText.SetActive(false);

                    mDeadZonePcFirstText.SetActive(false);




                    if (Application.platform == RuntimePlatform.Android)
                    {
                        if (mDeadZoneAndroidSecondText != null)
                        {
                            if (mDeadZoneAndroidSecondText.activeSelf == false)
                            {

                                mDeadZoneAndroidSecondText.SetActive(true);
                                if (GlobalData.mPlaySoundCheck == true)
                                {
                                    AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                                }
                                // Each pause stops mWaitDeadZoneTime too, so every band after a
                                // popup waits for the tap that resumes time.
                                Time.timeScale = 0.0f;
                            }
                        }
                    }
                    else
                    {
                        if (mDeadZonePcSecondText != null)
                        {
                            if (mDeadZonePcSecondText.activeSelf == false)
                            {

                                mDeadZonePcSecondText.SetActive(true);
                                if (GlobalData.mPlaySoundCheck == true)
                                {
                                    AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                                }
                                Time.timeScale = 0.0f;
                            }
                        }
                    }
                }
                else if (mWaitDeadZoneTime >= 0.8f)
                {

                    if (Application.platform == RuntimePlatform.Android)
                    {
                        if (mDeadZoneAndroidFirstText != null)
                        {
                            if (mDeadZoneAndroidFirstText.activeSelf == false)
                            {

                                mDeadZoneAndroidFirstText.SetActive(true);
                                if (GlobalData.mPlaySoundCheck == true)
                                {
                                    AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                                }
                                Time.timeScale = 0.0f;
                            }
                        }

                        if (mDeadZoneAndroid != null)
                        {
                            if (mDeadZoneAndroid.activeSelf == false)
                            {
                                mDeadZoneAndroid.SetActive(true);
                            }

                        }


                    }
                    else
                    {
                        if (mDeadZonePcFirstText != null)
                        {
                            if (mDeadZonePcFirstText.activeSelf == false)
                            {

                                mDeadZonePcFirstText.SetActive(true);
                                if (GlobalData.mPlaySoundCheck == true)
                                {
                                    AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                                }
                                Time.timeScale = 0.0f;
                            }
                        }

                        if (mDeadZonePc != null)
                        {
                            if (mDeadZonePc.activeSelf == false)
                            {
                                mDeadZonePc.SetActive(true);
                            }

                        }
                    }


                }
                else if (mWaitDeadZoneTime >= 0.15)
                {
                    mGlobalData.isBlockMove = false;
                }
                else
                {
                    mGlobalData.isBlockMove = true;
                }


            }
            else
            {
                if (mGlobalData.isTutorial7 == true)
                {
                    // Saving here and moving to step 8 reset the wait, but the addition below
                    // still runs this frame, so step 8 starts with one frame's deltaTime already
                    // counted.
                    PlayerPrefs.SetString("Tutorial7", "true");

                    GlobalData.mTutorialCnt = 8;

                    mWaitTime1 = 0;

                }

                mWaitTime1 += Time.deltaTime;
                // Bands: up to 0.15 sets isBlockMove, above that mSlideDown is shown and warp
                // point 2 hidden, 1.2 starts the arrow blink, and 3.2 shows the skip button, loops
                // the down finger, hides three arrows and swaps the labels.
                if (mWaitTime1 >= 3.2f)
                {
                    if (isSkipButton == true)
                    {
                        mGlobalData.isBlockMove = true;
                        if (PlayerPrefs.GetInt("TutorialClear") < 1)
                        {
                            mBtnSkipParent.SetActive(true);
                            isSkipButton = false;
                        }

                    }

                    if (mSlideDownFinger != null)
                    {
                        if (mSlideDownFinger.activeSelf == false)
                        {

                            mSlideDownFinger.SetActive(true);
                        }
                    }

                    if (mSlideDownFinger != null)
                    {
                        if (mSlideDownFinger.activeSelf == true)
                        {
                            mSlideDownFinger.transform.Translate(Vector3.down * mSpeed * Time.deltaTime);
                        }
                    }


                    if (mSlideDownFinger != null)
                    {
                        // The finger starts at y -390 and snaps back below -460, which is 70
                        // units, about 0.47 seconds per loop.
                        if (mSlideDownFinger.transform.position.y < -460)
                        {
                            mSlideDownFinger.transform.position = new Vector3(-100.0f, -390.0f, this.transform.position.z);

                        }
                    }

                    if (mArrowLeft != null)
                    {
                        if (mArrowLeft.renderer.enabled == true)
                        {
                            mArrowLeft.renderer.enabled = false;
                        }
                    }

                    if (mArrowRight != null)
                    {
                        if (mArrowRight.renderer.enabled == true)
                        {
                            mArrowRight.renderer.enabled = false;
                        }
                    }

                    if (mArrowUp != null)
                    {
                        if (mArrowUp.renderer.enabled == true)
                        {
                            mArrowUp.renderer.enabled = false;
                        }
                    }


                    if (Application.platform == RuntimePlatform.Android)
                    {
                        if (mLabelAndroidFirst != null)
                        {
                            if (mLabelAndroidFirst.activeSelf == true)
                            {
                                mLabelAndroidFirst.SetActive(false);
                            }
                        }

                        if (mLabelAndroidSecond != null)
                        {
                            if (mLabelAndroidSecond.activeSelf == false)
                            {
                                mLabelAndroidSecond.SetActive(true);
                            }
                        }

                    }
                    else
                    {
                        if (mLabelPcFirst != null)
                        {
                            if (mLabelPcFirst.activeSelf == true)
                            {
                                mLabelPcFirst.SetActive(false);
                            }
                        }

                        if (mLabelPcSecond != null)
                        {
                            if (mLabelPcSecond.activeSelf == false)
                            {
                                mLabelPcSecond.SetActive(true);
                            }
                        }
                    }
                }
                else if (mWaitTime1 >= 1.2f)
                {

                    if (mGlobalData.isStartRutine == true)
                    {

                        // The arrow blink lasts 3 × 0.6 = 1.8 scaled seconds, so starting at 1.2
                        // it ends near 3.0, before the 3.2 band hides the arrows; it does not turn
                        // them back on afterwards.
                        StartCoroutine(StartTutorial7Effect());
                        mGlobalData.isStartRutine = false;
                    }
                }
                else if (mWaitTime1 > 0.15f)
                {
                    if (mSlideDown != null)
                    {
                        if (mSlideDown.activeSelf == false)
                        {
                            mSlideDown.SetActive(true);
                            mWarpPointHide[2].SetActive(false);

                        }
                    }
                }
                else
                {
                    mGlobalData.isBlockMove = true;

                }
            }
        }
        else if (GlobalData.mTutorialCnt == 8)
        {
            // Setting isStartRutine lets step 9 start its blink, and clearing isOverLapSound lets
            // the three-overlap score apply once.
            if (mGlobalData.isTutorial8 == true)
            {
                GlobalData.mTutorialCnt = 9;

                mWaitTime1 = 0;

                mGlobalData.isStartRutine = true;
                isOverLapSound = false;
            }
            else
            {
                // Bands: 7.8 sets isQuarkDelete (Update then destroys print blocks) and
                // isStartRutine, 8.3 shows the star with a pause, above 8.4 hides it, 9.8 shows
                // the two-overlap popup with a pause, and 9.9 starts the blink that leads to
                // isTwoParticle and then isTutorial8.
                mWaitTime1 += Time.deltaTime;

                if (mWaitTime1 >= 9.9f)
                {
                    if (mGlobalData.isStartRutine == true)
                    {
                        StartCoroutine(StartTutorial8Effect());
                        mGlobalData.isStartRutine = false;
                    }
                }
                else if (mWaitTime1 >= 9.8f)
                {
                    if (mTutorialSpeed != null)
                    {
                        if (mTutorialSpeed.activeSelf == false)
                        {
                            mTutorialSpeed.SetActive(true);
                        }
                    }
                    if (mTwoOverLapTutorial != null)
                    {
                        if (mTwoOverLapTutorial.activeSelf == false)
                        {
                            mTwoOverLapTutorial.SetActive(true);
                        }
                    }

                    if (mTwoOverLapDeadQuark != null)
                    {
                        if (mTwoOverLapDeadQuark.activeSelf == false)
                        {
                            mTwoOverLapDeadQuark.SetActive(true);

                            if (GlobalData.mPlaySoundCheck == true)
                            {
                                AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                            }

                            Time.timeScale = 0.0f;
                        }
                    }
                }
                else if (mWaitTime1 > 8.4f)
                {
                    mStar.SetActive(false);
                }
                else if (mWaitTime1 >= 8.3f)
                {
                    if (mStar != null)
                    {
                        if (mStar.activeSelf == false)
                        {
                            mStar.SetActive(true);
                            if (GlobalData.mPlaySoundCheck == true)
                            {
                                AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                            }
                            Time.timeScale = 0.0f;

                        }

                    }
                }
                else if (mWaitTime1 >= 7.8f)
                {
                    mGlobalData.isQuarkDelete = true;
                    mGlobalData.isStartRutine = true;


                }


            }
        }
        else if (GlobalData.mTutorialCnt == 9)
        {
            if (mGlobalData.isTutorial9 == true)
            {
                GlobalData.mTutorialCnt = 10;

                mWaitTime1 = 0;
            }

            // Still counts on the frame that moves to step 10, so step 10 starts with one frame's
            // time already counted.
            mWaitTime1 += Time.deltaTime;

            if (mWaitTime1 > 1.1f)
            {
                if (mGlobalData.isStartRutine == true)
                {

                    // After 1.1 seconds this blink runs once; when it ends, isThreeParticle is
                    // set, Update applies the score, and isTutorial9 moves the tutorial to step
                    // 10.
                    StartCoroutine(StartTutorial9Effect());
                    mGlobalData.isStartRutine = false;
                }
            }
            else if (mWaitTime1 >= 1.0f)
            {
                if (mThreeOverLapTutorial != null)
                {
                    if (mThreeOverLapTutorial.activeSelf == false)
                    {
                        // isTextTouch is set back to false only when the sound is enabled, so with
                        // sound off the release after this popup still resumes time but the flag
                        // keeps its old value.
                        mThreeOverLapTutorial.SetActive(true);

                        if (GlobalData.mPlaySoundCheck == true)
                        {
                            AudioSource.PlayClipAtPoint(mTouchSound, this.transform.position, 1.0f);
                            isTextTouch = false;
                        }

                        Time.timeScale = 0.0f;
                    }
                }
            }
        }
        else if (GlobalData.mTutorialCnt == 10)
        {
            // One scaled second into step 10 the tutorial is marked complete, and TutorialClear
            // then takes over.
            mWaitTime1 += Time.deltaTime;
            if (mWaitTime1 >= 1.0f)
            {
                mGlobalData.isTutorialComplet = true;

            }
        }

        // A new TutorialClear coroutine is started every frame; it does nothing until
        // isTutorialComplet is set.
        StartCoroutine(TutorialClear());
    }
    /// <summary>
    /// Steps 0, 1, 2, 4 and 6 end with the block that played them: once the step's move is done,
    /// the next block the spawner makes starts the next step.
    /// </summary>
    void NextBlockStep(bool isStepDone)
    {
        // A false call returns without touching the recorded count, so a condition that turns
        // false for a moment keeps its record.
        if (isStepDone == false)
        {
            return;
        }

        // For example, a step done when the count is 5 records 5, waits while the count stays 5,
        // and moves on when the count reads 6.
        if (mDoneBlockRnd < 0)
        {
            mDoneBlockRnd = GlobalData.mAutoMakeQuarkRnd;
        }
        else if (mDoneBlockRnd != GlobalData.mAutoMakeQuarkRnd)
        {
            mDoneBlockRnd = -1;
            // Advancing resets the step timer and sets the skip flag again for the new step.
            GlobalData.mTutorialCnt++;
            mWaitTime1 = 0;
            isSkipButton = true;
        }
    }

    //삼창 애니메이션 실행
    IEnumerator StartTutorial9Effect()
    {
        // Plays the delete sound, then hides and shows the nine renderers three times at 0.2
        // seconds each, 1.2 scaled seconds in all, and sets isThreeParticle so Update runs the
        // step 9 score sequence.
        if (GlobalData.mPlaySoundCheck == true)
        {
            AudioSource.PlayClipAtPoint(mDeleteQuarkSound, this.transform.position, 1.0f);
        }

        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.2f);

            mThreeQuark1.enabled = false;
            mThreeQuark2.enabled = false;
            mThreeQuark3.enabled = false;
            mThreeQuark4.enabled = false;
            mThreeQuark5.enabled = false;
            mThreeQuark6.enabled = false;
            mThreeQuark7.enabled = false;
            mThreeQuark8.enabled = false;
            mThreeQuark9.enabled = false;

            yield return new WaitForSeconds(0.2f);

            mThreeQuark1.enabled = true;
            mThreeQuark2.enabled = true;
            mThreeQuark3.enabled = true;
            mThreeQuark4.enabled = true;
            mThreeQuark5.enabled = true;
            mThreeQuark6.enabled = true;
            mThreeQuark7.enabled = true;
            mThreeQuark8.enabled = true;
            mThreeQuark9.enabled = true;

        }

        isThreeParticle = true;

        StopCoroutine("StartTutorial9Effect");
    }

    //이창 애니메이션 실행
    IEnumerator StartTutorial8Effect()
    {
        // Same pattern as the step 9 blink on the two-quark renderers; when it ends it sets
        // isTwoParticle for the step 8 score sequence.
        if (GlobalData.mPlaySoundCheck == true)
        {
            AudioSource.PlayClipAtPoint(mDeleteQuarkSound, this.transform.position, 1.0f);
        }

        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.2f);

            mTwoQuark1.enabled = false;
            mTwoQuark2.enabled = false;
            mTwoQuark3.enabled = false;
            mTwoQuark4.enabled = false;
            mTwoQuark5.enabled = false;
            mTwoQuark6.enabled = false;
            mTwoQuark7.enabled = false;
            mTwoQuark8.enabled = false;
            mTwoQuark9.enabled = false;

            yield return new WaitForSeconds(0.2f);

            mTwoQuark1.enabled = true;
            mTwoQuark2.enabled = true;
            mTwoQuark3.enabled = true;
            mTwoQuark4.enabled = true;
            mTwoQuark5.enabled = true;
            mTwoQuark6.enabled = true;
            mTwoQuark7.enabled = true;
            mTwoQuark8.enabled = true;
            mTwoQuark9.enabled = true;
        }

        isTwoParticle = true;

        StopCoroutine("StartTutorial8Effect");
    }

    //방향 화살표 그림 애니메이션 실행
    IEnumerator StartTutorial7Effect()
    {
        // Blinks all four arrows three times at 0.3 seconds each, 1.8 scaled seconds in all, and
        // leaves them shown.
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.3f);

            mArrowUp.enabled = false;
            mArrowRight.enabled = false;
            mArrowLeft.enabled = false;
            mArrowDown.enabled = false;

            yield return new WaitForSeconds(0.3f);

            mArrowUp.enabled = true;
            mArrowRight.enabled = true;
            mArrowLeft.enabled = true;
            mArrowDown.enabled = true;
        }

        StopCoroutine("StartTutorial7Effect");
    }

    //왼쪽 방향 그림 애니메이션 실행
    IEnumerator StartTutorial5Effect()
    {
        // Blinks the left point and finger three times, 1.8 scaled seconds in all, and leaves them
        // shown.
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.3f);

            mLeftPoint.enabled = false;
            mLeftFinger.enabled = false;

            yield return new WaitForSeconds(0.3f);

            mLeftPoint.enabled = true;
            mLeftFinger.enabled = true;
        }

        StopCoroutine("StartTutorial5Effect");
    }

    //오른 방향 그림 애니메이션 실행
    IEnumerator StartTutorial3Effect()
    {
        // Blinks the right point and finger three times, 1.8 scaled seconds in all, and leaves
        // them shown.
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(0.3f);

            mRightPoint.enabled = false;
            mRightFinger.enabled = false;

            yield return new WaitForSeconds(0.3f);

            mRightPoint.enabled = true;
            mRightFinger.enabled = true;
        }

        StopCoroutine("StartTutorial3Effect");
    }

    //오른쪽 회전 튜토리얼 깜빡임 효과
    IEnumerator StartTutorial2EffectRight()
    {
        // Blinks the right-turn background twice, 1.2 scaled seconds in all, and leaves it shown.
        for (int i = 0; i < 2; i++)
        {
            yield return new WaitForSeconds(0.3f);

            mTurnRightBackGround.enabled = false;

            yield return new WaitForSeconds(0.3f);

            mTurnRightBackGround.enabled = true;
        }

        StopCoroutine("StartTutorial2Effect");
    }

    //왼쪽 회전 튜토리얼 깜빡임 효과
    IEnumerator StartTutorial2EffectLeft()
    {
        // Blinks the left-turn background twice, 1.2 scaled seconds in all, and leaves it shown.
        for (int i = 0; i < 2; i++)
        {
            yield return new WaitForSeconds(0.3f);

            mTurnLeftBackGround.enabled = false;

            yield return new WaitForSeconds(0.3f);

            mTurnLeftBackGround.enabled = true;
        }

        StopCoroutine("StartTutorial2EffectLeft");
    }

    /// <summary>
    /// 튜토리얼 클리어 후 씬 변경
    /// </summary>
    
    IEnumerator TutorialClear()
    {
        // Only the part before the first yield runs inside StartCoroutine, so with one coroutine
        // started per frame, mClearTime grows by exactly one deltaTime each frame.
        if (mGlobalData.isTutorialComplet == true)
        {
            mClearTime += Time.deltaTime;

            // From 2.0 seconds on, every frame saves the tutorial as cleared and loads MainMenu; a
            // replay also has its replay flag cleared.
            if (mClearTime >= 2.0f)
            {
                PlayerPrefs.SetInt("TutorialClear", 1);
                if (mGlobalData.isReplayTutorial)
                {
                    Application.LoadLevel("MainMenu");
                    mGlobalData.isReplayTutorial = false;
                }
                else
                {
                    Application.LoadLevel("MainMenu");
                }
                
            }

            if (GlobalData.mPlaySoundCheck == true)
            {
                if (ClearSndCheck == false)
                {
                    ClearSndCheck = true;
                    AudioSource.PlayClipAtPoint(mClearSnd, this.transform.position);
                }
            }

            // Restores what the tutorial hid: the background renderer is turned off, the speed
            // text and its collider come back, and the clear text is shown.
            mBackGround.renderer.enabled = false;
            mSpeedText.enabled = true;
            mSpeedText.collider.enabled = true;

            mClearText.SetActive(true);

            // Each coroutine that got this far waits 3 scaled seconds, then sets the time scale to
            // 1 and deactivates this object.
            yield return new WaitForSeconds(3.0f);

            Time.timeScale = 1;
            StopCoroutine("TutorialClear");
            this.gameObject.SetActive(false);
        }
    }

    #endregion
}
