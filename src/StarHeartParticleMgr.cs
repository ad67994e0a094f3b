using UnityEngine;

/// <summary>
/// Destroys its object 2 s after it starts updating.
/// </summary>
public class StarHeartParticleMgr : MonoBehaviour {
	private float mTime;
	
	// Update is called once per frame
	void Update () {
		mTime += Time.deltaTime;
		if(mTime >= 2.0f){
			mTime = 0;
			Destroy(gameObject);
		}
	}
}
