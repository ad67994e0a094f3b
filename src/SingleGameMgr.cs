/*
 * Runs a timed transition out of the menu, driven by fTime accumulated in Update. Menu items slide
 * off at fSpeed units per second, and after 0.5 seconds the blueprint background and direction
 * markers are shown. The background then fades in while all nine prize objects fade out. After 6
 * seconds the overlay is hidden and "MainGame" loads.
 */
using UnityEngine;

public class SingleGameMgr : MonoBehaviour {

	public GameObject goSingleMgr;
	public GameObject goStoreShop;
	public GameObject goShowHeart;
	public GameObject goRanking;
	public GameObject goSinglePlay;
	public GameObject goSetting;
	public GameObject goMultiPlay;
	public GameObject goTitle;
	public GameObject[] goPos = new GameObject[4];
	public GameObject goDwonPos;
	public GameObject goLeftPos;
	public GameObject goRightPos;
	public GameObject goUpPos;

	public GameObject[] goPrize1 = new GameObject[3];
	public GameObject[] goPrize2 = new GameObject[3];
	public GameObject[] goPrize3 = new GameObject[3];

	public GameObject goSingleBackground;
	public GameObject goBluePrintBlueLine;
	public GameObject goThreeOverLap;
	public GameObject mBluePrintQuark;
	Color mColor;
	Color mPrizeColor;
	float fTime;

	float fSpeed = 350.0f;
	
	// Use this for initialization
	void Start () {
		// Overwrites the prefab reference with the spawned instance, so the later SetActive acts
		// on the clone.
		goThreeOverLap = (GameObject)GameObject.Instantiate(goThreeOverLap, new Vector3(0, 180.0f, 5), Quaternion.identity);
		// Only alpha is set; RGB stays at its default of 0, so the background rises from
		// transparent black.
		mColor.a = 0;
		// The tint read from the middle prize of goPrize1 becomes the shared starting tint for all
		// three prize arrays.
		mPrizeColor = goPrize1[1].renderer.material.GetColor("_TintColor");
	}
	
	// Update is called once per frame
	void Update () {

		fTime += Time.deltaTime;

		// This block runs every frame after 0.5 seconds. The blueprint cleanup inside it happens
		// once, because it deactivates mBluePrintQuark.
		if(0.5f < fTime)        
		{
			if(mBluePrintQuark.activeSelf == true)
			{
				for(int i=0; i<4; ++i)
				{
					goPos[i].SetActive(false);
				}
				
				GameObject goBlockPre = GameObject.Find("Block(Clone)");
				goBlockPre.SetActive(false);
				mBluePrintQuark.SetActive(false);
			}
			goBluePrintBlueLine.SetActive(true);
			goSingleBackground.SetActive(true);
			goDwonPos.SetActive(true);
			goLeftPos.SetActive(true);
			goRightPos.SetActive(true);
			goUpPos.SetActive(true);
		}
		
		if(goSingleBackground.activeSelf == true)
		{
			if(mColor.a <= 1.0f)
			{
				// At 0.4 per second, alpha passes 1 about 2.5 seconds after the background
				// appears. It can overshoot 1 by one frame's step.
				mColor.a += Time.deltaTime * 0.4f;
				goSingleBackground.renderer.material.color = mColor;
			}
		}
		
		if(mPrizeColor.a >= 0.0f)
		{
			// At 0.18 per second, a starting alpha of 1 reaches 0 after about 5.6 seconds, just
			// before the 6 second scene change.
			mPrizeColor.a -= Time.deltaTime * 0.18f;
			for(int i = 0; i < 3; ++i)
			{
				goPrize1[i].renderer.material.SetColor("_TintColor", mPrizeColor);
				goPrize2[i].renderer.material.SetColor("_TintColor", mPrizeColor);
				goPrize3[i].renderer.material.SetColor("_TintColor", mPrizeColor);
			}
		}
		
		
		goStoreShop.transform.Translate(Vector3.right * fSpeed * Time.deltaTime);
		goShowHeart.transform.Translate(Vector3.right * fSpeed * Time.deltaTime);
		goRanking.transform.Translate(Vector3.left * fSpeed * Time.deltaTime);
		goSinglePlay.transform.Translate(Vector3.left * fSpeed * Time.deltaTime);
		goSetting.transform.Translate(Vector3.right * fSpeed * Time.deltaTime);
		goMultiPlay.transform.Translate(Vector3.left * fSpeed * Time.deltaTime);
		goTitle.transform.Translate(Vector3.up * fSpeed * Time.deltaTime);
		
		// The scene loads on the first frame after 6 seconds.
		if(fTime > 6.0f)
		{
			goThreeOverLap.SetActive(false);
			Application.LoadLevel("MainGame");
		}
	}
}
