/*
 * Counts down, once per frame, the minutes and seconds until the next heart and shows them as
 * mm:ss, using the hour and minute saved in PlayerPrefs and GlobalData.mHeartPlusTime. When the
 * display reaches 00:00 it sets a flag, and 0.2 seconds of accumulated time later it asks the
 * current scene's manager to run HeartCheck. The object turns itself off once three or more hearts
 * are held.
 */
using UnityEngine;
using System.Text;

public class HeartPlusTime : MonoBehaviour {
    GlobalData mGlobalData;
    public SpriteText mHeartPlusText;

    StringBuilder sb;
    int tempHour;
    int tempMinute;
    int tempSecond;
    float mTime = 0;
    bool isTimeCheck = false;

    // Use this for initialization
    void Start () {
        mGlobalData = GlobalData.GetInstance();
        sb = new StringBuilder();
    }

    void Update() {
        if(mGlobalData.mHeartCnt >= 3) {
            this.gameObject.SetActive(false);
        }

        if (this.gameObject.activeSelf) {
            if (isTimeCheck) {
                mTime += Time.deltaTime;
                if (mTime >= 0.2f) {
                    if (Application.loadedLevelName.Equals("MainGame")) {
                        GameObject.Find("MainGameMgr").GetComponent<MainGameMgr>().HeartCheck();
                    } else {
                        GameObject.Find("MainMenuMgr").GetComponent<MainMenuMgr>().HeartCheck();
                    }
                    isTimeCheck = false;
                }
            }

            // Wraps a negative hour difference past midnight and turns the gap into elapsed
            // minutes. Saved 23:50 and now 00:10 give tempHour 1 and 60 - (50 - 10) = 20, which
            // the fold below makes 0; with mHeartPlusTime 20 the display then shows 19.
            if (System.DateTime.Now.Hour - PlayerPrefs.GetInt("Hour") < 0) {
                tempHour = 24 + (System.DateTime.Now.Hour - PlayerPrefs.GetInt("Hour"));
                tempMinute = PlayerPrefs.GetInt("Minute") - (System.DateTime.Now.Minute);
                tempMinute = (tempHour * 60) - tempMinute;
            } else {
                tempHour = System.DateTime.Now.Hour - PlayerPrefs.GetInt("Hour");
                tempMinute = PlayerPrefs.GetInt("Minute") - (System.DateTime.Now.Minute);
                tempMinute = (tempHour * 60) - tempMinute;
            }

            // Folds the elapsed minutes into a 20-minute cycle. This only covers values below 100.
            if (tempMinute >= 80) {
                tempMinute -= 80;
            } else if (tempMinute >= 60) {
                tempMinute -= 60;
            } else if (tempMinute >= 40) {
                tempMinute -= 40;
            } else if (tempMinute >= 20) {
                tempMinute -= 20;
            }

            tempMinute = (mGlobalData.mHeartPlusTime - tempMinute - 1);
            if(tempMinute < 0) {
                tempMinute = Mathf.Abs(tempMinute);
            }

            tempSecond = (59 - (System.DateTime.Now.Second));

            // Pads a single digit with a leading zero, since tempMinute * 10 < 100 holds only
            // below 10, so 7 becomes 07.
            if (tempMinute * 10 < 100) {
                sb.Append(0);
            }
            sb.Append(tempMinute);
            sb.Append(":");

            if (tempSecond * 10 < 100) {
                sb.Append(0);
            }
            sb.Append(tempSecond);
            mHeartPlusText.Text = sb.ToString();
            // sb is a field reused every frame, so it must be emptied here or the text would pile
            // up.
            sb.Remove(0, sb.Length);

            if(tempMinute == 0 && tempSecond == 0) {
                isTimeCheck = true;
            }
        }
    }
}
