/*
 * Drives four marker points named BlockLeftPos, BlockRightPos, BlockUpPos and BlockDownPos, which
 * creep toward the centre of the board and probe with rays for PrintBlue or PrintRed colliders.
 * Each frame Update checks shared GlobalData flags and a one-second start delay, then picks which
 * of PointEffect, PointMove and TeleportEnable to run. Until the tutorial is cleared, tutorial
 * progress decides that choice. PointMove advances the point along its axis, faster while any
 * slide flag is set, and snaps it back to a spawn spot when a block is made. TeleportEnable clears
 * the matching warp flag in GlobalData when a ray finds a print tile.
 */
using UnityEngine;

public class BlockPos : MonoBehaviour 
{
	private GlobalData mGlobalData;
	
	public SimpleSprite mBlockPos;	
	public GameObject mMoveStartEffect;
		
	/// <summary>
	/// Position the point is moved to. Only its z is refreshed from the transform at each step, so
	/// x and y come from this field and any outside change to them is overwritten on the next move.
	/// </summary>
	private Vector3 mPointPos;
		
	private float mScaleWaitTime;
	
	private float mPointMoveSpeed;
	private float mPointSlideSpeed;
	
	private float mStartWaitTime;		//블럭 생성후 바로 출발 방지.
	/// <summary>
	/// Found by name in Start. Its height gates the movement of the other three points in
	/// PointMove.
	/// </summary>
	private GameObject mBlockDownPos;
		
	public GameObject[] mPointStep = new GameObject[3];

	// Use this for initialization
	void Start () {
		mGlobalData = GlobalData.GetInstance();
		
		// Speeds are read once here, so later changes in GlobalData do not reach an existing
		// point.
		mPointMoveSpeed = mGlobalData.mBlockMoveSpeed;
		mPointSlideSpeed = mGlobalData.mBlockSlideSpeed;
		
		mPointPos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		
		mBlockDownPos = GameObject.Find("BlockDownPos");
		
		mStartWaitTime = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
     	// Counting stops once the value passes 1, so it stays bounded. The gate below stays shut
     	// until it exceeds 1, and PointMove resets it to 0 on block creation, pausing this point
     	// for about a second.
     	if(mStartWaitTime <= 1)
		    mStartWaitTime += Time.deltaTime;
		
       
        	// Nothing runs while isThreeOverLap, BluePrintBlockMoveCheck or
        	// mPrintQuarkDelEffectCheck is set.
        	if(mGlobalData.isThreeOverLap == false && mGlobalData.BluePrintBlockMoveCheck == false 
            && GlobalData.mPrintQuarkDelEffectCheck == false && mStartWaitTime > 1)
        	{	
					// The tutorial path is taken when the TutorialClear pref is below 1 (GetInt
					// gives 0 when it was never saved) or when a replay is requested.
					if(PlayerPrefs.GetInt("TutorialClear") < 1 || mGlobalData.isReplayTutorial == true)
					{
						PointEffect();
						
	        		// mTutorialCnt picks the steps. 0 only moves and 1 moves and probes. 2 does
	        		// both only if isTutorial2 is set. 3 and 5 only probe. 4, 6 and 7 always probe
	        		// and move only when their isTutorial flag is set. 8 does both, and any other
	        		// count does neither.
	        		if(mGlobalData.isBlockMove)
						{	
	        				//블록방->쿼크의 앞.
		            		if(GlobalData.mTutorialCnt == 0)
		            		{
		            			PointMove();
							}
		            		else if(GlobalData.mTutorialCnt == 1)
		            		{
		            			
		            			PointMove();
		            			
		            			TeleportEnable();                
							}
							else if(GlobalData.mTutorialCnt == 2)
							{
								if(mGlobalData.isTutorial2)
								{
		            				PointMove();
		            				TeleportEnable();
								}
		            		}                
		            		else if(GlobalData.mTutorialCnt == 3)
		            		{
		            			TeleportEnable();
							}
		            		else if(GlobalData.mTutorialCnt == 4)
		            		{
		            				TeleportEnable();
		            				if(mGlobalData.isTutorial4)
										PointMove();
		            		}
		            		else if(GlobalData.mTutorialCnt == 5)
		            		{
		            				TeleportEnable();
		            		}
							else if(GlobalData.mTutorialCnt == 6)
		            		{
		            				TeleportEnable();
		            				if(mGlobalData.isTutorial6)
									PointMove();
		            		}
							else if(GlobalData.mTutorialCnt == 7)
		            		{
		            				TeleportEnable();
		            				if(mGlobalData.isTutorial7)
										PointMove();
		            		}
							else if(GlobalData.mTutorialCnt == 8)
		            		{
								TeleportEnable();
		            			PointMove();
							}	            		
			            }
			        }
	        		else
	        		{		
						// After the tutorial the order is move, rescale, then probe from the new
						// position.
						PointMove();		
						PointEffect();
						TeleportEnable();
					}
			            
        }
	}
	
	
	void PointEffect()
	{
		// While shrunk to 0.8 or less, time builds up and after 0.5 s the scale snaps back to 1.
		if(transform.localScale.x <= 0.8f)
		{
			mScaleWaitTime += Time.deltaTime;
			if(mScaleWaitTime >= 0.5f)
			{
				mScaleWaitTime = 0;
				transform.localScale = new Vector3(1,1,1);
			}
		}
		
		if(transform.renderer.enabled == true)
		{
		}
	}
	
