/*
 * Each frame, casts short rays at three columns (x−50, x and x+50 from this object) to find
 * blocked patterns near the top of the board, and ends the game once one holds long enough. The
 * centre-only pattern is tested first and returns early; the wider pattern covering every column
 * is tested only when the first does not hold. Both share the timer mCheckWaitTime, which is
 * cleared on any frame where neither pattern holds or the board is busy, so a pattern must persist
 * without a break. On timeout the code writes game-over flags into GlobalData, plays one end sound
 * and spawns mDeadPointEffect markers.
 */
using UnityEngine;

public class DeadZoneUp : MonoBehaviour {

	/// <summary>
	/// Fetched in Start, which Unity runs before the first Update that reads it.
	/// </summary>
	private GlobalData mGlobalData;

	/// <summary>
	/// Only activeInHierarchy is read from these: the wider path commits its game-over only when
	/// both side zones are active.
	/// </summary>
	public GameObject mZoneLeft;
	public GameObject mZoneRight;
	public GameObject mZoneUp;

	/// <summary>
	/// Played instead of mEndSound when the current score is above the saved "MyHighScore".
	/// </summary>
	public AudioClip mHighScoreEndSound; 
	public AudioClip mEndSound; 

	/// <summary>
	/// Spawned at fixed world positions, not positions relative to this object.
	/// </summary>
	public GameObject mDeadPointEffect;

	/// <summary>
	/// Seconds the current blocked pattern has lasted. It grows by Time.deltaTime each blocked
	/// frame and drops to 0 when the pattern breaks or a timeout fires.
	/// </summary>
	private float mCheckWaitTime;
	/// <summary>
	/// Whole-second threshold. It is set to 4 on the first blocked frame, before the first
	/// comparison, so every timeout takes 4 seconds.
	/// </summary>
	private int mCheckTime;
	/// <summary>
	/// Private latch that stops mCheckTime from being reassigned. Nothing in this class clears it,
	/// and it is separate from the static GlobalData.mGameOverCheck.
	/// </summary>
	private bool mGameOverCheck;

	// Use this for initialization
	void Start () {
		mGlobalData = GlobalData.GetInstance();

		mCheckWaitTime = 0;
	}
	
	// Update is called once per frame
	void Update () {


		RaycastHit hit;
		// While BluePrintBlockMoveCheck is true, no probe runs and the timer is cleared, so a
		// game-over cannot fire during that state.
		if(mGlobalData.BluePrintBlockMoveCheck == false)
		{	
			// Likewise skipped, with the timer cleared, while isBlackQuarkCreate is set.
			if(!mGlobalData.isBlackQuarkCreate)
			{
				// First pattern: the centre top probe (y−176, 15 down) is empty, both side top
				// probes hit, and the centre column below is occupied (middle probe at y−227 down,
				// or a 25-unit upward probe from y−335). Every probe starts at z+10.
				if(!Physics.Raycast(new Vector3(transform.position.x, transform.position.y-176, transform.position.z+10), 
			                    Vector3.down, out hit, 15))
				{
					if(Physics.Raycast(new Vector3(transform.position.x-50, transform.position.y-176, transform.position.z+10), 
					                   Vector3.down, out hit, 15))
					{
						
						if(Physics.Raycast(new Vector3(transform.position.x+50, transform.position.y-176, transform.position.z+10), 
						                   Vector3.down, out hit, 15))
						{
					
							if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y-227, transform.position.z+10), 
							                   Vector3.down, out hit, 15) ||
							   Physics.Raycast(new Vector3(transform.position.x, transform.position.y-335, transform.position.z+10), 
							                   Vector3.up, out hit, 25))
							{
									
								// The timer builds up across frames only while this condition
								// or the wider check below holds; when neither does, it is cleared.
								mCheckWaitTime = mCheckWaitTime + Time.deltaTime;
								
								// Both branches assign the same value. On the first blocked frame
								// mCheckTime becomes 4 whatever the slide flags hold, and
								// mGameOverCheck then blocks any later assignment.
								if(!mGameOverCheck && (GlobalData.mSlideUp == true || GlobalData.mSlideDown == true || GlobalData.mSlideLeft == true || GlobalData.mSlideRight == true))
								{
									mCheckTime = 4;
									mGameOverCheck = true;
								}
								else if(!mGameOverCheck && GlobalData.mSlideUp == false && GlobalData.mSlideDown == false && GlobalData.mSlideLeft == false && GlobalData.mSlideRight == false)
								{
									mCheckTime = 4;
									mGameOverCheck = true;
								}
									
								
								// Example: at 60 fps each frame adds about 0.0167, so the test
								// first passes near frame 240 of an unbroken pattern.
								if(mCheckWaitTime >= mCheckTime)
								{
									mGlobalData.isDeadZone = true;
										
									// isEndSound limits the sound and effect to one per game, even
									// though a persisting pattern times out again every 4 seconds.
									if(mGlobalData.isEndSound ==false)
									{
										
										// No end sound plays in Google or Bluetooth multiplayer;
										// the effect below still spawns.
										if(GlobalData.mGoogleMultiCheck == false && GlobalData.mBluetoothCheck == false)
										{
											// PlayerPrefs.GetInt returns 0 for a missing key, so
											// with no saved best any positive score gets the
											// high-score clip. An equal score gets the normal one.
											if(PlayerPrefs.GetInt("MyHighScore") < mGlobalData.mTotalScore )
											{
												if(GlobalData.mPlaySoundCheck == true)
													AudioSource.PlayClipAtPoint(mHighScoreEndSound, transform.position, 1f); 
											}
											else
											{
												if(GlobalData.mPlaySoundCheck == true)
													AudioSource.PlayClipAtPoint(mEndSound, transform.position, 1f); 
											}
										}
		
		
										// GameObject.Find only matches active objects, so an
										// inactive object with that name does not stop the spawn.
										if(GameObject.Find ("GameOverCore(Clone)") == null)
											Instantiate (mDeadPointEffect, new Vector3(0, 232, 69), Quaternion.identity);
									
									
										mGlobalData.isEndSound = true;
									}
		
		
									// Unlike the sound, these run on every timeout, so the static
									// flags are written again each time a persisting pattern
									// reaches 4 seconds.
									mCheckWaitTime = 0;
									GlobalData.mGameOverCheck = true;
									GlobalData.isDeadGameOver = true;
	
								}

								// This returns whenever the first pattern holds, even before
								// timeout. That skips the wider check and its else branch, so the
								// timer keeps counting.
								return;
							}
						}
					}
				}
				

