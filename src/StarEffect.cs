using UnityEngine;

public class StarEffect : MonoBehaviour {
	
	float mDelWaitTime;
	
	// Update is called once per frame
	void Update () {
		// Deactivates three seconds after each activation; the timer resets so reuse starts again.
		mDelWaitTime += Time.deltaTime;
		
		if(mDelWaitTime >= 3.0f)
		{
			mDelWaitTime = 0;
			gameObject.SetActive(false);
		}

	}
}
