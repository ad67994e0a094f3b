/*
 * Drives one piece of the blueprint each frame. It shows the sprite layer that matches its quark
 * count, slides the piece through the direction cycle kept in GlobalData, and blinks it once
 * PrintBlock holds nine or more children while movement is off. The direction flags, move timer
 * and two-move flag are shared by every piece, so whichever piece first reaches the step wait time
 * ends the phase for all of them. Start has to find the tagged print blocks and BluePrintPos04,
 * because the move and blink steps read them every frame.
 */
using UnityEngine;

public class BluePrintQuark : MonoBehaviour {
	
	// 단일 변수
	private GlobalData mGlobalData;
	/// <summary>
	/// Quark count on this piece, read by every step. PrintQuarkHitCheck keeps it within 0 to 2 and
	/// uses it to pick the layer that is shown.
	/// </summary>
	private int mPrintQuarkCnt;
	private bool mBluePrintBlockDeleteCheck;
	/// <summary>
	/// Seconds since the blink sequence started. It is reset to 0 whenever the blueprint is moving.
	/// </summary>
	private float mDelEffectTime;

	// 이펙트 변수
	public Transform mQuarkBlueHit00;
	/// <summary>
	/// The 01 and 02 overlays stand for counts 1 and 2 of the matching colour, and the piece's own
	/// renderer stands for count 0.
	/// </summary>
	public Transform mQuarkBlueHit01;
	public Transform mQuarkBlueHit02;	
	public Transform mQuarkRedHit00;
	public Transform mQuarkRedHit01;
	public Transform mQuarkRedHit02;
	/// <summary>
	/// Shown while the piece has a parent other than the object named BluePrintBlock.
	/// </summary>
	public Transform mQuarkDead00;

	// 오브젝트 찾기 변수
	private GameObject mPrintBlock;
	/// <summary>
	/// The child counts of these four parents set the step wait time, and PrintBlock's own count
	/// also starts the blink.
	/// </summary>
	private GameObject mPrintBlock00;
	private GameObject mPrintBlock01;
	private GameObject mPrintBlock02;
	private GameObject mBluePrintPos04;

	// A piece made at run time (the first blueprint piece, a landed quark) joins the blueprint.
	void Awake () {
		if(transform.parent == null)
			transform.parent = GameObject.Find("BluePrintBlock").transform;
	}

	// Use this for initialization
	void Start () {
		//오브젝트 찾기
		mGlobalData = GlobalData.GetInstance();
		mDelEffectTime = 0;
		// These lookups run only once, here, and the move and blink steps dereference the results
		// every frame without checking them, so objects with these tags have to exist by the time
		// Start runs.
		mPrintBlock = GameObject.FindWithTag("PrintBlock");
		mPrintBlock00 = GameObject.FindWithTag("PrintBlock00");
		mPrintBlock01 = GameObject.FindWithTag("PrintBlock01");
		mPrintBlock02 = GameObject.FindWithTag("PrintBlock02");
		mBluePrintPos04 = GameObject.FindWithTag("BluePrintPos04");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Order matters: the hit check picks the layer first, then the move step runs, and the
		// blink step toggles the renderers last.
		PrintQuarkHitCheck();
		BluePrintBlockMove();
		DelQuarkEffect();
	}

