/*
 * Runs the pre-game countdown and, in versus play, records the start time.
 */
using UnityEngine;

public class TimeText : MonoBehaviour {
	public SpriteText mTimeText;
	private float mTime = 0;
	// Use this for initialization
	void Start () {
		mTime = 4;
		if(GlobalData.mBluetoothCheck || GlobalData.mGoogleMultiCheck){
			renderer.enabled = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown waits while either Bluetooth button object exists in the scene.
		if(GameObject.Find("BluetoothButton") == null && GameObject.Find("BluetoothButtonIos(Clone)") == null){
			mTime -= Time.deltaTime;
			
			if(Application.platform == RuntimePlatform.IPhonePlayer 
			|| Application.platform == RuntimePlatform.Android){
				if(mTime <= 1.0f ){
					mTimeText.Text = "Go";
				}
				else{
					// The cast truncates, so 3.7 shows as 3; once at or below 1 the text reads Go.
					mTimeText.Text = "" + (int)mTime;
				}
			}
			// In single play the object deactivates on the first counting frame.
			if(!GlobalData.mBluetoothCheck && !GlobalData.mGoogleMultiCheck){
				gameObject.SetActive(false);
			}
			else{
				if(mTime <= 0.0f ){
					// In versus play, on reaching zero, stores the current hour and minute in
					// GlobalData before deactivating.
					GlobalData.GetInstance().mBeforeHour = System.DateTime.Now.Hour;
					GlobalData.GetInstance().mBeforeMinute = System.DateTime.Now.Minute;
					gameObject.SetActive(false);
				}
			}
		}
	}
}