	void PointMove()
	{
		// This is the normal branch, used only when no slide flag is set and
		// mPrintQuarkTwoMoveCheck is false.
		if(	GlobalData.mSlideUp == false && GlobalData.mSlideDown == false 
				&& GlobalData.mSlideLeft == false && GlobalData.mSlideRight == false 
				&& GlobalData.mBlockMove && !GlobalData.mPrintQuarkTwoMoveCheck) // 슬라이드 모드가 아닐때,
		{			
        		// The side and top points wait until the down point reaches y = -45. After a reset
        		// the down point starts at -370, so it climbs 325 units alone first.
        		if(mBlockDownPos.transform.position.y >= -45)			//다운 블럭의 위치가 아랫블럭보다 크거나 같으면.
        			{
				    		if(gameObject.name.Equals("BlockLeftPos"))
								{
				    					// Left moves +x, right -x, up -y and down +y, so all four
				    					// head toward the origin.
				    					mPointPos.x += Time.deltaTime * mPointMoveSpeed;
				        				mPointPos = new Vector3(mPointPos.x, mPointPos.y, gameObject.transform.position.z);
				        				transform.position = mPointPos;
				        		}
				    		if(gameObject.name.Equals("BlockRightPos"))
								{
									mPointPos.x -= Time.deltaTime * mPointMoveSpeed;
				        			mPointPos = new Vector3(mPointPos.x, mPointPos.y, gameObject.transform.position.z);
				        			transform.position = mPointPos;
				        		}
				    		if(gameObject.name.Equals("BlockUpPos"))
								{
				    					mPointPos.y -= Time.deltaTime * mPointMoveSpeed;
				        			mPointPos = new Vector3(mPointPos.x, mPointPos.y, gameObject.transform.position.z);
				        			transform.position = mPointPos;
				        		}
				    }										
				// The down point moves whether or not the height gate passes, which is how it
				// reaches -45 first.
				if(gameObject.name.Equals("BlockDownPos"))
					{
			    			mPointPos.y += Time.deltaTime * mPointMoveSpeed;
			        		mPointPos = new Vector3(mPointPos.x, mPointPos.y, gameObject.transform.position.z);
			        		transform.position = mPointPos;
			        }

		}
		
		
		
		// Slide mode uses 16 times mPointSlideSpeed, which is about 0.27 × mPointSlideSpeed per 60
		// fps frame. mPrintQuarkTwoMoveCheck is not tested in this branch.
		if(GlobalData.mSlideUp == true || GlobalData.mSlideDown == true || GlobalData.mSlideLeft == true || GlobalData.mSlideRight == true) // 슬라이드 모드일 때,
		{			
			if(GlobalData.mBlockMove)
				{
		        	if(mBlockDownPos.transform.position.y >= -45)		//다운 블럭의 위치가 아랫블럭보다 크거나 같으면.
		        		{
		        				if(gameObject.name.Equals("BlockLeftPos"))
			    					{
			    						mPointPos.x += Time.deltaTime * (mPointSlideSpeed * 16);
					        			mPointPos = new Vector3(mPointPos.x, mPointPos.y, gameObject.transform.position.z);
					        			transform.position = mPointPos;
					        		}
			    				if(gameObject.name.Equals("BlockRightPos"))
			    					{
			    						mPointPos.x -= Time.deltaTime * (mPointSlideSpeed * 16);
					        			mPointPos = new Vector3(mPointPos.x, mPointPos.y, gameObject.transform.position.z);
					        			transform.position = mPointPos;
					        		}
			    				if(gameObject.name.Equals("BlockUpPos"))
			    					{
			    						mPointPos.y -= Time.deltaTime * (mPointSlideSpeed * 16);
					        			mPointPos = new Vector3(mPointPos.x, mPointPos.y, gameObject.transform.position.z);
					        			transform.position = mPointPos;
					        		}
					    }
					if(gameObject.name.Equals("BlockDownPos"))
			    		{
			    				mPointPos.y += Time.deltaTime * (mPointSlideSpeed * 16);
					        	mPointPos = new Vector3(mPointPos.x, mPointPos.y, gameObject.transform.position.z);
					        	transform.position = mPointPos;
					        }
				}
		}
		
		// Each point snaps to its spawn spot: left (-250,180), right (250,180), up (0,430) and
		// down (0,-370). The start delay restarts too. This comes after the movement code, so in
		// the same frame the snap wins.
		if(GlobalData.mBlockMakeCheck)
		{
			if(gameObject.name.Equals("BlockLeftPos"))
								{
				    					mPointPos = new Vector3(-250f, 180f, gameObject.transform.position.z);
				        				transform.position = mPointPos;
				        		}
				    		if(gameObject.name.Equals("BlockRightPos"))
								{
									mPointPos = new Vector3(250f, 180f, gameObject.transform.position.z);
				        			transform.position = mPointPos;
				        		}
				    		if(gameObject.name.Equals("BlockUpPos"))
								{
				    					mPointPos = new Vector3(0f, 430f, gameObject.transform.position.z);
				        			transform.position = mPointPos;
				        		}
				    		if(gameObject.name.Equals("BlockDownPos"))
					{
			    			mPointPos = new Vector3(0f, -370f, gameObject.transform.position.z);

			        			transform.position = mPointPos;
			        }
			        
			mStartWaitTime = 0;	        
		}
		
	
	}
	
