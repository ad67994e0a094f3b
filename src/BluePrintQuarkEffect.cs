/*
 * Hides its own renderer one second after it becomes visible, and destroys the object once it is
 * hidden and has no parent.
 */
using UnityEngine;

public class BluePrintQuarkEffect : MonoBehaviour {

	private float mDelWaitTime;

	// Update is called once per frame
	void Update () {
        if(renderer.enabled)
        {
            mDelWaitTime += Time.deltaTime;
            if(mDelWaitTime >= 1)
            {
                mDelWaitTime = 0;
                renderer.enabled = false;
            }
        }
        else if(gameObject.transform.parent == null)
        {
		    Destroy(gameObject);
        }
	}
}
