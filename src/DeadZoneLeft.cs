/*
 * Watches a grid of probe points to the right of this object every frame and ends the game on the
 * left side once colliders hold one of several arrangements for four seconds of accumulated time.
 * Update first raises a one-time tutorial flag. It then skips all probing while GlobalData reports
 * BluePrintBlockMoveCheck or isBlackQuarkCreate. A stricter first arrangement ends the game
 * directly and returns. Otherwise a set of looser arrangements counts time only while the left and
 * upper zone objects are active. Both paths share the mCheckWaitTime accumulator, use
 * GlobalData.isEndSound to keep the end sound to one play, spawn mDeadPointEffect markers and set
 * static GlobalData game-over flags.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// All probe origins are offsets from this object's transform, so moving the object moves the whole
/// probe grid with it.
/// </summary>
public class DeadZoneLeft : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start and dereferenced every Update; Unity runs Start before the first Update of
    /// an enabled component, so it is set by then.
    /// </summary>
    private GlobalData mGlobalData;
    /// <summary>
    /// Only mZoneLeft and mZoneUp are read in this class. The looser arrangements count time only
    /// while both are active in themselves, since activeSelf ignores the state of their parents.
    /// </summary>
    public GameObject mZoneLeft;
    public GameObject mZoneRight;
    public GameObject mZoneUp;
    /// <summary>
    /// Played instead of mEndSound when the current total score is above the stored MyHighScore.
    /// </summary>
    public AudioClip mHighScoreEndSound;
    public AudioClip mEndSound;
    /// <summary>
    /// Prefab spawned as a marker at fixed world positions, not at positions relative to this
    /// object.
    /// </summary>
    public GameObject mDeadPointEffect;

    /// <summary>
    /// Seconds accumulated while an arrangement holds; compared with mCheckTime and set back to
    /// zero when the threshold is reached.
    /// </summary>
    private float mCheckWaitTime;
    /// <summary>
    /// Starts at 0. The first counting frame sets it to 4 before the comparison runs, so every
    /// comparison sees 4.
    /// </summary>
    private int mCheckTime;
    private float mTime;
    /// <summary>
    /// Becomes true on the first counting frame and is never cleared in this class.
    /// </summary>
    private bool mGameOverCheck = false;

    private void Start()
    {
        mGlobalData = GlobalData.GetInstance();

        // The accumulator starts empty, so no arrangement can trigger before four seconds of
        // qualifying frames.
        mCheckWaitTime = 0f;
    }

    private void Update()
    {
        // Runs every frame: unless the stored preference already reads "true", it raises
        // isDeadZoneTutorial once and stores "true", so later frames skip this.
        if (PlayerPrefs.GetString("TutorialDeadZone").Equals("true") == false)
        {
            mGlobalData.isDeadZoneTutorial = true;
            PlayerPrefs.SetString("TutorialDeadZone", "true");
        }

        if (mGlobalData.BluePrintBlockMoveCheck == false && mGlobalData.isBlackQuarkCreate == false)
        {
            // Every ray starts 10 units in front of this object on z. Rays from x+161 and x+223
            // cast 15 units right, and the ray from x+335 casts 25 units left, across rows at
            // y-50, y and y+50.
            RaycastHit hit;
            // First arrangement: the middle cell at x+161 is empty, the cells above and below it
            // are filled, and the middle row further right is filled. Example: a miss at (161,0)
            // with hits at (161,-50), (161,+50) and the leftward ray from (335,0) starts the
            // timer. Any failed test falls through to the looser checks below.
            if (!Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y, transform.position.z + 10), Vector3.right, out hit, 15f))
            {
                if (Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y - 50, transform.position.z + 10), Vector3.right, out hit, 15f))
                {
                    if (Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y + 50, transform.position.z + 10), Vector3.right, out hit, 15f))
                    {
                        if (Physics.Raycast(new Vector3(transform.position.x + 223, transform.position.y, transform.position.z + 10), Vector3.right, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x + 335, transform.position.y, transform.position.z + 10), Vector3.left, out hit, 25f))
                        {
                            // Time accumulates only on frames where a pattern holds (the second
                            // one while its zones are active); any other frame, a game-over or a
                            // pause sets it back to zero.
                            mCheckWaitTime = mCheckWaitTime + Time.deltaTime;

                            // The two conditions are exact opposites while mGameOverCheck is
                            // false, so one of them always fires on the first counting frame. At
                            // 60 frames per second, reaching 4 seconds takes about 240 qualifying
                            // frames.
                            if(mGameOverCheck == false && GlobalData.mSlideUp == true || GlobalData.mSlideDown == true
                                || GlobalData.mSlideLeft == true || GlobalData.mSlideRight == true)
                            {
                                mCheckTime = 4;
                                mGameOverCheck = true;
                            }
                            else if(mGameOverCheck == false && GlobalData.mSlideUp == false && GlobalData.mSlideDown == false
                                && GlobalData.mSlideLeft == false && GlobalData.mSlideRight == false)
                            {
                                mCheckTime = 4;
                                mGameOverCheck = true;
                            }

                            if (mCheckWaitTime >= mCheckTime)
                            {
                                // Set on every trigger, even when the sound and marker below are
                                // skipped.
                                mGlobalData.isDeadZone = true;
                                // isEndSound lives in the shared GlobalData instance, so once
                                // either dead zone script sets it, neither plays a sound again
                                // while it stays true.
                                if (mGlobalData.isEndSound == false)
                                {
                                    // No end sound at all while mGoogleMultiCheck or
                                    // mBluetoothCheck is set; mPlaySoundCheck then controls
                                    // whether the chosen clip plays.
                                    if (GlobalData.mGoogleMultiCheck == false && GlobalData.mBluetoothCheck == false)
                                    {
                                        // Example: stored 1200 and total 1500 plays the high-score
                                        // clip; a total equal to the stored value plays mEndSound.
                                        if (PlayerPrefs.GetInt("MyHighScore") < mGlobalData.mTotalScore)
                                        {
                                            if(GlobalData.mPlaySoundCheck == true)
                                            {
                                                AudioSource.PlayClipAtPoint(mHighScoreEndSound, this.transform.position, 1f);
                                            }
                                        }
                                        else
                                        {
                                            if(GlobalData.mPlaySoundCheck == true)
                                            {
                                                AudioSource.PlayClipAtPoint(mEndSound, this.transform.position, 1f);
                                            }
                                        }
                                    }
                                
                                    // Unity gives instantiated copies a "(Clone)" suffix, so this
                                    // skips the marker while a GameOverCore copy exists in the
                                    // scene.
                                    if (GameObject.Find("GameOverCore(Clone)") == null)
                                    {
                                        Instantiate(mDeadPointEffect, new Vector3(-52, 180, 69), Quaternion.identity);
                                    }

                                    mGlobalData.isEndSound = true;
                                }
                                // Clearing the accumulator means a still-held arrangement needs
                                // another four seconds before this block runs again.
                                mCheckWaitTime = 0;
                                GlobalData.mGameOverCheck = true;
                                GlobalData.isDeadGameOver = true;
                            }
                            // Returning skips the looser checks and their resets, so on later
                            // frames of this arrangement the accumulator keeps growing.
                            return;
                        }
                    }
                }
            }
            // Looser arrangements, any one of which is enough. (1) Middle x+161 is empty over a
            // filled lower cell, with the middle row filled further right. (2) Upper x+161 is
            // empty, a lower or middle x+161 cell is filled, and the upper row is filled further
            // right. (3) The upper ray from x+223 misses while the leftward upper ray from x+335
            // hits, over a filled middle or lower x+223 cell. (4) The same tests as (2) in a
            // different order.
            if ((Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y, transform.position.z + 10), Vector3.right, out hit, 15f) == false
                    && Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y - 50, transform.position.z + 10), Vector3.right, out hit, 15f) == true
                    && (Physics.Raycast(new Vector3(transform.position.x + 223, transform.position.y, transform.position.z + 10), Vector3.right, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x + 335, transform.position.y, transform.position.z + 10), Vector3.left, out hit, 25f)))
                || (Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y + 50, transform.position.z + 10), Vector3.right, out hit, 15f) == false
                    && (Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y, transform.position.z + 10), Vector3.right, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y - 50, transform.position.z + 10), Vector3.right, out hit, 15f))
                    && (Physics.Raycast(new Vector3(transform.position.x + 223, transform.position.y + 50, transform.position.z + 10), Vector3.right, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x + 335, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 25f)))
                || (Physics.Raycast(new Vector3(transform.position.x + 223, transform.position.y + 50, transform.position.z + 10), Vector3.right, out hit, 15f) == false
                    && Physics.Raycast(new Vector3(transform.position.x + 335, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 25f) == true
                    && (Physics.Raycast(new Vector3(transform.position.x + 223, transform.position.y, transform.position.z + 10), Vector3.right, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x + 223, transform.position.y - 50, transform.position.z + 10), Vector3.right, out hit, 15f)))
                || (Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y + 50, transform.position.z + 10), Vector3.right, out hit, 15f) == false
                    && (Physics.Raycast(new Vector3(transform.position.x + 223, transform.position.y + 50, transform.position.z + 10), Vector3.right, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x + 335, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 25f))
                    && (Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y, transform.position.z + 10), Vector3.right, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y - 50, transform.position.z + 10), Vector3.right, out hit, 15f))))
            {
                // When the arrangement holds but either zone is inactive, the else below drops the
                // partial count.
                if (mZoneLeft.activeSelf == true && mZoneUp.activeSelf == true)
                {
                    mCheckWaitTime = mCheckWaitTime + Time.deltaTime;

                    if (mGameOverCheck == false && GlobalData.mSlideUp == true || GlobalData.mSlideDown == true
                        || GlobalData.mSlideLeft == true || GlobalData.mSlideRight == true)
                    {
                        mCheckTime = 4;
                        mGameOverCheck = true;
                    }
                    else if (mGameOverCheck == false && GlobalData.mSlideUp == false && GlobalData.mSlideDown == false
                        && GlobalData.mSlideLeft == false && GlobalData.mSlideRight == false)
                    {
                        mCheckTime = 4;
                        mGameOverCheck = true;
                    }

                    if (mCheckWaitTime >= mCheckTime)
                    {
                        // This branch runs while either side's up flag is false, and the else runs
                        // only when both are set. Once this side has fired but the right side has
                        // not, later triggers set isDeadZone and the flags below with no sound or
                        // marker.
                        if (mGlobalData.isLeftUpDeadZone == false || mGlobalData.isRightUpDeadZone == false)
                        {
                            mGlobalData.isDeadZone = true;
                            if (mGlobalData.isLeftUpDeadZone == false)
                            {
                                if (mGlobalData.isEndSound == false)
                                {
                                    if (GlobalData.mGoogleMultiCheck == false && GlobalData.mBluetoothCheck == false)
                                    {
                                        if (PlayerPrefs.GetInt("MyHighScore") < mGlobalData.mTotalScore)
                                        {
                                            if(GlobalData.mPlaySoundCheck == true)
                                            {
                                                AudioSource.PlayClipAtPoint(mHighScoreEndSound, this.transform.position, 1f);
                                            }
                                        }
                                        else
                                        {
                                            if(GlobalData.mPlaySoundCheck == true)
                                            {
                                                AudioSource.PlayClipAtPoint(mEndSound, this.transform.position, 1f);
                                            }
                                        }
                                    }

                                    mGlobalData.isEndSound = true;
                                }

                                // Set before the marker probes, so this side's sound and markers
                                // occur at most once while the flag stays true.
                                mGlobalData.isLeftUpDeadZone = true;

                                // Markers go only on probe cells that are empty: middle x+161 at
                                // (-52,182), upper x+161 at (-52,232), and upper x+211 at (0,232).
                                if (Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y, transform.position.z + 10), Vector3.right, out hit, 15f) == false)
                                {
                                    Instantiate(mDeadPointEffect, new Vector3(-52, 182, 69), Quaternion.identity);
                                }

                                if (Physics.Raycast(new Vector3(transform.position.x + 161, transform.position.y + 50, transform.position.z + 10), Vector3.right, out hit, 15f) == false)
                                {
                                    Instantiate(mDeadPointEffect, new Vector3(-52, 232, 69), Quaternion.identity);
                                }

                                if (Physics.Raycast(new Vector3(transform.position.x + 211, transform.position.y + 50, transform.position.z + 10), Vector3.right, out hit, 15f) == false)
                                {
                                    Instantiate(mDeadPointEffect, new Vector3(0, 232, 69), Quaternion.identity);
                                }
                            }                                   
                        }
                        else
                        {
                            // Both sides have already fired. Here the marker at (-52,232) is
                            // spawned outside the isEndSound guard, on any trigger where no
                            // GameOverCore copy exists.
                            mGlobalData.isDeadZone = true;
                            if (mGlobalData.isEndSound == false)
                            {
                                if (GlobalData.mGoogleMultiCheck == false && GlobalData.mBluetoothCheck == false)
                                {
                                    if (PlayerPrefs.GetInt("MyHighScore") < mGlobalData.mTotalScore)
                                    {
                                        if(GlobalData.mPlaySoundCheck == true)
                                        {
                                            AudioSource.PlayClipAtPoint(mHighScoreEndSound, this.transform.position, 1f);
                                        }
                                    }
                                    else
                                    {
                                        if(GlobalData.mPlaySoundCheck == true)
                                        {
                                            AudioSource.PlayClipAtPoint(mEndSound, this.transform.position, 1f);
                                        }
                                    }
                                }    
                                
                                mGlobalData.isEndSound = true;
                            }

                            if(GameObject.Find("GameOverCore(Clone)") == null)
                            {
                                Instantiate(mDeadPointEffect, new Vector3(-52, 232, 69), Quaternion.identity);
                            }
                        }

                        // This path sets isDeadGameOver and mLeftOverCheck, but not
                        // GlobalData.mGameOverCheck, which only the first arrangement sets.
                        mCheckWaitTime = 0;
                        GlobalData.isDeadGameOver = true;
                        GlobalData.mLeftOverCheck = true;
                    }
                }
                else
                {
                    mCheckWaitTime = 0f;
                }
            }
            else
            {
                // No arrangement holds this frame, so the count starts over next time one does.
                mCheckWaitTime = 0f;
            }
        }
        else
        {
            mCheckWaitTime = 0f;
        }
    }
}
