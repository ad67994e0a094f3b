/*
 * Shows a blinking start prompt. On Android it uses a SysFontText set to a system-language
 * message, elsewhere a SpriteText, and it deactivates the unused one.
 */
using UnityEngine;

public class StartText : MonoBehaviour {
	public SpriteText stStartText;
	public SysFontText sysStartText;
	
	private float mTime;
	// Use this for initialization
	void Start () {
		LanguageCheck();
	}
	
	// Update is called once per frame
	void Update () {
		// Steps a fixed 0.02 per frame rather than elapsed time, so the prompt toggles every 50
		// frames whatever the frame rate.
		mTime += 0.02f;
		
		if(mTime >= 1.0f){
			if(Application.platform == RuntimePlatform.Android){
				sysStartText.renderer.enabled = !sysStartText.renderer.enabled;	
			}
			else{
				stStartText.renderer.enabled = !stStartText.renderer.enabled;
				}
			
			mTime = 0;
		}
	}
	
	void LanguageCheck(){
		// Languages other than the five listed fall back to the English prompt.
		if(Application.platform == RuntimePlatform.Android){
			if(Application.systemLanguage == SystemLanguage.Korean){
				sysStartText.Text = "화면 터치해서 시작";
			}
			else if(Application.systemLanguage == SystemLanguage.French){
				sysStartText.Text = "touchez pour commencer";
			}
			else if(Application.systemLanguage == SystemLanguage.Arabic){
				sysStartText.Text = "أضغط للبدء";
			}
			else if(Application.systemLanguage == SystemLanguage.Japanese){
				sysStartText.Text = "画面をタッチしてスタート";
			}
			else if(Application.systemLanguage == SystemLanguage.Chinese){
				sysStartText.Text = "点击画面开始";
			}
			else{
				sysStartText.Text = "Touch to start";
			}
			
			stStartText.active = false;
		}
		else{
			sysStartText.active = false;
		}
	}
}
