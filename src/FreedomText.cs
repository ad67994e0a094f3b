/*
 * Sets a localized notice about a conflict with another app, then closes the application three
 * seconds after this object starts updating.
 */
using UnityEngine;

public class FreedomText : MonoBehaviour {
	

	public SysFontText sysFreedomText;

	float fTime;

	// Use this for initialization
	void Start () {
		LanguageCheck ();
	}
	

	private void LanguageCheck()
	{
		// On other platforms the text component keeps whatever text it already had.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Application.systemLanguage == SystemLanguage.Korean)
			{
				sysFreedomText.Text = "프리덤 앱과 충돌이 일어났습니다.";
				Debug.Log("여기");
			}
			else if (Application.systemLanguage == SystemLanguage.Arabic)
			{
				sysFreedomText.Text = "الصراع مع التطبيق الحرية حدث";
			}
			else if (Application.systemLanguage == SystemLanguage.Japanese)
			{
				sysFreedomText.Text = "Freedom のアプリとの\n競合が発生しました";
			}
			else if (Application.systemLanguage == SystemLanguage.Chinese)
			{
				sysFreedomText.Text = "冲突与Freedom的应用程序发生";
			}
			else if (Application.systemLanguage == SystemLanguage.French)
			{
				sysFreedomText.Text = "Conflit avec l'application de\nFreedom a eu lieu";
			}
			else
			{
				// Every system language not listed above falls back to English.
				sysFreedomText.Text = "Conflict with the freedom app occurred.";
			}
		}
	}

	// Update is called once per frame
	void Update () {
		fTime =  fTime + Time.deltaTime;
		// fTime is never reset, so from 3 seconds on each frame logs and calls Application.Quit
		// again until the process exits.
		if(fTime >= 3.0f)
		{
			Debug.Log("Freedom");
			Application.Quit();
		}
	}
}
