/*
 * Mirrors the left dead zone for the right side: it probes points to the left of this object,
 * using negative x offsets and reversed ray directions, and ends the game once colliders hold one
 * of several arrangements for four seconds of accumulated time. It skips all probing while
 * GlobalData reports BluePrintBlockMoveCheck or isBlackQuarkCreate. A stricter first arrangement
 * ends the game directly and returns. Otherwise looser arrangements count time only while the
 * right and upper zone objects are active. It shares GlobalData.isEndSound, isDeadZone and the
 * up-dead-zone flags with the left script, so one end sound covers both sides. It also reads no
 * tutorial preference.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// All probe origins are offsets from this object's transform; the x offsets are the left script's
/// offsets negated.
/// </summary>
public class DeadZoneRight : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start before the first Update and dereferenced every frame after that.
    /// </summary>
    private GlobalData mGlobalData;
    /// <summary>
    /// Only mZoneRight and mZoneUp are read in this class; time counts for the looser arrangements
    /// only while both are active in themselves.
    /// </summary>
    public GameObject mZoneLeft;
    public GameObject mZoneRight;
    public GameObject mZoneUp;
    /// <summary>
    /// Chosen over mEndSound when the current total score is above the stored MyHighScore.
    /// </summary>
    public AudioClip mHighScoreEndSound;
    public AudioClip mEndSound;
    /// <summary>
    /// Spawned at fixed world positions with positive x, mirroring the left script's negative x
    /// markers.
    /// </summary>
    public GameObject mDeadPointEffect;

    /// <summary>
    /// Seconds accumulated while an arrangement holds; set back to zero on a trigger or on any
    /// frame where no arrangement counts.
    /// </summary>
    private float mCheckWaitTime;
    /// <summary>
    /// Starts at 0. The first counting frame sets it to 4 before the comparison, so the threshold
    /// is four seconds.
    /// </summary>
    private int mCheckTime;
    /// <summary>
    /// Becomes true on the first counting frame and is never cleared in this class.
    /// </summary>
    private bool mGameOverCheck = false;

    private void Start()
    {
        mGlobalData = GlobalData.GetInstance();

        mCheckWaitTime = 0f;
    }

    private void Update()
    {
        // While either flag is set, nothing is probed and the final else clears the accumulator.
        if (mGlobalData.BluePrintBlockMoveCheck == false && mGlobalData.isBlackQuarkCreate == false)
        {
            // Rays start 10 units in front of this object on z. Rays from x-161 and x-223 cast 15
            // units left, and the ray from x-335 casts 25 units right, across rows at y-50, y and
            // y+50.
            RaycastHit hit;
            // First arrangement: the middle cell at x-161 is empty, the cells above and below it
            // are filled, and the middle row further left is filled. Example: a miss at (-161,0)
            // with hits at (-161,-50), (-161,+50) and the rightward ray from (-335,0) starts the
            // timer.
            if (!Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y, transform.position.z + 10), Vector3.left, out hit, 15f))
            {
                if (Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y - 50, transform.position.z + 10), Vector3.left, out hit, 15f))
                {
                    if (Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 15f))
                    {
                        if (Physics.Raycast(new Vector3(transform.position.x - 335, transform.position.y, transform.position.z + 10), Vector3.right, out hit, 25f) || Physics.Raycast(new Vector3(transform.position.x - 223, transform.position.y, transform.position.z + 10), Vector3.left, out hit, 15f))
                        {
                            mCheckWaitTime = mCheckWaitTime + Time.deltaTime;

                            // One of the two branches always fires on the first counting frame,
                            // since their conditions are opposites while mGameOverCheck is false.
                            // At 30 frames per second, four seconds is about 120 qualifying
                            // frames.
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

                            // On reaching the threshold, this path sets isDeadZone and both
                            // game-over flags. The sound and marker are added only if no end sound
                            // has been played yet.
                            if (mCheckWaitTime >= mCheckTime)
                            {
                                mGlobalData.isDeadZone = true;
                                if (mGlobalData.isEndSound == false)
                                {
                                    if (GlobalData.mGoogleMultiCheck == false && GlobalData.mBluetoothCheck == false)
                                    {
                                        // Example: stored 800 and total 801 plays the high-score
                                        // clip; a total of 800 or less plays mEndSound.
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

                                    // Skips the marker while a "GameOverCore(Clone)" object is
                                    // present in the scene.
                                    if (GameObject.Find("GameOverCore(Clone)") == null)
                                    {
                                        Instantiate(mDeadPointEffect, new Vector3(52, 180, 69), Quaternion.identity);
                                    }

                                    mGlobalData.isEndSound = true;
                                }
                                // The count restarts, so a still-held arrangement triggers again
                                // only after another four seconds.
                                mCheckWaitTime = 0;
                                GlobalData.mGameOverCheck = true;
                                GlobalData.isDeadGameOver = true;
                            }
                            // Returning leaves the looser checks and resets unreached for this
                            // frame.
                            return;
                        }
                    }
                }
            }
            // Looser arrangements, any one of which is enough. (1) Middle x-161 is empty over a
            // filled lower cell, and both middle rays further left hit. (2) Upper x-161 is empty,
            // a lower or middle x-161 cell is filled, and the upper ray from x-223 hits. (3) The
            // upper ray from x-223 misses while the rightward upper ray from x-335 hits, over a
            // filled middle or lower x-223 cell. (4) Upper x-161 is empty, the upper row further
            // left is filled, and a middle or lower x-161 cell is filled.
            if ((Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y, transform.position.z + 10), Vector3.left, out hit, 15f) == false
                    && Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y - 50, transform.position.z + 10), Vector3.left, out hit, 15f) == true
                    && (Physics.Raycast(new Vector3(transform.position.x - 223, transform.position.y, transform.position.z + 10), Vector3.left, out hit, 15f) && Physics.Raycast(new Vector3(transform.position.x - 335, transform.position.y, transform.position.z + 10), Vector3.right, out hit, 25f)))
                || (Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 15f) == false
                    && (Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y - 50, transform.position.z + 10), Vector3.left, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y, transform.position.z + 10), Vector3.left, out hit, 15f))
                    && (Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x - 223, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 15f)))
                || (Physics.Raycast(new Vector3(transform.position.x - 223, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 15f) == false
                    && Physics.Raycast(new Vector3(transform.position.x - 335, transform.position.y + 50, transform.position.z + 10), Vector3.right, out hit, 25f) == true
                    && (Physics.Raycast(new Vector3(transform.position.x - 223, transform.position.y, transform.position.z + 10), Vector3.left, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x - 223, transform.position.y - 50, transform.position.z + 10), Vector3.left, out hit, 15f)))
                || (Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 15f) == false
                    && (Physics.Raycast(new Vector3(transform.position.x - 335, transform.position.y + 50, transform.position.z + 10), Vector3.right, out hit, 25f) || Physics.Raycast(new Vector3(transform.position.x - 223, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 15f))
                    && (Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y, transform.position.z + 10), Vector3.left, out hit, 15f) || Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y - 50, transform.position.z + 10), Vector3.left, out hit, 15f))))
            {
                // When the arrangement holds but either zone is inactive, the else below drops the
                // partial count.
                if (mZoneRight.activeSelf == true && mZoneUp.activeSelf == true)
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
                        // This branch runs while either side's up flag is false. After this side
                        // has fired but the left side has not, later triggers set only isDeadZone
                        // and the flags below.
                        if (mGlobalData.isLeftUpDeadZone == false || mGlobalData.isRightUpDeadZone == false)
                        {
                            mGlobalData.isDeadZone = true;
                            if (mGlobalData.isRightUpDeadZone == false)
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

                                // Set before the marker probes, so this side's markers appear at
                                // most once while the flag stays true.
                                mGlobalData.isRightUpDeadZone = true;

                                // Markers go only on empty probe cells: middle x-161 at (52,182),
                                // upper x-161 at (52,232), and upper x-211 at (0,232).
                                if (Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y, transform.position.z + 10), Vector3.left, out hit, 15f) == false)
                                {
                                    Instantiate(mDeadPointEffect, new Vector3(52, 182, 69), Quaternion.identity);
                                }

                                if (Physics.Raycast(new Vector3(transform.position.x - 161, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 15f) == false)
                                {
                                    Instantiate(mDeadPointEffect, new Vector3(52, 232, 69), Quaternion.identity);
                                }

                                if (Physics.Raycast(new Vector3(transform.position.x - 211, transform.position.y + 50, transform.position.z + 10), Vector3.left, out hit, 15f) == false)
                                {
                                    Instantiate(mDeadPointEffect, new Vector3(0, 232, 69), Quaternion.identity);
                                }
                            }
                            
                        }
                        else
                        {
                            // Both sides have already fired. In this branch the marker sits inside
                            // the isEndSound guard, so it spawns only together with a first end
                            // sound.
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
                                
                                if (GameObject.Find("GameOverCore(Clone)") == null)
                                {
                                    Instantiate(mDeadPointEffect, new Vector3(52, 232, 69), Quaternion.identity);
                                }

                                mGlobalData.isEndSound = true;
                            }

                        }

                        // This path sets isDeadGameOver and mRightOverCheck, but not
                        // GlobalData.mGameOverCheck, which only the first arrangement sets.
                        mCheckWaitTime = 0;
                        GlobalData.isDeadGameOver = true;
                        GlobalData.mRightOverCheck = true;
                    }
                }
                else
                {
                    mCheckWaitTime = 0f;
                }
            }
            else
            {
                // No arrangement holds this frame, so any partial count is discarded.
                mCheckWaitTime = 0f;
            }
        }
        else
        {
            mCheckWaitTime = 0f;
        }
    }
}