				// The wider check is true when any column's top probe is empty while something
				// sits below it in that column, or when any column's middle probe is empty while
				// its lower upward probe hits. Each column's test is grouped on its own.
				if((!Physics.Raycast(new Vector3(transform.position.x -50, transform.position.y-176, transform.position.z+10), 
						                    Vector3.down, out hit, 15) && (Physics.Raycast(new Vector3(transform.position.x - 50, transform.position.y-227, transform.position.z+10), 
					                   Vector3.down, out hit, 15) ||
						Physics.Raycast(new Vector3(transform.position.x - 50, transform.position.y-335, transform.position.z+10), 
						                   Vector3.up, out hit, 25))) ||
						(!Physics.Raycast(new Vector3(transform.position.x, transform.position.y-176, transform.position.z+10), 
						                    Vector3.down, out hit, 15) && (Physics.Raycast(new Vector3(transform.position.x, transform.position.y-227, transform.position.z+10), 
						                   Vector3.down, out hit, 15) ||
						Physics.Raycast(new Vector3(transform.position.x, transform.position.y-335, transform.position.z+10), 
						                   Vector3.up, out hit, 25))) ||
						 (!Physics.Raycast(new Vector3(transform.position.x + 50, transform.position.y-176, transform.position.z+10), 
						                    Vector3.down, out hit, 15) && (Physics.Raycast(new Vector3(transform.position.x + 50, transform.position.y-227, transform.position.z+10), 
						                   Vector3.down, out hit, 15) ||
						Physics.Raycast(new Vector3(transform.position.x + 50, transform.position.y-335, transform.position.z+10), 
						                   Vector3.up, out hit, 25))) ||
						 (!Physics.Raycast(new Vector3(transform.position.x- 50, transform.position.y-227, transform.position.z+10), 
						                    Vector3.down, out hit, 15) && Physics.Raycast(new Vector3(transform.position.x - 50, transform.position.y-335, transform.position.z+10), 
						                   Vector3.up, out hit, 25) ||
						  (!Physics.Raycast(new Vector3(transform.position.x, transform.position.y-227, transform.position.z+10), 
						                    Vector3.down, out hit, 15) && Physics.Raycast(new Vector3(transform.position.x, transform.position.y-335, transform.position.z+10), 
						                   Vector3.up, out hit, 25) ||
						   !Physics.Raycast(new Vector3(transform.position.x + 50, transform.position.y-227, transform.position.z+10), 
						                    Vector3.down, out hit, 15) && Physics.Raycast(new Vector3(transform.position.x + 50, transform.position.y-335, transform.position.z+10), 
						                   Vector3.up, out hit, 25))))
				{
						// This is the same shared timer. A streak that switches between the two
						// patterns from frame to frame keeps accumulating instead of restarting.
						mCheckWaitTime = mCheckWaitTime + Time.deltaTime;
								
						if(!mGameOverCheck && (GlobalData.mSlideUp == true || GlobalData.mSlideDown == true || GlobalData.mSlideLeft == true || GlobalData.mSlideRight == true))
						{
							mCheckTime = 4;
							mGameOverCheck = true;
						}
						else if(!mGameOverCheck && GlobalData.mSlideUp == false && GlobalData.mSlideDown == false && GlobalData.mSlideLeft == false && GlobalData.mSlideRight == false)
						{
							mCheckTime = 4;
							mGameOverCheck = true;
						}

						
						// On timeout the timer resets and mUpOverCheck is set even when the side
						// zones are inactive. The rest is gated below.
						if(mCheckWaitTime >= mCheckTime)		
						{
							mCheckWaitTime = 0;
							GlobalData.mUpOverCheck = true;
								
								
							// If either side zone is inactive, nothing more happens here, and the
							// pattern must last another 4 seconds before the next attempt.
							if(mZoneLeft.activeInHierarchy == true && mZoneRight.activeInHierarchy == true)
							{
								mGlobalData.isDeadZone = true;
									
								// Unlike the first path, the game-over flags are inside this
								// once-only block, so they are set only on the first timeout with
								// isEndSound false.
								if(mGlobalData.isEndSound ==false)
									{
										
										if(GlobalData.mGoogleMultiCheck == false && GlobalData.mBluetoothCheck == false)
										{
											if(PlayerPrefs.GetInt("MyHighScore") < mGlobalData.mTotalScore )
											{
												if(GlobalData.mPlaySoundCheck == true)
													AudioSource.PlayClipAtPoint(mHighScoreEndSound, transform.position, 1f); 
											}
											else
											{
												if(GlobalData.mPlaySoundCheck == true)
													AudioSource.PlayClipAtPoint(mEndSound, transform.position, 1f); 
											}
										}
										
										
										
											// One marker is placed per empty probe: top-row gaps
											// at y 232, middle-row gaps at y 180, x at −52, 0 or
											// 52. Example: only the centre top empty gives a
											// single marker at (0, 232, 69). This path has no
											// check for an existing object.
											if(!Physics.Raycast(new Vector3(transform.position.x - 50, transform.position.y-176, transform.position.z+10), 
						                    	Vector3.down, out hit, 15))
												Instantiate (mDeadPointEffect, new Vector3(-52, 232, 69), Quaternion.identity);
										
											if(!Physics.Raycast(new Vector3(transform.position.x, transform.position.y-176, transform.position.z+10), 
						                    	Vector3.down, out hit, 15))
												Instantiate (mDeadPointEffect, new Vector3(0, 232, 69), Quaternion.identity);
											
											if(!Physics.Raycast(new Vector3(transform.position.x + 50, transform.position.y-176, transform.position.z+10), 
						                    	Vector3.down, out hit, 15))
												Instantiate (mDeadPointEffect, new Vector3(52, 232, 69), Quaternion.identity);

											
											if(!Physics.Raycast(new Vector3(transform.position.x - 50, transform.position.y-227, transform.position.z+10), 
						                    	Vector3.down, out hit, 15))
												Instantiate (mDeadPointEffect, new Vector3(-52, 180, 69), Quaternion.identity);
										
											if(!Physics.Raycast(new Vector3(transform.position.x, transform.position.y-227, transform.position.z+10), 
						                    	Vector3.down, out hit, 15))
												Instantiate (mDeadPointEffect, new Vector3(0, 180, 69), Quaternion.identity);
											
											if(!Physics.Raycast(new Vector3(transform.position.x + 50, transform.position.y-227, transform.position.z+10), 
						                    	Vector3.down, out hit, 15))
												Instantiate (mDeadPointEffect, new Vector3(52, 180, 69), Quaternion.identity);
										
											GlobalData.isDeadGameOver = true;
											GlobalData.mLeftOverCheck = true;
											GlobalData.mRightOverCheck = true;

										
										mGlobalData.isEndSound = true;
									}
							}
						}
				}
				else
				{
					// Neither pattern held this frame, so the streak restarts from zero.
					mCheckWaitTime = 0;
				}
							
			}
			else
			{
				mCheckWaitTime = 0;
			}
		}
		else
		{
			mCheckWaitTime = 0;	
		}

	}
}
