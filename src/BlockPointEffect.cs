using UnityEngine;

/// <summary>
/// Turns its own GameObject off half a second after becoming active.
/// </summary>
public class BlockPointEffect : MonoBehaviour {
	
	private float mEffectWaitTime;
	
	// Update is called once per frame
	void Update () 
	{
			mEffectWaitTime += Time.deltaTime;
			if(mEffectWaitTime >= 0.5f)
			{
				// The timer is cleared before deactivating, so the next activation waits a full
				// half second again.
				mEffectWaitTime = 0;
				this.active = false;
			}
	}
}
