/*
 * Each frame, mirrors the current move direction from GlobalData onto four zone objects and four
 * one-hot gravity flags. While BluePrintBlockMoveCheck is false, every flag is cleared and every
 * zone hidden. While it is true and the tutorial condition holds, each set Move flag shows the
 * zone opposite the move, and a sound plays once when the direction changes. In any other state
 * nothing is touched.
 */
using UnityEngine;

public class GravityZoneMgr : MonoBehaviour {

	private GlobalData mGlobalData;
	
	public GameObject mZoneUp;
	public GameObject mZoneDown;
	public GameObject mZoneLeft;
	public GameObject mZoneRight;

	public AudioClip mGravitySound; 

	private GameObject mTempZone;

	// Use this for initialization
	void Start () {
		mGlobalData = GlobalData.GetInstance();
	}
	
	// Update is called once per frame
	void Update () {
		if(mGlobalData.BluePrintBlockMoveCheck == false)
		{
			mGlobalData.isLeftGravity = false;
			mGlobalData.isRightGravity = false;
			mGlobalData.isUpGravity = false;
			mGlobalData.isDwonGravity = false;
			
			mZoneUp.SetActive(false);
			mZoneDown.SetActive(false);
			mZoneLeft.SetActive(false);
			mZoneRight.SetActive(false);
		}
		else if(PlayerPrefs.GetInt ("TutorialClear") >= 1 && mGlobalData.isReplayTutorial == false || GlobalData.mTutorialCnt >= 2)
		{
			if(mGlobalData.MoveUp == true)
			{
				// The flag guard limits the sound to one play per change. Holding the same
				// direction keeps the flag set, so the sound is skipped.
				if(mGlobalData.isUpGravity == false)
				{
					if(GlobalData.mPlaySoundCheck == true)
						AudioSource.PlayClipAtPoint(mGravitySound, transform.position, 1f);
					
					mGlobalData.isUpGravity = true;
					mGlobalData.isLeftGravity = false;
					mGlobalData.isRightGravity = false;
					mGlobalData.isDwonGravity = false;
				}

				mZoneUp.SetActive(false);
				// Moving up shows the down zone, and each other direction likewise shows its
				// opposite.
				mZoneDown.SetActive(true);
				mZoneLeft.SetActive(false);
				mZoneRight.SetActive(false);
			}
			
			if(mGlobalData.MoveDown == true)
			{
				if(mGlobalData.isDwonGravity == false)
				{
					if(GlobalData.mPlaySoundCheck == true)
						AudioSource.PlayClipAtPoint(mGravitySound, transform.position, 1f);
				
					mGlobalData.isDwonGravity = true;

					mGlobalData.isUpGravity = false;
					mGlobalData.isLeftGravity = false;
					mGlobalData.isRightGravity = false;
				}

				mZoneUp.SetActive(true);
				mZoneDown.SetActive(false);
				mZoneLeft.SetActive(false);
				mZoneRight.SetActive(false);
			}
			
			if(mGlobalData.MoveLeft == true)
			{
				if(mGlobalData.isLeftGravity == false)
				{
					if(GlobalData.mPlaySoundCheck == true)
						AudioSource.PlayClipAtPoint(mGravitySound, transform.position, 1f);
				
					mGlobalData.isLeftGravity = true;
				
					mGlobalData.isUpGravity = false;
					mGlobalData.isRightGravity = false;
					mGlobalData.isDwonGravity = false;
				}

				mZoneUp.SetActive(false);
				mZoneDown.SetActive(false);
				mZoneLeft.SetActive(false);
				mZoneRight.SetActive(true);
			}
			
			
			// If several Move flags are true in one frame, later blocks overwrite the zone states,
			// so MoveRight's layout wins and each changed direction plays its sound.
			if(mGlobalData.MoveRight == true)
			{
				if(mGlobalData.isRightGravity == false)
				{
					if(GlobalData.mPlaySoundCheck == true)
						AudioSource.PlayClipAtPoint(mGravitySound, transform.position, 1f);
					
					mGlobalData.isRightGravity = true;
					
					mGlobalData.isUpGravity = false;
					mGlobalData.isLeftGravity = false;
					mGlobalData.isDwonGravity = false;
				}

				mZoneUp.SetActive(false);
				mZoneDown.SetActive(false);
				mZoneLeft.SetActive(true);
				mZoneRight.SetActive(false);
			}
		}
	}
}
