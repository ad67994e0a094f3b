/*
 * Drives a tappable heart star that, each time it becomes active, decides once whether to show
 * itself, then rises at a random speed for up to 1.5 seconds before hiding and deactivating.
 * Update bases that decision on a random roll and the shared quark combo count in GlobalData,
 * plays the spawn sound on success, advances the lifetime timer, checks for a tap and moves the
 * object. A tap on goStar awards a heart in single play, or in versus play spawns the attack
 * prefab and raises a speed-up flag. Either way the object then deactivates the same way the
 * timeout does.
 */
using UnityEngine;

public class StarHeartMgr : MonoBehaviour {
	private GlobalData mGlobaData;
	public AudioClip mCreateHeartSound;
	private float mSpeed;
	private float mTime;
	private int mRandom;
	/// <summary>
	/// Guards the spawn roll so it runs once per activation; the timeout and a tap both clear it
	/// again.
	/// </summary>
	private bool isRandom;
	/// <summary>
	/// Scales the show chance in single play: 1 normally, 0.1 once a heart has been tapped.
	/// </summary>
	private float multiple = 1;
	
	public GameObject goStar;
	public GameObject goText;
	public GameObject goHeart;
	public GameObject goAttack;
	

	void Start () {
		mGlobaData = GlobalData.GetInstance();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!isRandom){
			// Upward speed, fixed for the whole of this activation.
			mSpeed = Random.Range(200f, 400f);
			
			// Integer roll from 0 to 99, so a threshold of N shows the heart in N of 100 cases.
			mRandom = Random.Range(0,100);
			
			// In single play the threshold is 10 per combo step from 2 up, capped at 50 for six or
			// more, times multiple. For example, combo 3 after a heart tap gives 20 * 0.1 = 2, so
			// only rolls 0 and 1 show it. Combo counts below 2 match no branch and leave
			// visibility unchanged.
			if(!GlobalData.mBluetoothCheck && !GlobalData.mGoogleMultiCheck){
				if(mGlobaData.isHeartClick){
					multiple = 0.1f;
				}
				else{
					multiple = 1;
				}
				if(mGlobaData.mQuarkComboCnt == 2){
					if(mRandom < 10 * multiple){
						gameObject.renderer.enabled = true;
						gameObject.collider.enabled = true;
						HeartCreateSound();
					} else {
						gameObject.renderer.enabled = false;
						gameObject.collider.enabled = false;
						isRandom = true;
						// A miss sets the guard and returns at once, so this frame skips the
						// timer, the tap check and movement.
						return;
					}
				}
				else if(mGlobaData.mQuarkComboCnt == 3){
					if(mRandom < 20 * multiple){
						gameObject.renderer.enabled = true;
						gameObject.collider.enabled = true;
						HeartCreateSound();
					} else {
						gameObject.renderer.enabled = false;
						gameObject.collider.enabled = false;
						isRandom = true;
						return;
					}
				}
				else if(mGlobaData.mQuarkComboCnt == 4){
					if(mRandom < 30 * multiple){
						gameObject.renderer.enabled = true;
						gameObject.collider.enabled = true;
						HeartCreateSound();
					} else {
						gameObject.renderer.enabled = false;
						gameObject.collider.enabled = false;
						isRandom = true;
						return;
					}
				}
				else if(mGlobaData.mQuarkComboCnt == 5){
					if(mRandom < 40 * multiple){
						gameObject.renderer.enabled = true;
						gameObject.collider.enabled = true;
						HeartCreateSound();
					} else {
						gameObject.renderer.enabled = false;
						gameObject.collider.enabled = false;
						isRandom = true;
						return;
					}
				}
				else if(mGlobaData.mQuarkComboCnt >= 6){
					if(mRandom < 50 * multiple){
						gameObject.renderer.enabled = true;
						gameObject.collider.enabled = true;
						HeartCreateSound();
					} else {
						gameObject.renderer.enabled = false;
						gameObject.collider.enabled = false;
					}
				}
			}
			else{
				// Versus play uses the same thresholds without the multiple.
				if(mGlobaData.mQuarkComboCnt == 2){
					if(mRandom < 10){
						gameObject.renderer.enabled = true;
						gameObject.collider.enabled = true;
						HeartCreateSound();
					} else {
						gameObject.renderer.enabled = false;
						gameObject.collider.enabled = false;
					}
				}
				else if(mGlobaData.mQuarkComboCnt == 3){
					if(mRandom < 20){
						gameObject.renderer.enabled = true;
						gameObject.collider.enabled = true;
						HeartCreateSound();
					} else {
						gameObject.renderer.enabled = false;
						gameObject.collider.enabled = false;
					}
				}
				else if(mGlobaData.mQuarkComboCnt == 4){
					if(mRandom < 30){
						gameObject.renderer.enabled = true;
						gameObject.collider.enabled = true;
						HeartCreateSound();
					} else {
						gameObject.renderer.enabled = false;
						gameObject.collider.enabled = false;
					}
				}
				else if(mGlobaData.mQuarkComboCnt == 5){
					if(mRandom < 40){
						gameObject.renderer.enabled = true;
						gameObject.collider.enabled = true;
						HeartCreateSound();
					} else {
						gameObject.renderer.enabled = false;
						gameObject.collider.enabled = false;
					}
				}
				else if(mGlobaData.mQuarkComboCnt >= 6){
					if(mRandom < 50){
						gameObject.renderer.enabled = true;
						gameObject.collider.enabled = true;
						HeartCreateSound();
					} else {
						gameObject.renderer.enabled = false;
						gameObject.collider.enabled = false;
					}
				}
			}
			// Set after any outcome, including combo counts that matched no branch.
			isRandom = true;
		}
		
