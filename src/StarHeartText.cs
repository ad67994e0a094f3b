using UnityEngine;

/// <summary>
/// Plays the pickup sound once on spawn when sound is on, then destroys itself after 2 s.
/// </summary>
public class StarHeartText : MonoBehaviour {
	
	public AudioClip mGetHeartSound;
	
	private float mTime;
	
	// Use this for initialization
	void Start () {
		if(GlobalData.mPlaySoundCheck)
	  		AudioSource.PlayClipAtPoint(mGetHeartSound, transform.position, 1);
	}
	
	// Update is called once per frame
	void Update () {
		mTime += Time.deltaTime;
		if(mTime >= 2.0f){
			mTime = 0;
			Destroy(gameObject);
		}
	}
}
