/*
 * Shows the black-quark explanation text, localized on Android, for a fixed number of frames.
 * After that it clears the global black-quark flag, slows the game and hides itself.
 */
using UnityEngine;

public class BlackQuarkText : MonoBehaviour {
	public SpriteText stBlackText;
	public SysFontText sysBlackText;
	float mtime;
	GlobalData mGlobalData;
	// Use this for initialization
	void Start () 
	{
		mGlobalData = GlobalData.GetInstance ();
		LanguageCheck ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Adds a fixed 0.018 per frame rather than Time.deltaTime, so the check fires after 278
		// frames (5 / 0.018 ≈ 277.8), whatever the time scale or frame rate.
		mtime += 0.018f;
		if(mtime >= 5)
		{
			// The counter resets before deactivating so that a later activation starts a fresh
			// count.
			mtime = 0;
			mGlobalData.isBlackQuarkObj = false;
			Time.timeScale = 0.1f;
			gameObject.SetActive (false);
		}
	}
	void LanguageCheck()
	{
		// Only Android uses the system-font text, filled for the system language with English as
		// the fallback, and turns off the sprite text; elsewhere the system-font text is turned
		// off.
		if( Application.platform == RuntimePlatform.Android )
		{
			if(Application.systemLanguage == SystemLanguage.Korean )
			{
				sysBlackText.Text = "블랙 쿼크는 자유롭게\n이동하며 충돌하는\n데드 쿼크들을 제거합니다.";
			}
			else if(Application.systemLanguage == SystemLanguage.French  )
			{
				sysBlackText.Text = "Cet étrange et étonnant quark\nse déplace librement et supprime\nles autres quarks sur son chemin";
			}
			else if(Application.systemLanguage == SystemLanguage.Arabic ) 
			{
				sysBlackText.Text = "الجسيمات تتحرك بحرية\nوالقضاء على الجزيئات\n الميتة";
			}
			else if(Application.systemLanguage == SystemLanguage.Japanese  )
			{
				sysBlackText.Text = "特別なクォークは自由に動\nきます。ストップしたクァークが\nなくなります。";
			}
			else if(Application.systemLanguage == SystemLanguage.Chinese  )
			{
				sysBlackText.Text = "这个粒子自由移动\n和消除死粒子";
			}
			else 
			{
				sysBlackText.Text = "This special quark moves freely\nand eliminates dead quark\nupon collision";
			}
			stBlackText.active = false;
		}
		else 
		{
			sysBlackText.active = false; 
		}
	}
}
