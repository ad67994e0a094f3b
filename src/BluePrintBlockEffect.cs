/*
 * While the renderer is shown, fades the material colour's alpha at mAlpha per second, then
 * restores full alpha and hides the renderer, so each re-show starts opaque; with mAlpha 2, it
 * fades out in half a second.
 */
using UnityEngine;

public class BluePrintBlockEffect : MonoBehaviour {

    public float mAlpha = 0.0f;
    private Color mColor;
    
	// Use this for initialization
	void Start () {
        mColor = this.renderer.material.GetColor("_Color");
    }
	
	// Update is called once per frame
	void Update () {
	    if(this.transform.renderer.enabled == true) {
            mColor.a -= Time.deltaTime * mAlpha;
            this.renderer.material.SetColor("_Color", mColor);

            if (mColor.a <= 0) {
                mColor.a = 1;
                this.renderer.material.SetColor("_Color", mColor);
                this.transform.renderer.enabled = false;
            }
        }
	}
}
