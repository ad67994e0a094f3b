/*
 * Shows the logo scene and, after 0.7 seconds, loads MainGame if the tutorial has not been
 * cleared, or MainMenu otherwise. On Android, Start asks a native Java class through JNI to run
 * its FreedomCheck with the current activity. AndroidToUnity takes a string reply: "Freedom" hides
 * the logo, stops the scene change and shows mFreedom, while any other reply may play the logo
 * sound.
 */
using UnityEngine;

public class Logo : MonoBehaviour {
    public AudioClip mLogoSound;
    public GameObject mLogo;
    public GameObject mFreedom;

    bool isFreedom;

    AndroidJavaObject androidCall;

    float mTime = 0;

    void FreedomCheck() {
        if (Application.platform == RuntimePlatform.Android) {
            try {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                        androidCall = new AndroidJavaClass("com.selsarix.quarkrebirth.UnityPlayerNativeActivity");
                        androidCall.CallStatic("FreedomCheck", jo);
                    }
                }
            }
            catch (System.Exception e) {
                Debug.Log(e.StackTrace);
            }
        }
    }

    void AndroidToUnity(string str) {
        if (str.Equals("Freedom")) {
            isFreedom = true;

            mLogo.SetActive(false);
        } else {
            isFreedom = false;

            Debug.Log(str);
            // A saved "False" turns the shared sound flag off; nothing here turns it back on.
            if (PlayerPrefs.GetString("SoundCheck").Equals("False")) {
                GlobalData.mPlaySoundCheck = false;
            }
            if (GlobalData.mPlaySoundCheck) {
                AudioSource.PlayClipAtPoint(mLogoSound, transform.position, 1f);
            }
        }
    }

    // Use this for initialization
    void Start() {
        FreedomCheck();
    }

    // Update is called once per frame
    void Update() {
        if (!isFreedom) {
            mTime += Time.deltaTime;
            if (mTime >= 0.7f) {
                // An unset TutorialClear key reads as 0, so it loads MainGame.
                if (PlayerPrefs.GetInt("TutorialClear") < 1) {
                    Application.LoadLevel("MainGame");
                } else {
                    Application.LoadLevel("MainMenu");
                }
            }
        } else {
            mFreedom.SetActive(true);
        }
    }
}
