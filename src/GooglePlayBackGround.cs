/*
 * Shows this object's material at 70% opacity for two seconds, then destroys the object.
 */
using UnityEngine;

public class GooglePlayBackGround : MonoBehaviour {
	float mDelWaitTime;

	// Use this for initialization
	void Start () {
		// renderer.material gives this renderer its own material copy, so the alpha change does
		// not reach other objects.
		renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 0.7f);
                     
                     

	}
	
	// Update is called once per frame
	void Update () {
		mDelWaitTime = mDelWaitTime + Time.deltaTime;
		
		if(mDelWaitTime >= 2)
		{
			renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, 1f);
			
			Destroy(gameObject);
		}

	}
}
