/*
 * Watches the shared quark total and, once it reaches 18, clears the remaining printed blocks one
 * per frame. It then runs a one-time three-overlap bonus: effects, sound, a doubled score and, in
 * network play, a game-over flag. Update also times the resulting particle effect and resets the
 * overlap flags after 5.7 seconds.
 */
using UnityEngine;

public class BluePrintBlock02 : MonoBehaviour {
    private GlobalData mGlobalData;

    public GameObject mThreeOverLap;    
    public GameObject[] mStarBackGround = new GameObject[6];
    public AudioClip mSound;
    public GameObject mStarEffect2;
    public GameObject mStarEffect;
    public GameObject mScoreText;

    private float time = 0.0f;
    /// <summary>
    /// True while the overlap particle effect is running; time accumulates only while it is set.
    /// </summary>
    private bool isParticle = false;

    void Start()
    {
        mGlobalData = GlobalData.GetInstance();
    }
 
	// Update is called once per frame
	void Update () {

        if(isParticle == true) {   

            // In Bluetooth or Google multiplayer, the overlap flag is held false every frame while
            // the effect plays.
            if (GlobalData.mBluetoothCheck || GlobalData.mGoogleMultiCheck) {
                mGlobalData.isThreeOverLap = false;
            }

            time += Time.deltaTime;

            if(time > 5.7f) {
                mThreeOverLap.particleSystem.Stop();
                mGlobalData.BluePrintBlockMoveCheck = true;
                isParticle = false;
                time = 0;
                mThreeOverLap.SetActive(false);
                mGlobalData.isThreeOverLap = false;
                mGlobalData.isThreeOverLapClear = false;
            }
        }

        // The counter is reset to 0 further down, so the bonus runs once each time the total
        // reaches 18.
        if (mGlobalData.PrintQuarkTotalCnt >= 18) {

            // Returning after each removal clears one tagged block per frame, blue ones before
            // red, each worth 50 to both scores; the bonus waits until none are left.
            if (GameObject.FindWithTag("PrintBlue") != null) {
                mGlobalData.TotalScore += 50;
                mGlobalData.mClearScore += 50;
                Destroy(GameObject.FindWithTag("PrintBlue"));                                              
                return;
            }


            if (GameObject.FindWithTag("PrintRed") != null) {
                mGlobalData.TotalScore += 50;
                mGlobalData.mClearScore += 50;
                Destroy(GameObject.FindWithTag("PrintRed"));                
                return;
            }

            mGlobalData.mThreeOverLap = true;

            // RandomRange with int arguments excludes the upper bound, so the index runs from 0 to
            // 5, matching the six background slots.
            for (int i = 0; i < 2; i++) {
              
               mStarEffect.SetActive(true);
               Instantiate(mStarBackGround[Random.RandomRange(0, 6)], 
                                            new Vector3(Random.RandomRange(-330, 330), Random.RandomRange(-500, 500), 80), 
                                            Quaternion.identity); 
            }
            
            mThreeOverLap.SetActive(true);
            mThreeOverLap.particleSystem.Play();
            mGlobalData.BluePrintBlockMoveCheck = false;
            Time.timeScale = 1;
            isParticle = true;

            // 3개 이상 겹침
            mGlobalData.isThreeOverLap = true;

            PlayerPrefs.SetString("SpeedDwon", "true");
            
            if(GlobalData.mPlaySoundCheck == true)
                AudioSource.PlayClipAtPoint(mSound, this.transform.position);

            mStarEffect2.SetActive(true);            
            mGlobalData.PrintQuarkTotalCnt = 0;
            mGlobalData.BluePrintBlockMoveCheck = true;
            GlobalData.mGameLvTime = 0;
            // The clear score and the overlap total each gain the current score, then the score
            // doubles; for example, 300 becomes 600 and both of the others gain 300.
            mGlobalData.mClearScore += mGlobalData.TotalScore;

            mGlobalData.TotalOverLapScore02 += mGlobalData.TotalScore;
            mGlobalData.TotalScore += mGlobalData.TotalScore;
            mGlobalData.TotalOverLapClear02++;            
            mScoreText.SetActive(true);

            // Bluetooth takes precedence; the Google flag is set only when Bluetooth play is off.
            if (GlobalData.mBluetoothCheck) {                             
                GlobalData.mBluetoothGameOver = true;              
            }

            else if (GlobalData.mGoogleMultiCheck) {
                  
                 GlobalData.mGoogleMultiGameOver = true;
            }
        }
    }
}
