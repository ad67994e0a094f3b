using UnityEngine;

/// <summary>
/// Removes its own object 2.1 seconds after its first Update.
/// </summary>
public class DeleteQuarkWaitTime : MonoBehaviour {

	float mTime;

	// Update is called once per frame
	void Update () {

		mTime = mTime + Time.deltaTime;

		if(mTime >= 2.1f)
		{
			Destroy(gameObject);
			mTime = 0;
		}
	}
}