	void TeleportEnable()
	{
		if(name.Equals("BlockDownPos"))
		{
			RaycastHit BlueDownRayCheck;
									
			// Three rays start 90 units toward the centre, one on the axis and one 45 units to
			// each side, and each reaches 10 units. For the down point at (0,-370) they span y
			// -280 to -270 at x -45, 0 and 45. With || the first ray that hits stops the rest, so
			// the hit tested below is from that ray.
			if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y + 90, transform.position.z), Vector3.up, out BlueDownRayCheck, 10) 
				|| Physics.Raycast(new Vector3(transform.position.x - 45, transform.position.y + 90, transform.position.z), Vector3.up, out BlueDownRayCheck, 10) 
				|| Physics.Raycast(new Vector3(transform.position.x + 45, transform.position.y + 90, transform.position.z), Vector3.up, out BlueDownRayCheck, 10))
					{											
						// This only clears the flag, and nothing here sets it back to true.
						if(BlueDownRayCheck.collider.CompareTag("PrintBlue") || BlueDownRayCheck.collider.CompareTag("PrintRed"))
									GlobalData.mBlockWarpDownCheck = false;
					}
		}
		else if(name.Equals("BlockUpPos"))
		{
			RaycastHit BlueUpRayCheck;
									
			if(Physics.Raycast(new Vector3(transform.position.x, transform.position.y - 90, transform.position.z), Vector3.down, out BlueUpRayCheck, 10) 
				|| Physics.Raycast(new Vector3(transform.position.x - 45, transform.position.y - 90, transform.position.z), Vector3.down, out BlueUpRayCheck, 10) 
				|| Physics.Raycast(new Vector3(transform.position.x + 45, transform.position.y - 90, transform.position.z), Vector3.down, out BlueUpRayCheck, 10))
					{											
						if(BlueUpRayCheck.collider.CompareTag("PrintBlue") || BlueUpRayCheck.collider.CompareTag("PrintRed"))
									GlobalData.mBlockWarpUpCheck = false;
					}
		}
		else if(name.Equals("BlockLeftPos"))
		{
			RaycastHit BlueLeftRayCheck;
									
			// This is the same probe turned sideways: the offsets are in y and the rays cast right
			// from x + 90.
			if(Physics.Raycast(new Vector3(transform.position.x + 90, transform.position.y, transform.position.z), Vector3.right, out BlueLeftRayCheck, 10) 
				|| Physics.Raycast(new Vector3(transform.position.x + 90, transform.position.y - 45, transform.position.z), Vector3.right, out BlueLeftRayCheck, 10) 
				|| Physics.Raycast(new Vector3(transform.position.x + 90, transform.position.y + 45, transform.position.z), Vector3.right, out BlueLeftRayCheck, 10))
					{
						if(BlueLeftRayCheck.collider.CompareTag("PrintBlue") || BlueLeftRayCheck.collider.CompareTag("PrintRed"))
									GlobalData.mBlockWarpLeftCheck = false;
					}
		}
		else if(name.Equals("BlockRightPos"))
		{
			RaycastHit BlueRightRayCheck;
									
			// These rays mirror the left probe and cast left from x - 90.
			if(Physics.Raycast(new Vector3(transform.position.x - 90, transform.position.y, transform.position.z), Vector3.left, out BlueRightRayCheck, 10) 
				|| Physics.Raycast(new Vector3(transform.position.x - 90, transform.position.y - 45, transform.position.z), Vector3.left, out BlueRightRayCheck, 10) 
				|| Physics.Raycast(new Vector3(transform.position.x - 90, transform.position.y + 45, transform.position.z), Vector3.left, out BlueRightRayCheck, 10))
					{
						if(BlueRightRayCheck.collider.CompareTag("PrintBlue") || BlueRightRayCheck.collider.CompareTag("PrintRed"))
									GlobalData.mBlockWarpRightCheck = false;
					}
		}
				
	}
}
