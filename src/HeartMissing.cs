/*
 * Shows a short-lived notice of how long until the next heart is added, then removes itself. Start
 * dims the object's material to half alpha, works out the minutes and seconds left from the clock
 * saved in PlayerPrefs and GlobalData.mHeartPlusTime, and writes the text to one of two text
 * components while hiding the other. Update counts time and destroys the object after three
 * seconds, or on any left click whose ray hits a collider, restoring full alpha first.
 */
using UnityEngine;
using System.Text;

public class HeartMissing : MonoBehaviour {
    GlobalData mGlobalData;
    public SpriteText mPcHeartText;
    public SysFontText mAndroidHeartText;
    float mTime = 0;

    // Use this for initialization
    void Start () {
        StringBuilder stringBuilder = new StringBuilder();
        mGlobalData = GlobalData.GetInstance();

        // Keeps the material's RGB and sets alpha to 0.5; Update puts alpha back to 1 just before
        // destroying the object.
        GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 0.5f);
        mTime = 0;

        // Minutes left are mHeartPlusTime - 1 minus the minutes since the saved clock, counted across
        // the hour (and past midnight) as HeartPlusTime does and taken within the heart time. Abs
        // keeps the result non-negative. Example: mHeartPlusTime 20, saved 10:50, now 11:05 gives
        // |19 - 15| = 4.
        int passedMinute = (System.DateTime.Now.Hour - PlayerPrefs.GetInt("Hour") + 24) % 24 * 60 + System.DateTime.Now.Minute - PlayerPrefs.GetInt("Minute");
        int leftMinute = System.Math.Abs((mGlobalData.mHeartPlusTime - 1) - passedMinute % mGlobalData.mHeartPlusTime);
        // Seconds left in the current minute, 0 to 59; at second 45 this is 14. Neither value is
        // zero-padded here, so 4 minutes 5 seconds shows as 4:5.
        int leftSecond = 59 - (System.DateTime.Now.Second);

        // On Android with a Korean, Arabic, Japanese or Chinese system language, the system-font
        // text shows the message and the sprite text is hidden. Every other case, on Android or
        // not, uses the sprite text with the English message and hides the system-font text.
        if(Application.platform == RuntimePlatform.Android) {
            if (Application.systemLanguage == SystemLanguage.Korean) {
                stringBuilder.Append("+1 생명 추가 까지\n");
                stringBuilder.Append(leftMinute);
                stringBuilder.Append(":");
                stringBuilder.Append(leftSecond);
                mAndroidHeartText.Text = stringBuilder.ToString();

                mPcHeartText.gameObject.SetActive(false);
            } else if (Application.systemLanguage == SystemLanguage.Arabic) {
                stringBuilder.Append("+1 الحياة \n");
                // The Arabic text puts seconds before minutes.
                stringBuilder.Append(leftSecond);
                stringBuilder.Append(":");
                stringBuilder.Append(leftMinute);
                stringBuilder.Append(" يرجى الانتظار");
                mAndroidHeartText.Text = stringBuilder.ToString();

                mPcHeartText.gameObject.SetActive(false);
            } else if (Application.systemLanguage == SystemLanguage.Japanese) {
                stringBuilder.Append("+1 生命 追加\n");
                stringBuilder.Append(leftMinute);
                stringBuilder.Append(":");
                stringBuilder.Append(leftSecond);
                stringBuilder.Append(" お待ちください");
                mAndroidHeartText.Text = stringBuilder.ToString();

                mPcHeartText.gameObject.SetActive(false);
            } else if (Application.systemLanguage == SystemLanguage.Chinese) {
                stringBuilder.Append("请等待 +1 生命\n");
                stringBuilder.Append(leftMinute);
                stringBuilder.Append(":");
                stringBuilder.Append(leftSecond);
                mAndroidHeartText.Text = stringBuilder.ToString();

                mPcHeartText.gameObject.SetActive(false);
            } else {
                stringBuilder.Append(leftMinute);
                stringBuilder.Append(":");
                stringBuilder.Append(leftSecond);
                stringBuilder.Append(" till +1 life.");
                mPcHeartText.Text = stringBuilder.ToString();

                mAndroidHeartText.gameObject.SetActive(false);
            }
        } else {
            stringBuilder.Append(leftMinute);
            stringBuilder.Append(":");
            stringBuilder.Append(leftSecond);
            stringBuilder.Append(" till +1 life.");
            mPcHeartText.Text = stringBuilder.ToString();
            mAndroidHeartText.gameObject.SetActive(false);
        }

        stringBuilder.Remove(0, stringBuilder.Length);
    }
	
	// Update is called once per frame
	void Update () {
        mTime += Time.deltaTime;
        // mTime starts at 0 in Start and is never reset, so the notice lasts three seconds in
        // total.
        if(mTime >= 3f) {
            GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 1f);

            Destroy(this.gameObject);
        }

        if(Input.GetMouseButtonDown(0)) {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Casts up to 100 units from the main camera through the pointer; any collider hit
            // counts, not only this object's, and dismisses the notice early.
            if(Physics.Raycast(ray, out hit, 100)) {
                if (hit.collider.gameObject) {
                    GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 1f);

                    Destroy(this.gameObject);
                }
            }
        }
	}
}
