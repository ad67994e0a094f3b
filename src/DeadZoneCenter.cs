/*
 * Checks, each frame while the blueprint rests, whether this object's spot has become a dead zone,
 * and then ends the game. CheckEmptyCenter casts five rays. The centre must be empty while blocks
 * are found above, below, left and right of it, and only then are GlobalData's dead-zone and
 * game-over flags set.
 */
using UnityEngine;

public class DeadZoneCenter : MonoBehaviour {
	
	GlobalData mGlobalData;
	
	public AudioClip mHighScoreEndSound;
	public AudioClip mEndSound;
	
	public GameObject mDeadPointEffect;
	
	// Use this for initialization
	void Start () {
		mGlobalData = GlobalData.GetInstance();
	}

	// The centre is checked where the other zones check theirs: each frame while the blueprint rests.
	void Update () {
		if(mGlobalData.BluePrintBlockMoveCheck == false && mGlobalData.isBlackQuarkCreate == false)
			CheckEmptyCenter();
	}
	
	public void CheckEmptyCenter()
	{
		RaycastHit hit;
		// With this object at (0,0,0), this ray runs from (0,22,10) down to y 12 and must hit
		// nothing. Each of the next four starts 22 units out and must hit within 15 units.
		if(!Physics.Raycast(new Vector3(transform.position.x,transform.position.y+22f,transform.position.z+10.0f),Vector3.down,out hit,10.0f))
		{
			if(Physics.Raycast(new Vector3(transform.position.x,transform.position.y+22f,transform.position.z+10.0f),Vector3.up,out hit,15.0f))
			{
				if(Physics.Raycast(new Vector3(transform.position.x,transform.position.y-22f,transform.position.z+10.0f),Vector3.down,out hit,15.0f))
				{
					if(Physics.Raycast(new Vector3(transform.position.x-22.0f,transform.position.y,transform.position.z+10.0f),Vector3.left,out hit,15.0f))
					{
						if(Physics.Raycast(new Vector3(transform.position.x+22.0f,transform.position.y,transform.position.z+10.0f),Vector3.right,out hit,15.0f))
						{
							mGlobalData.isDeadZone = true;
							// The sound and effect happen only on the first detection. The sound
							// plays only outside both multiplayer modes, choosing the high-score
							// clip when mTotalScore beats the saved MyHighScore.
							if(!GlobalData.mGameOverCheck)
							{
								if(!GlobalData.mGoogleMultiCheck && !GlobalData.mBluetoothCheck)
								{
									if(PlayerPrefs.GetInt("MyHighScore") < mGlobalData.mTotalScore)
										AudioSource.PlayClipAtPoint(mHighScoreEndSound,transform.position,1.0f);
									else
										AudioSource.PlayClipAtPoint(mEndSound,transform.position,1.0f);
								}
								// The effect is spawned only while no object named
								// GameOverCore(Clone) is found.
								if(GameObject.Find("GameOverCore(Clone)") == null)
									Instantiate(mDeadPointEffect,new Vector3(0f,180f,69.0f),Quaternion.identity);
							}
							GlobalData.mGameOverCheck = true;
							GlobalData.isDeadGameOver = true;
						}
					}
				}
			}
		}
	}
}
