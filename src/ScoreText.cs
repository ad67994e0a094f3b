/*
 * Copies the total score into the text every frame; the first time it beats the saved high score,
 * it plays a sound if sound is on and tints the text gold.
 */
using UnityEngine;

public class ScoreText : MonoBehaviour {

	GlobalData mGlobalData;

	public SpriteText mScoreText;
	public AudioClip mHighSnd;
	bool mHighScoreCheck;

	// Use this for initialization
	void Start () {
		mGlobalData = GlobalData.GetInstance();
		// Before the tutorial is cleared the highlight counts as already done, so it never fires.
		if(PlayerPrefs.GetInt("TutorialClear") < 1)
		{
			mHighScoreCheck = true;
		}

	}
	
	// Update is called once per frame
	void Update () {

		mScoreText.Text = mGlobalData.mTotalScore.ToString();

		if(PlayerPrefs.GetInt("MyHighScore") < mGlobalData.mTotalScore && !mHighScoreCheck)
		{
			if (GlobalData.mPlaySoundCheck)
				AudioSource.PlayClipAtPoint (mHighSnd, transform.position);
			mScoreText.color = new Color(255.0f / 255.0f, 215.0f / 255.0f, 0.0f, 242.0f / 255.0f);
			mHighScoreCheck = true;
		}	
	}
}
