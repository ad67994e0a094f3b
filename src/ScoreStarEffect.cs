/*
 * Fades this object's material "_Color" alpha down at mAlpha per second from the color it had on
 * its first frame, then deactivates the object. In single play (neither multiplayer flag set)
 * after the tutorial is cleared, the pause button is hidden and made unclickable during the fade
 * and restored when it ends.
 */
using UnityEngine;

public class ScoreStarEffect : MonoBehaviour {

	private Color mColor;

	private bool isEffect;

	/// <summary>
	/// From alpha 1, a rate of 0.2 per second empties the fade in 5 seconds.
	/// </summary>
	private float mAlpha = 0.2f;

	private GameObject mBtnPuase;
	GlobalData mGlobalData;

	private float mTime;

	// Use this for initialization
	void Start () {
		mBtnPuase = GameObject.Find("mBtnPuase");
	}
	
	// Update is called once per frame
	void Update () {

		// isEffect is false on the first frame after each activation, so the start color is
		// captured once per showing.
		if(!isEffect)
		{
			mColor = renderer.material.GetColor("_Color");
			if(!GlobalData.mBluetoothCheck && !GlobalData.mGoogleMultiCheck)
			{
				if(PlayerPrefs.GetInt("TutorialClear") >= 1)
				{
					mBtnPuase.renderer.enabled = false;
					mBtnPuase.collider.enabled = false;
				}
			}
			isEffect = true;
			mTime = 0.0f;
		}

		mColor.a -= Time.deltaTime * mAlpha;
		renderer.material.SetColor("_Color", mColor);

		if(mColor.a <= 0.0f)
		{
			if(!GlobalData.mBluetoothCheck && !GlobalData.mGoogleMultiCheck)
			{
				if(PlayerPrefs.GetInt("TutorialClear") >= 1)
				{
					mBtnPuase.renderer.enabled = true;
					mBtnPuase.collider.enabled = true;
				}
				// Alpha is restored before hiding, so the next activation starts opaque.
				mColor.a = 1;
				renderer.material.SetColor("_Color", mColor);
				isEffect = false;
				gameObject.SetActive(false);
			}
		}
	}
}