		mTime += Time.deltaTime;
		// After 1.5 seconds the object is hidden, parked at (0,180,70) and deactivated, with the
		// timer and guard reset for the next activation.
		if(mTime >= 1.5f){
			mTime = 0;
			isRandom = false;
			gameObject.renderer.enabled = false;
			gameObject.collider.enabled = false;
			gameObject.transform.position = new Vector3(0,180,70);
			gameObject.SetActive(false);
		}
		
		InputTouch();

		// Translate defaults to self space, so this moves along the object's local up.
		gameObject.transform.Translate(Vector3.up * mSpeed * Time.deltaTime);
	}
	
	void HeartCreateSound(){
		// Plays at the current position at full volume, only when the global sound setting is on.
		if(GlobalData.mPlaySoundCheck)
	  		AudioSource.PlayClipAtPoint(mCreateHeartSound, transform.position, 1);
	}
	
	void InputTouch(){
	    if(Input.GetMouseButtonDown(0)){
	    	// Casts from the main camera through the press point, up to 100 units, and reacts only
	    	// when the collider hit is goStar.
	    	Ray ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
      
	    	RaycastHit hit;
	      
	    	if(Physics.Raycast(ray, out hit, 100)){
	    		if(hit.collider.gameObject == goStar){
	    			if(!GlobalData.mBluetoothCheck && !GlobalData.mGoogleMultiCheck){
		    			// Single play counts the heart and sets isHeartClick, which cuts later
		    			// show chances to a tenth through multiple.
		    			mGlobaData.mStarHeart++;
						mGlobaData.isHeartClick = true;
						isRandom = false;
						Instantiate(goText, goStar.transform.position, Quaternion.identity);
		        		Instantiate(goHeart, goStar.transform.position, Quaternion.identity);
	    			}
	    			else{
	    				isRandom = false;
	    				Instantiate(goAttack, goStar.transform.position, Quaternion.identity);
	        			// Versus: instead of a heart, the tap raises the speed-up flag for the active
	        			// connection type.
	        			if(GlobalData.mBluetoothCheck){
	        				GlobalData.mBluetoothSpeedUp = true;
	        			}
	        			if(GlobalData.mGoogleMultiCheck){
	        				GlobalData.mGoogleMultiSpeedUp = true;
	        			}
	    			}
	        		// Both modes end like the timeout (timer reset, hidden, parked and
	        		// deactivated), so one appearance yields at most one tap.
	        		mTime = 0;
	        		gameObject.renderer.enabled = false;
					gameObject.collider.enabled = false;
					gameObject.transform.position = new Vector3(0,180,70);
					gameObject.SetActive(false);
	        	}
	    	}
		}
	}
}
