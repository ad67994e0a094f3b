/*
 * Watches the blueprint block group and, once at least nine blocks sit under the object named
 * BluePrintBlock and movement has stopped, waits a delay. It then scores the hit markers shown by
 * its tagged children and thins or destroys those children according to that score. A total of 8
 * or less counts as a one-layer clear, which drives a combo chain with timed bonus scores, sounds,
 * particles and random heart or star icons. Higher totals only set GlobalData flags and leave
 * PrintQuarkTotalCnt for BluePrintBlock00 to act on. Timers in Update switch particles off again
 * and end the combo after ten seconds.
 */
using UnityEngine;

public class BluePrintBlock : MonoBehaviour {

	private GlobalData mGlobalData;

	public AudioClip mDeleteSound;
	public AudioClip mDoubleComboSound;
	public AudioClip mTripleComboSound;
	public AudioClip mQuardComboSound;
	public AudioClip mPentaComboSound;
	public AudioClip mMaxComboSound;
	public GameObject mOneOverLap;
	public GameObject mStarEffect0;
	public GameObject mStarEffect;
	public Transform mPrintBlock00;	
	public Transform mPrintBlock02;
	public GameObject mScoreText;
	public GameObject[] goHeart = new GameObject[4];
	public GameObject[] goStar = new GameObject[2];
	/// <summary>
	/// Seconds since mOneOverLap started playing; together with isParticle it stops that effect
	/// once more than 2.4 s have passed.
	/// </summary>
	private float time;
	private bool isParticle;

	/// <summary>
	/// Grows while the group holds nine or more blocks and is not moving; the overlap pass fires at
	/// 2 s plus GlobalData.mDeleteWaitTime and then restarts from zero.
	/// </summary>
	private float mQuarkDeleteWaitTime;
	/// <summary>
	/// Seconds since the last counted combo clear; at 10 s Update ends the combo and zeroes the
	/// shared combo count.
	/// </summary>
	private float mQuarkComboTime;
	/// <summary>
	/// Time since a combo particle started; after 1.3 s all five combo effects are stopped,
	/// whichever one was played.
	/// </summary>
	private float mQuarkComboParticleTime;
	private bool isQuarkComboParticle;
	
	/// <summary>
	/// Scratch indices for the Star*Show helpers; slot 0 also holds the icon roll made in Update,
	/// and Star2Show and Star3Show fill two or three slots with distinct values in 0..3.
	/// </summary>
	private int[] mRandom = new int[4];
	public GameObject mTwoCombo;
	public GameObject mThreeCombo;
	public GameObject mFourCombo;
	public GameObject mFiveCombo;
	public GameObject mMaxCombo;

	/// <summary>
	/// Random z turn, 0 to 359, shared by every icon that one Star*Show call activates.
	/// </summary>
	private int mRotation;

