/*
 * Each frame, walks the transforms under this object and steps every child tagged PrintBlue or
 * PrintRed through a two-stage hit display. A lit second hit marker becomes the first, and a lit
 * first marker is switched off. A child with neither marker lit is removed for 50 points. Each
 * step down decrements that child's BluePrintQuark counter.
 */
using UnityEngine;

public class BluePrintBlock01 : MonoBehaviour {
    /// <summary>
    /// Set in Start, which Unity runs before the first Update, so Update can rely on it.
    /// </summary>
    private GlobalData mGlobalData;

    // Use this for initialization
    void Start () {         
        mGlobalData = GlobalData.GetInstance();                                      
	}
	
    
	// Update is called once per frame
	void Update () {        
        // The array starts with this object's own transform, then lists all descendants at any
        // depth, including the hit marker children themselves.
        Transform[] transforms = gameObject.GetComponentsInChildren<Transform>();
        
        // The bound assumes four transforms per direct child plus one for this object; with 3
        // children it visits indices 0 to 12.
        for (int i = 0; i < this.transform.childCount * 4 + 1; i++) {
            if (transforms[i].CompareTag("PrintBlue")) {               
                // Destroy takes effect at the end of the frame, so the checks below still run on
                // this child, but with both markers off none of them match.
                if (transforms[i].transform.Find("QuarkBlueHit01").renderer.enabled == false && 
                    transforms[i].transform.Find("QuarkBlueHit02").renderer.enabled == false) {   
                    mGlobalData.TotalScore += 50;
                    Destroy(transforms[i].gameObject);                    
                }


                // Both markers are cleared here, so if both were lit, the next check sees the
                // second one off and the counter drops only once this frame.
                if (transforms[i].transform.Find("QuarkBlueHit01").renderer.enabled == true) {
                    transforms[i].transform.Find("QuarkBlueHit01").renderer.enabled = false;
                    transforms[i].transform.Find("QuarkBlueHit02").renderer.enabled = false;
                    BluePrintQuark mBluePrintQuark = transforms[i].GetComponent(typeof(BluePrintQuark)) as BluePrintQuark;
                    mBluePrintQuark.PrintQuarkCnt--;                    
                }

                // Trace: with only the second marker lit, this frame lights the first instead, the
                // next frame turns both off, and the frame after removes the child with 50 points.
                if (transforms[i].transform.Find("QuarkBlueHit02").renderer.enabled == true) {
                    transforms[i].transform.Find("QuarkBlueHit01").renderer.enabled = true;
                    transforms[i].transform.Find("QuarkBlueHit02").renderer.enabled = false;
                    BluePrintQuark mBluePrintQuark = transforms[i].GetComponent(typeof(BluePrintQuark)) as BluePrintQuark;
                    mBluePrintQuark.PrintQuarkCnt--;                    
                }
            }

            // Same sequence for red children, using the red marker names and the same
            // BluePrintQuark counter.
            if (transforms[i].CompareTag("PrintRed")) {
                if (transforms[i].transform.Find("QuarkRedHit01").renderer.enabled == false &&
                   transforms[i].transform.Find("QuarkRedHit02").renderer.enabled == false) {
                    mGlobalData.TotalScore += 50;
                    Destroy(transforms[i].gameObject);
                }

                if (transforms[i].transform.Find("QuarkRedHit01").renderer.enabled == true) {
                    transforms[i].transform.Find("QuarkRedHit01").renderer.enabled = false;
                    transforms[i].transform.Find("QuarkRedHit02").renderer.enabled = false;
                    BluePrintQuark mBluePrintQuark = transforms[i].GetComponent(typeof(BluePrintQuark)) as BluePrintQuark;
                    mBluePrintQuark.PrintQuarkCnt--;
                }

                if (transforms[i].transform.Find("QuarkRedHit02").renderer.enabled == true) {
                    transforms[i].transform.Find("QuarkRedHit01").renderer.enabled = true;
                    transforms[i].transform.Find("QuarkRedHit02").renderer.enabled = false;
                    BluePrintQuark mBluePrintQuark = transforms[i].GetComponent(typeof(BluePrintQuark)) as BluePrintQuark;
                    mBluePrintQuark.PrintQuarkCnt--;
                }
            }
        }
	}
}
