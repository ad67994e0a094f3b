/*
 * Scores and applies the two-layer overlap clear to this object's own child blocks whenever the
 * shared PrintQuarkTotalCnt, tallied by BluePrintBlock, reaches 9. It lowers each block's markers
 * by one level, destroying bare blocks for 50 points each. For totals of 9 to 17 it also starts a
 * combo, plays effects, adds a 3600-point bonus, zeroes the total and steps the game level time
 * down one tier.
 */
using UnityEngine;

public class BluePrintBlock00 : MonoBehaviour {

	private GlobalData mGlobalData;

	public GameObject mStarEffect1;
	public GameObject mStarEffect;
	public GameObject mScoreText;
	public GameObject mTwoOverLap;

	public AudioClip mDeleteSound;
	private float time;
	private bool isParticle;

	public GameObject[] mStarBackGround = new GameObject[6];
	// Use this for initialization
	void Start () {
		mGlobalData = GlobalData.GetInstance();
	}

	// Update is called once per frame
	void Update () {
		//*********************************이펙트제어**************************************		
		if(isParticle)
		{
			// Turns the two-overlap particle off once more than 3.6 s have passed since it
			// started.
			time += Time.deltaTime;
			if(time > 3.60f)
			{
				mTwoOverLap.particleSystem.Stop();
				time = 0.0f;
				isParticle = false;
				mTwoOverLap.SetActive(false);
			}
		}

		// Runs in every frame where the total is 9 or more; only the 9..17 branch resets the total
		// to 0.
		if(mGlobalData.PrintQuarkTotalCnt >= 9)
		{			
			{
				// Index 0 is this object's own Transform, and the loop bound expects four
				// Transforms per child.
				Transform[] tmpPrintBlock = this.gameObject.GetComponentsInChildren<Transform>(); 
				
				//겹쳐진 부분 토탈해서 몇개인지 알아낸다 
				for (int i = 0; i < (this.transform.childCount * 4) + 1; i++)
				{
					if(tmpPrintBlock[i].tag == "PrintBlue")
					{
						// Bare blocks earn 50 points each and are destroyed; Destroy is deferred
						// to the end of the frame, so the Find calls below still work.
						if(!tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled && !tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled)
						{
							mGlobalData.TotalScore += 50;
							mGlobalData.mClearScore += 50;
							Destroy(tmpPrintBlock[i].gameObject);
						}
						
						// Hit01 is checked before Hit02, so a block showing both loses both
						// markers.
						if(tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled)
						{
							tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled = false;
							tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled = false;
							BluePrintQuark mBluePrintQuark = (BluePrintQuark)tmpPrintBlock[i].GetComponent(typeof(BluePrintQuark));
							mBluePrintQuark.PrintQuarkCnt -= 1;
						}
						
						if(tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled) 
						{
							tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled = true;
							tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled = false;
							BluePrintQuark mBluePrintQuark = (BluePrintQuark)tmpPrintBlock[i].GetComponent(typeof(BluePrintQuark));
							mBluePrintQuark.PrintQuarkCnt -= 1;
						}
					}
					
					if(tmpPrintBlock[i].tag == "PrintRed")
					{
						if(!tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled && !tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled)
						{
							mGlobalData.TotalScore += 50;
							mGlobalData.mClearScore += 50;
							Destroy(tmpPrintBlock[i].gameObject);
						}
						
						if(tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled)
						{
							tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled = false;
							tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled = false;
							BluePrintQuark mBluePrintQuark = (BluePrintQuark)tmpPrintBlock[i].GetComponent(typeof(BluePrintQuark));
							mBluePrintQuark.PrintQuarkCnt -= 1;
						}
						
						if(tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled) 
						{
							tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled = true;
							tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled = false;
							BluePrintQuark mBluePrintQuark = (BluePrintQuark)tmpPrintBlock[i].GetComponent(typeof(BluePrintQuark));
							mBluePrintQuark.PrintQuarkCnt -= 1;
						}
					}
				}

				if(mGlobalData.PrintQuarkTotalCnt >= 9 && mGlobalData.PrintQuarkTotalCnt <= 17)
				{
					// If no combo is running, one starts here at count 1 and is flagged, so
					// BluePrintBlock pays its higher bonus amounts on later one-layer clears.
					if(mGlobalData.isQuarkCombo == false)
					{
						mGlobalData.isTwoComboStart = true;
						mGlobalData.isQuarkCombo = true;
						mGlobalData.mQuarkComboCnt++;
					}
					
					if(GlobalData.mPlaySoundCheck)
					{
						AudioSource.PlayClipAtPoint(mDeleteSound, this.transform.position);
					}
					
					mTwoOverLap.SetActive(true);
					mTwoOverLap.particleSystem.Play();
					isParticle = true;
					PlayerPrefs.SetString("SpeedDwon","true");
					mStarEffect.SetActive(true);
					mStarEffect1.SetActive(true);
					Instantiate(mStarBackGround[Random.RandomRange(0,6)], new Vector3(Random.RandomRange(-330,330),
					                                                                  Random.RandomRange(-500,500),  80), Quaternion.identity);
					mGlobalData.PrintQuarkTotalCnt = 0;
					mGlobalData.BluePrintBlockMoveCheck = true;
					mGlobalData.mClearScore += 3600;
					mGlobalData.TotalScore += 3600;
					mGlobalData.TotalOverLapScore01 += 3600;
					mGlobalData.TotalOverLapClear01 += 1;
					mScoreText.SetActive(true);


					// The tier thresholds are divisor times limit: 744, 560, 400, 264, 152 and 64.
					// Each new value sits just above the next threshold, so one clear drops
					// exactly one tier; for example, 700 fails 744, passes 560 and becomes 400.25.
					// Values from 64 up to 152 become 0, values under 50 become 0, and values from
					// 50 up to 64 stay unchanged. Only the first five tiers set OverLapSpeedDwon.
					mGlobalData.isTwoOverLapClearQuarkBlockLvCtrl = true;
					if(GlobalData.mGameLvTime/3.1f >= 240.0f)
					{
						GlobalData.mGameLvTime = 560.280f;
						PlayerPrefs.SetString("OverLapSpeedDwon","true");
					}
					else if(GlobalData.mGameLvTime/2.8f >= 200.0f)
					{
						GlobalData.mGameLvTime = 400.250f;
						PlayerPrefs.SetString("OverLapSpeedDwon","true");
					}
					else if(GlobalData.mGameLvTime/2.5f >= 160.0f)
					{
						GlobalData.mGameLvTime = 264.220f;
						PlayerPrefs.SetString("OverLapSpeedDwon","true");
					}
					else if(GlobalData.mGameLvTime/2.2f >= 120.0f)
					{
						GlobalData.mGameLvTime = 152.190f;
						PlayerPrefs.SetString("OverLapSpeedDwon","true");
					}
					else if(GlobalData.mGameLvTime/1.9f >= 80.0f)
					{
						GlobalData.mGameLvTime = 64.160f;
						PlayerPrefs.SetString("OverLapSpeedDwon","true");
					}
					else if(GlobalData.mGameLvTime/1.6f >= 40.0f)
					{
						GlobalData.mGameLvTime = 0f;
					}
					else if(GlobalData.mGameLvTime < 50.0f)
					{
						GlobalData.mGameLvTime = 0f;	
					}			
					
					// Clears the flag that BluePrintBlock sets in its two-layer tier.
					mGlobalData.isTwoOverLapClear = false;
				}
			}
		}
	}
}