	/// <summary>
	/// Group whose child count is tested against nine; it is looked up by name in Start, so a scene
	/// object with that exact name must exist before Update runs.
	/// </summary>
	private GameObject mBluePrintBlock;
	public GameObject[] mStarBackGround = new GameObject[6];
	void Start () {

		isQuarkComboParticle = false;

		mBluePrintBlock = GameObject.Find ("BluePrintBlock");
		mGlobalData = GlobalData.GetInstance();
	}
	//**********************************퀄트콤보**************************************
	void Update () {


		if(mGlobalData.isQuarkCombo)
		{
			// The combo only lasts while clears keep arriving within 10 s; the one-layer clear
			// below resets this timer each time it counts.
			mQuarkComboTime += Time.deltaTime;
			if(mQuarkComboTime >= 10.0f)
			{
				mQuarkComboTime = 0.0f;
				mGlobalData.isQuarkCombo = false;
				mGlobalData.mQuarkComboCnt = 0;
			}
		}
		
		if(isQuarkComboParticle)
		{
			mQuarkComboParticleTime += Time.deltaTime;

			// Each combo tier plays a different effect, so every one still active is stopped and
			// hidden here.
			if(mQuarkComboParticleTime >= 1.30f)
			{
				if(mTwoCombo.activeSelf)
				{
					mTwoCombo.particleSystem.Stop();
					mTwoCombo.SetActive(false);
				}

				if(mThreeCombo.activeSelf)
				{
					mThreeCombo.particleSystem.Stop();
					mThreeCombo.SetActive(false);
				}

				if(mFourCombo.activeSelf)
				{
					mFourCombo.particleSystem.Stop();
					mFourCombo.SetActive(false);
				}

				if(mFiveCombo.activeSelf)
				{
					mFiveCombo.particleSystem.Stop();
					mFiveCombo.SetActive(false);
				}

				if(mMaxCombo.activeSelf)
				{
					mMaxCombo.particleSystem.Stop();
					mMaxCombo.SetActive(false);
				}
				mQuarkComboParticleTime = 0.0f;
				isQuarkComboParticle = false;
			}
		}
		//*********************************이펙트제어**************************************		
		if(isParticle)
		{
			time += Time.deltaTime;
			if(time > 2.40f)
			{
				mOneOverLap.particleSystem.Stop();
				time = 0.0f;
				isParticle = false;
				mOneOverLap.SetActive(false);
			}
		}

		// When this object and both print block groups are empty, the shared delete-effect flag is
		// cleared.
		if((this.transform.childCount + mPrintBlock00.childCount + mPrintBlock02.childCount) == 0)
		{
			GlobalData.mPrintQuarkDelEffectCheck = false;
		}
		//*************************************겹쳐지는부분체크
		if(mBluePrintBlock.transform.childCount >= 9 && mGlobalData.BluePrintBlockMoveCheck == false)
		{
			mQuarkDeleteWaitTime += Time.deltaTime;
			if(mQuarkDeleteWaitTime >= (2.0f + mGlobalData.mDeleteWaitTime))
			{
				mQuarkDeleteWaitTime = 0.0f;
				// Index 0 of this array is this object's own Transform, followed by every
				// descendant; the loop bound childCount*4+1 expects each child to contribute
				// exactly four Transforms, counting itself.
				Transform[] tmpPrintBlock = this.gameObject.GetComponentsInChildren<Transform>(); 
				
				//겹쳐진 부분 토탈해서 몇개인지 알아낸다 
				for (int i = 0; i < (this.transform.childCount * 4) + 1; i++)
				{
					if(tmpPrintBlock[i].tag == "PrintBlue")
					{
						if(!tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled && !tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled)
						{
							mGlobalData.PrintQuarkTotalCnt -= 18;
						}
						if(tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled)
						{
							mGlobalData.PrintQuarkTotalCnt += 1;
						}
						
						if(tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled)
						{
							mGlobalData.PrintQuarkTotalCnt += 2;
						}
					}
					
					// Red blocks are weighted exactly like blue ones.
					if(tmpPrintBlock[i].tag == "PrintRed")
					{
						if(!tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled && !tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled)
						{
							mGlobalData.PrintQuarkTotalCnt -= 18;
						}					

						if(tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled)
						{
							mGlobalData.PrintQuarkTotalCnt += 1;
						}
						
						if(tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled)
						{
							mGlobalData.PrintQuarkTotalCnt += 2;
						}
					}
				}
				
				// The total is not changed inside this loop, so every block is handled by the same
				// tier.
				for (int i = 0; i < (this.transform.childCount * 4) + 1; i++)
				{
					// One-layer tier: bare blocks are destroyed, and each remaining block drops
					// one marker level (Hit01 to none, Hit02 to Hit01), lowering its PrintQuarkCnt
					// by one. Destroy takes effect at the end of the frame, so the Find calls that
					// follow on the same block still resolve.
					if(mGlobalData.PrintQuarkTotalCnt <= 8)
					{
						if(tmpPrintBlock[i].tag == "PrintBlue")
						{
							if(!tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled && !tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled)
							{
								Destroy(tmpPrintBlock[i].gameObject);
							}
							
							// Hit01 is tested before Hit02, so a block showing both only loses
							// both here; the Hit02 test after it then finds the marker off.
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

					// Two-layer tier: bare and Hit01 blocks are destroyed, and Hit02 blocks lose
					// both markers with PrintQuarkCnt down by two. BluePrintBlock00 clears the
					// flag set here after it scores the clear.
					if(mGlobalData.PrintQuarkTotalCnt >= 9 && mGlobalData.PrintQuarkTotalCnt <= 17)
					{
						if(mGlobalData.isTwoOverLapClear == false)
						{
							mGlobalData.isTwoOverLapClear = true;
						}
						{
							if(tmpPrintBlock[i].tag == "PrintBlue")
							{
								if(!tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled && !tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled)
								{
									Destroy(tmpPrintBlock[i].gameObject);
								}
								
								if(tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled)
								{
									Destroy(tmpPrintBlock[i].gameObject);
								}
								
								if(tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled) 
								{
									tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled = false;
									tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled = false;
									BluePrintQuark mBluePrintQuark = (BluePrintQuark)tmpPrintBlock[i].GetComponent(typeof(BluePrintQuark));
									mBluePrintQuark.PrintQuarkCnt -= 2;
								}
							}
							
							if(tmpPrintBlock[i].tag == "PrintRed")
							{
								if(!tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled && !tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled)
								{
									Destroy(tmpPrintBlock[i].gameObject);
								}
								
								if(tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled)
								{
									Destroy(tmpPrintBlock[i].gameObject);
								}
								
								if(tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled) 
								{
									tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled = false;
									tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled = false;
									BluePrintQuark mBluePrintQuark = (BluePrintQuark)tmpPrintBlock[i].GetComponent(typeof(BluePrintQuark));
									mBluePrintQuark.PrintQuarkCnt -= 2;
								}
							}
						}
					}

					// Three-layer tier: every tagged block is destroyed whatever its markers show.
					if(mGlobalData.PrintQuarkTotalCnt >= 18)
					{
						if(mGlobalData.isThreeOverLapClear == false)
						{
							mGlobalData.isThreeOverLapClear = true;
						}
						{
							if(tmpPrintBlock[i].tag == "PrintBlue")
							{
								if(!tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled && !tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled)
								{
									Destroy(tmpPrintBlock[i].gameObject);
								}
								
								if(tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit01").renderer.enabled)
								{
									Destroy(tmpPrintBlock[i].gameObject);
								}
								
								if(tmpPrintBlock[i].gameObject.transform.Find("QuarkBlueHit02").renderer.enabled)
								{
									Destroy(tmpPrintBlock[i].gameObject);
								}
							}
							
							if(tmpPrintBlock[i].tag == "PrintRed")
							{
								if(!tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled && !tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled)
								{
									Destroy(tmpPrintBlock[i].gameObject);
								}
								
								if(tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit01").renderer.enabled)
								{
									Destroy(tmpPrintBlock[i].gameObject);
								}
								
								if(tmpPrintBlock[i].gameObject.transform.Find("QuarkRedHit02").renderer.enabled)
								{
									Destroy(tmpPrintBlock[i].gameObject);
								}
							}
						}
					}
				}

				// Only the one-layer tier adds scoring, effects and combo progress here; the total
				// is zeroed at the end of this block.
				if(mGlobalData.PrintQuarkTotalCnt <= 8)
				{
					// A combo started here is marked as not begun by a two-layer clear, which
					// selects the lower bonus amounts below.
					if(mGlobalData.isQuarkCombo == false)
					{
						mGlobalData.isTwoComboStart = false;
						mGlobalData.isQuarkCombo = true;
					}

					// Each one-layer clear bumps the combo count and restarts the 10 s window.
					// Count 1 earns no bonus. Counts 2 to 4 pay 400, 1200 and 2800, or 2800, 6000
					// and 6000 when BluePrintBlock00 started the combo. Count 5 pays 6000 and 6 or
					// more pays 12400. Example: a two-layer clear starts the combo at 1, and the
					// next one-layer clear here makes it 2 and adds 2800.
					if(mGlobalData.isQuarkCombo && mQuarkComboTime <= 10.0f)
					{
						mGlobalData.mQuarkComboCnt++;

						mQuarkComboTime = 0.0f;
						isQuarkComboParticle = true;

						if(mGlobalData.mQuarkComboCnt == 2)
						{
							if(GlobalData.mPlaySoundCheck)
							{
								AudioSource.PlayClipAtPoint(mDoubleComboSound, this.transform.position, 1.0f);
							}

							if(mGlobalData.isTwoComboStart)
							{
								mGlobalData.mTotalScore += 2800;
								mGlobalData.mClearScore += 2800;
							}
							else
							{
								mGlobalData.mTotalScore += 400;
								mGlobalData.mClearScore += 400;
							}
							// In Bluetooth or Google multiplayer a fixed helper is used instead of
							// a roll, and only Star1Show or Star2Show is reached, so goHeart is
							// used only in single-player.
							if(GlobalData.mBluetoothCheck==false && GlobalData.mGoogleMultiCheck == false)
							{
								// The int overload excludes the upper bound, so this yields 0 or
								// 1.
								mRandom[0] = Random.Range(0,2);
								if(mRandom[0] == 0)
								{
									Star1Show();
								}
								else
								{
									Star2Show();
								}
							}
							else
							{
								Star1Show();
							}

							mTwoCombo.SetActive(true);
							mTwoCombo.particleSystem.Play();
						}
						else if(mGlobalData.mQuarkComboCnt == 3)
						{
							if(GlobalData.mPlaySoundCheck)
							{
								AudioSource.PlayClipAtPoint(mTripleComboSound, this.transform.position, 1.0f);
							}
							if(mGlobalData.isTwoComboStart)
							{
								mGlobalData.mTotalScore += 6000;
								mGlobalData.mClearScore += 6000;
							}
							else
							{
								mGlobalData.mTotalScore += 1200;
								mGlobalData.mClearScore += 1200;
							}
							if(GlobalData.mBluetoothCheck == false && GlobalData.mGoogleMultiCheck == false)
							{
								mRandom[0] = Random.Range(0,3);
								if(mRandom[0] == 0)
								{
									Star1Show();
								}
								else if(mRandom[0] == 1)
								{
									Star2Show();
								}
								else
								{
									Star3Show();
								}
							}
							else
							{
								Star1Show();
							}

							mThreeCombo.SetActive(true);
							mThreeCombo.particleSystem.Play();
						}
						else if(mGlobalData.mQuarkComboCnt == 4)
						{
							if(GlobalData.mPlaySoundCheck)
							{
								AudioSource.PlayClipAtPoint(mQuardComboSound, this.transform.position, 1.0f);
							}
							if(mGlobalData.isTwoComboStart)
							{
								mGlobalData.mTotalScore += 6000;
								mGlobalData.mClearScore += 6000;
							}
							else
							{
								mGlobalData.mTotalScore += 2800;
								mGlobalData.mClearScore += 2800;
							}
							if(GlobalData.mBluetoothCheck==false && GlobalData.mGoogleMultiCheck == false)
							{
								mRandom[0] = Random.Range(0,2);
								if(mRandom[0] == 0)
								{
									Star2Show();
								}
								else
								{
									Star3Show();
								}
							}
							else
							{
								Star2Show();
							}

							mFourCombo.SetActive(true);
							mFourCombo.particleSystem.Play();
						}
						else if(mGlobalData.mQuarkComboCnt == 5)
						{
							if(GlobalData.mPlaySoundCheck)
							{
								AudioSource.PlayClipAtPoint(mPentaComboSound, this.transform.position, 1.0f);
							}

							if(GlobalData.mBluetoothCheck == false && GlobalData.mGoogleMultiCheck == false)
							{
								mRandom[0] = Random.Range(0,3);
								if(mRandom[0] == 0)
								{
									Star2Show();
								}
								else if(mRandom[0] == 1)
								{
									Star3Show();
								}
								else
								{
									Star4Show();
								}
							}
							else
							{
								Star2Show();
							}

							mGlobalData.mTotalScore += 6000;
							mGlobalData.mClearScore += 6000;
							
							mFiveCombo.SetActive(true);
							mFiveCombo.particleSystem.Play();
						}
						else if(mGlobalData.mQuarkComboCnt >= 6)
						{
							if(GlobalData.mPlaySoundCheck)
							{
								AudioSource.PlayClipAtPoint(mMaxComboSound, this.transform.position, 1.0f);
							}

							if(GlobalData.mBluetoothCheck==false && GlobalData.mGoogleMultiCheck == false)
							{
								mRandom[0] = Random.Range(0,2);
								if(mRandom[0] == 0)
								{
									Star3Show();
								}
								else
								{
									Star4Show();
								}
							}
							else
							{
								Star2Show();
							}

							mGlobalData.mTotalScore += 12400;
							mGlobalData.mClearScore += 12400;
							
							mMaxCombo.SetActive(true);
							mMaxCombo.particleSystem.Play();
						}
					}

					if(GlobalData.mPlaySoundCheck)
					{
						// The delete sound plays only in the MainGame scene, on top of the sound
						// check.
						if(Application.loadedLevelName.Equals("MainGame"))
						{
							AudioSource.PlayClipAtPoint(mDeleteSound, this.transform.position);
						}
					}

					mOneOverLap.SetActive(true);
					mOneOverLap.particleSystem.Play();
					isParticle = true;

					mStarEffect.SetActive(true);
					mStarEffect0.SetActive(true);

					// Spawns one of the six background prefabs; the int overload gives x in
					// -330..329 and y in -500..499, at depth 80.
					Instantiate(mStarBackGround[Random.RandomRange(0,6)], new Vector3(Random.RandomRange(-330,330),
	                         	Random.RandomRange(-500,500),  80), Quaternion.identity);
					mGlobalData.PrintQuarkTotalCnt = 0;
					// Stops the nine-block check above from running again until the move flag is
					// false once more.
					mGlobalData.BluePrintBlockMoveCheck = true;
					mGlobalData.mClearScore += 400;
					mGlobalData.TotalScore += 400;
					mGlobalData.TotalOverLapScore00 += 400;
					mGlobalData.TotalOverLapClear00 += 1;
					mScoreText.SetActive(true);
				}
			}
		}
	}

	/// <summary>
	/// Shows one icon: one of the four hearts in single-player, or one of the two stars in
	/// multiplayer, turned about z by the shared random amount.
	/// </summary>
	void Star1Show()
	{
		mRotation = Random.Range(0,360);
		if(GlobalData.mBluetoothCheck == false && GlobalData.mGoogleMultiCheck == false)
		{
			mRandom[0] = Random.Range(0,4);
			// Rotate turns relative to the current orientation, so repeated shows add to earlier
			// turns.
			goHeart[mRandom[0]].transform.Rotate(0, 0, goHeart[mRandom[0]].transform.rotation.z+mRotation);
			goHeart[mRandom[0]].SetActive(true);
		}
		else
		{
			mRandom[0] = Random.Range(0,2);
			goStar[mRandom[0]].transform.Rotate(0, 0, goStar[mRandom[0]].transform.rotation.z+mRotation);
			goStar[mRandom[0]].SetActive(true);
		}
	}

	void Star2Show()
	{
		if(GlobalData.mBluetoothCheck == false && GlobalData.mGoogleMultiCheck == false)
		{
			// Rejection draw: a value equal to an earlier slot steps i back so the same slot is
			// drawn again, leaving two distinct hearts out of four.
			for(int i=0;i<2;i++)
			{
				mRandom[i] = Random.Range(0,4);
				
				for(int j=0;j<i;j++)
				{
					if(i==j)
						continue;
					if(mRandom[i] == mRandom[j])
					{
						i--;
						break;
					}
				}
			}
		}

		mRotation = Random.Range(0,360);
		if(GlobalData.mBluetoothCheck == false && GlobalData.mGoogleMultiCheck == false)
		{
			for(int i=0;i<2;i++)
			{
				goHeart[mRandom[i]].transform.Rotate(0, 0, goHeart[mRandom[i]].transform.rotation.z+mRotation);
				goHeart[mRandom[i]].SetActive(true);
			}
		}
		else
		{
			// Multiplayer shows both stars, so the mRandom indices are not used here.
			for(int i=0 ; i < 2 ; i ++)
			{
				goStar[i].transform.Rotate(0, 0, goStar[i].transform.rotation.z+mRotation);
				goStar[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Shows three distinct hearts out of four with the same rejection draw; only single-player
	/// paths call it, so goHeart is always the target.
	/// </summary>
	void Star3Show()
	{
		for(int i=0;i<3;i++)
		{
			mRandom[i] = Random.Range(0,4);
			
			for(int j=0;j<i;j++)
			{
				if(i==j)
					continue;
				if(mRandom[i] == mRandom[j])
				{
					i--;
					break;
				}
			}
		}
		mRotation = Random.Range(0,360);
		for(int i=0;i<3;i++)
		{
			goHeart[mRandom[i]].transform.Rotate(0, 0, goHeart[mRandom[i]].transform.rotation.z+mRotation);
			goHeart[mRandom[i]].SetActive(true);
		}
	}

	/// <summary>
	/// Shows every heart with the same random turn.
	/// </summary>
	void Star4Show()
	{
		mRotation = Random.Range(0,360);
		for(int i=0;i<4;i++)
		{
			goHeart[i].transform.Rotate(0, 0, goHeart[i].transform.rotation.z+mRotation);
			goHeart[i].SetActive(true);
		}
	}
}