	//퀄크 상태에 따른 텍스처 변경
	private void PrintQuarkHitCheck()
	{
		//프린트 블럭일때
		if(gameObject.CompareTag("PrintBlue"))
		{
			// Each branch writes only when its target layer is hidden, so the renderers are
			// changed once per count change. After a branch runs, exactly one of the base, Hit01
			// and Hit02 is on.
			if(mPrintQuarkCnt == 0 && !renderer.enabled)
			{
				renderer.enabled = true;
				mQuarkBlueHit01.renderer.enabled = false;
				mQuarkBlueHit02.renderer.enabled = false;
			}
			else if(mPrintQuarkCnt == 1 && !mQuarkBlueHit01.renderer.enabled)
			{
				renderer.enabled = false;
				mQuarkBlueHit01.renderer.enabled = true;
				mQuarkBlueHit02.renderer.enabled = false;
			}
			else if(mPrintQuarkCnt == 2 && !mQuarkBlueHit02.renderer.enabled)
			{
				renderer.enabled = false;
				mQuarkBlueHit01.renderer.enabled = false;
				mQuarkBlueHit02.renderer.enabled = true;
			}
		}
		else if(gameObject.CompareTag("PrintRed"))
		{
			if(mPrintQuarkCnt == 0 && !renderer.enabled)
			{
				renderer.enabled = true;
				mQuarkRedHit01.renderer.enabled = false;
				mQuarkRedHit02.renderer.enabled = false;
			}
			else if(mPrintQuarkCnt == 1 && !mQuarkRedHit01.renderer.enabled)
			{
				renderer.enabled = false;
				mQuarkRedHit01.renderer.enabled = true;
				mQuarkRedHit02.renderer.enabled = false;
			}
			else if(mPrintQuarkCnt == 2 && !mQuarkRedHit02.renderer.enabled)
			{
				renderer.enabled = false;
				mQuarkRedHit01.renderer.enabled = false;
				mQuarkRedHit02.renderer.enabled = true;
			}
		}
		else if(gameObject.CompareTag("PrintBlack")) // 블루 프린트 블럭에 블랙 쿼크가 들어갈 시
    	{
      		// A black quark in a blueprint slot removes the piece. The rest of this frame still
      		// runs, because Destroy takes effect after the current update.
      		Destroy(gameObject);
    	}
		// Clamping runs after the layer switch. A count set to 3 matches no branch this frame, is
		// clamped to 2, and shows Hit02 on the next frame.
		if(mPrintQuarkCnt > 2)
        {
            mPrintQuarkCnt = 2;
        }
        else if(mPrintQuarkCnt < 0)
        {
            mPrintQuarkCnt = 0;
        }
		//부모 체크
		if(transform.parent != null)
		{
			// With no parent, the dead overlay keeps whatever state it had.
			if(transform.parent.name.Equals("BluePrintBlock") &&
					mQuarkDead00.renderer.enabled)
			{
				mQuarkDead00.renderer.enabled = false;
			}
			else if(!transform.parent.name.Equals("BluePrintBlock") &&				
					!mQuarkDead00.renderer.enabled)
			{
				mQuarkDead00.renderer.enabled = true;
			}
		}
	}
	/// <summary>
	/// Moves this piece during the current shared phase and hands over to the next phase once the
	/// step wait time has passed.
	/// </summary>
	private void BluePrintBlockMove()
	{
		if(mGlobalData.BluePrintBlockMoveCheck == true)
		{
			// The wait per phase comes from the total children of the four print blocks: total/8
			// when total/2 is 3 or less, otherwise total/2. With 6 children that gives 0.75 s, and
			// with 10 children it gives 5 s. The if/else below always replaces this first value.
			float mStepWaitTime = (mPrintBlock.transform.childCount + mPrintBlock00.transform.childCount 
						+ mPrintBlock01.transform.childCount + mPrintBlock02.transform.childCount) / 2f;

			if(((mPrintBlock.transform.childCount + mPrintBlock00.transform.childCount + mPrintBlock01.transform.childCount 
						+ mPrintBlock02.transform.childCount) / 2f) <= 3)
			{
				mStepWaitTime = ((mPrintBlock.transform.childCount + mPrintBlock00.transform.childCount + mPrintBlock01.transform.childCount 
						+ mPrintBlock02.transform.childCount) / 8f);
			}
			else
			{
				mStepWaitTime = ((mPrintBlock.transform.childCount + mPrintBlock00.transform.childCount + mPrintBlock01.transform.childCount 
						+ mPrintBlock02.transform.childCount) / 2f);
			}

			// 역 퀄크 안에 있는 블루 프린트 블럭이 멈추지 않는 경우가 존재 -> 강제로 멈추도록
			if(mStepWaitTime <= 1.7f && mPrintBlock02.transform.childCount <= 0 &&
			   transform.position == mBluePrintPos04.transform.position)
			{
				// With these formulas, a wait of 1.7 or less occurs only for six or fewer
				// children. If PrintBlock02 is also empty and this piece sits on BluePrintPos04,
				// all four flags are cleared, which ends the cycle. Unity's Vector3 == compares
				// within a tiny tolerance.
				mGlobalData.MoveUp = false;
				mGlobalData.MoveDown = false;
				mGlobalData.MoveLeft = false;
				mGlobalData.MoveRight = false;
			}
			if(GlobalData.mPrintQuarkTwoMoveCheck)
			{
				// Once the extra move has been granted, each later phase lasts half as long.
				mStepWaitTime /= 2;
			}

			RaycastHit hit;
			
			// Vector3 is a struct, so mPos is a copy that has to be written back to
			// transform.position.
			Vector3 mPos = transform.position;
            
            // The timer is static and each piece adds its own frame time to it, so with several
            // pieces active it advances once per piece per frame.
            GlobalData.mQuarkMoveWaitTime += Time.deltaTime;
			
			// Phases run Up, Right, Down, Left and then Up again. Because of the else-if chain,
			// only one flag is acted on per frame.
			if(mGlobalData.MoveUp == true)
			{
				// Up moves only pieces below y 180 that are within 61 of x 0, and only while no
				// collider lies within 31 units above. It moves them at 300 units per second. Each
				// phase moves pieces toward y 180 or toward x 0.
				if(transform.position.y < 180)
				{
					if(System.Math.Abs(transform.position.x) < 61)
					{
						if(!Physics.Raycast(transform.position, Vector3.up, out hit, 31))
						{
							mPos.y += 300 * Time.deltaTime;
							transform.position = mPos;	
						}						
					}
				}
				// When the wait ends, the next flag is set if its LastSlide flag is false. If that
				// LastSlide flag is true, the next phase still runs once while the two-move flag
				// is unset. Example: Up ends with LastSlideRight true and the two-move flag
				// already set, so all four flags stay false and movement stops.
				if(GlobalData.mQuarkMoveWaitTime >= mStepWaitTime)
				{	
					GlobalData.mQuarkMoveWaitTime = 0;
					mGlobalData.MoveUp = false;
					if(mGlobalData.LastSlideRight == false)
					{
						mGlobalData.MoveRight = true;
					}
					else if(!GlobalData.mPrintQuarkTwoMoveCheck)
					{	
						mGlobalData.MoveRight = true;
						GlobalData.mPrintQuarkTwoMoveCheck = true;
					}
				}
			}
			else if(mGlobalData.MoveRight == true)
			{
				if(transform.position.x < 0)
				{
					// Right and Left act only in the band 119 < y < 241.
					if(transform.position.y > 119)
					{
						if(transform.position.y < 241)
						{
							if(!Physics.Raycast(transform.position, Vector3.right, out hit, 31))
							{
								mPos.x += 300 * Time.deltaTime;
								transform.position = mPos;			
							}						
						}
					}
				}
				if(GlobalData.mQuarkMoveWaitTime >= mStepWaitTime)
				{	
					GlobalData.mQuarkMoveWaitTime = 0;
					mGlobalData.MoveRight = false;
					if(mGlobalData.LastSlideDown == false)
					{
						mGlobalData.MoveDown = true;
					}
					else if(!GlobalData.mPrintQuarkTwoMoveCheck)
					{	
						mGlobalData.MoveDown = true;
						GlobalData.mPrintQuarkTwoMoveCheck = true;
					}
				}
			}
			else if(mGlobalData.MoveDown == true)
			{
				if(transform.position.y > 180)
				{
					if(System.Math.Abs(transform.position.x) < 61)
					{
						if(!Physics.Raycast(transform.position, Vector3.down, out hit, 31))
						{
							mPos.y -= 300 * Time.deltaTime;
							transform.position = mPos;		
						}						
					}
				}
				if(GlobalData.mQuarkMoveWaitTime >= mStepWaitTime)
				{	
					GlobalData.mQuarkMoveWaitTime = 0;
					mGlobalData.MoveDown = false;
					if(mGlobalData.LastSlideLeft == false)
					{
						mGlobalData.MoveLeft = true;
					}
					else if(!GlobalData.mPrintQuarkTwoMoveCheck)
					{	
						mGlobalData.MoveLeft = true;
						GlobalData.mPrintQuarkTwoMoveCheck = true;
					}
				}
			}
			else if(mGlobalData.MoveLeft == true)
			{
				// Left moves pieces with x above 0, the same way Right moves pieces below 0.
				if(transform.position.x > 0)
				{
					if(transform.position.y > 119)
					{
						if(transform.position.y < 241)
						{
							if(!Physics.Raycast(transform.position,Vector3.left, out hit, 31))
							{
								mPos.x -= 300 * Time.deltaTime;
								transform.position = mPos;				
							}						
						}
					}
				}
				if(GlobalData.mQuarkMoveWaitTime >= mStepWaitTime)
				{	
					GlobalData.mQuarkMoveWaitTime = 0;
					mGlobalData.MoveLeft = false;
					if(mGlobalData.LastSlideUp == false)
					{
						mGlobalData.MoveUp = true;
					}
					else if(!GlobalData.mPrintQuarkTwoMoveCheck)
					{	
						mGlobalData.MoveUp = true;
						GlobalData.mPrintQuarkTwoMoveCheck = true;
					}
				}
			}
        }
	}
	/// <summary>
	/// Blinks the piece's layers in 0.2 s slots and turns them back on once the direction flags are
	/// all clear.
	/// </summary>
	private void DelQuarkEffect()
	{
		if(Application.loadedLevelName.Equals("MainGame"))
		{
			// Any movement restarts the sequence and clears mPrintQuarkDelEffectCheck, which
			// becomes true again only in the still case at the end.
			if(mGlobalData.BluePrintBlockMoveCheck == true)
			{
				GlobalData.mPrintQuarkDelEffectCheck = false;
				mDelEffectTime = 0;
			}

			// The sequence starts once PrintBlock holds nine or more children and movement is off.
			// Each threshold is offset by mDeleteWaitTime.
			if(mPrintBlock.transform.childCount >= 9 && !mGlobalData.BluePrintBlockMoveCheck)
			{
				if(gameObject.CompareTag("PrintBlue"))
				{
					if(mPrintQuarkCnt == 0) // 쿼크 갯수 0개
					{
						// During the tutorial, or when it is replayed, the game slows to a 0.7
						// time scale. Only the blue count-0 case sets this.
						if(PlayerPrefs.GetInt("TutorialClear") < 1 || mGlobalData.isReplayTutorial)
						{
							Time.timeScale = 0.7f;
						}
						// Thresholds are checked from latest to earliest, so the first match is
						// the current slot. With mDeleteWaitTime 0 and 0.9 s elapsed, 0.8 matches
						// and the piece is hidden. Before 0.4 this case changes nothing, and from
						// 1.8 on the piece stays visible.
						if(mDelEffectTime >= 1.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 1.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 1.2f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1 + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 0.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
						}
					}
					else if(mPrintQuarkCnt == 1) // 쿼크 갯수 1개
					{
						// Counts 1 and 2 start two slots earlier, hiding at the wait time itself,
						// and they toggle the base renderer together with the matching overlay.
						if(mDelEffectTime >= 1.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit01.renderer.enabled = true;
							
						}
						else if(mDelEffectTime >= 1.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkBlueHit01.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit01.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 1.2f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkBlueHit01.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1 + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit01.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkBlueHit01.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 0.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit01.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkBlueHit01.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 0.2f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit01.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0 + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkBlueHit01.renderer.enabled = false;
						}
					}
					else if(mPrintQuarkCnt == 2)// 쿼크 갯수 2개
					{
						if(mDelEffectTime >= 1.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit02.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 1.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkBlueHit02.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit02.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 1.2f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkBlueHit02.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1 + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit02.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkBlueHit02.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 0.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit02.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkBlueHit02.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 0.2f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit02.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0 + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkBlueHit02.renderer.enabled = false;
						}
					}
				}
				else if(gameObject.CompareTag("PrintRed"))
				{
					// The red cases repeat the blue timing but use the red overlays.
					if(mPrintQuarkCnt == 0) // 쿼크 갯수 0개
					{
						if(mDelEffectTime >= 1.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 1.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 1.2f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1 + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 0.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
						}
					}
					else if(mPrintQuarkCnt == 1) // 쿼크 갯수 1개
					{
						if(mDelEffectTime >= 1.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit01.renderer.enabled = true;
							
						}
						else if(mDelEffectTime >= 1.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkRedHit01.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit01.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 1.2f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkRedHit01.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1 + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit01.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkRedHit01.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 0.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit01.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkRedHit01.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 0.2f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit01.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0 + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkRedHit01.renderer.enabled = false;
						}
					}
					else if(mPrintQuarkCnt == 2)// 쿼크 갯수 2개
					{
						if(mDelEffectTime >= 1.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit02.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 1.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkRedHit02.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit02.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 1.2f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkRedHit02.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 1 + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit02.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.8f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkRedHit02.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 0.6f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit02.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0.4f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkRedHit02.renderer.enabled = false;
						}
						else if(mDelEffectTime >= 0.2f + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit02.renderer.enabled = true;
						}
						else if(mDelEffectTime >= 0 + mGlobalData.mDeleteWaitTime)
						{
							transform.renderer.enabled = false;
							mQuarkRedHit02.renderer.enabled = false;
						}
					}
				}
				// The timer advances after the toggles, so the first frame of the sequence is
				// checked at 0.
				mDelEffectTime += Time.deltaTime;

				// When all four direction flags are clear, this runs after the blink in the same
				// frame. It turns back on the layers for the current count (both overlays for
				// count 2) and marks the effect done in GlobalData.
				if(!mGlobalData.MoveUp && !mGlobalData.MoveDown && !mGlobalData.MoveLeft && !mGlobalData.MoveRight)
				{
					if(gameObject.CompareTag("PrintBlue"))
					{
						if(mPrintQuarkCnt == 0)
						{
							transform.renderer.enabled = true;
						}
						else if(mPrintQuarkCnt == 1)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit01.renderer.enabled = true;
						}
						else if(mPrintQuarkCnt == 2)
						{
							transform.renderer.enabled = true;
							mQuarkBlueHit01.renderer.enabled = true;
							mQuarkBlueHit02.renderer.enabled = true;
						}
					}	
					else if(gameObject.CompareTag("PrintRed"))
					{
						if(mPrintQuarkCnt == 0)
						{
							transform.renderer.enabled = true;
						}
						else if(mPrintQuarkCnt == 1)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit01.renderer.enabled = true;
						}
						else if(mPrintQuarkCnt == 2)
						{
							transform.renderer.enabled = true;
							mQuarkRedHit01.renderer.enabled = true;
							mQuarkRedHit02.renderer.enabled = true;
						}
					}
					GlobalData.mPrintQuarkDelEffectCheck = true;
				}
			}
		}
	}
	/// <summary>
	/// No range check here. Values outside 0 to 2 are clamped on the next PrintQuarkHitCheck, so -1
	/// becomes 0.
	/// </summary>
	public int PrintQuarkCnt
	{
		get 
		{
			return mPrintQuarkCnt;
		}
		set 
		{
			mPrintQuarkCnt = value;
		}
	}
}
