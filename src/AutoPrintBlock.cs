/*
 * On the object named BluePrintBlock, once nine or more children exist and 0.5 s have passed, it
 * marks the print block as moving and shows an effect. It then steps every blue and red print
 * quark's two hit-effect renderers down one stage, destroying quarks that show no hit. Each step
 * down decrements that quark's PrintQuarkCnt.
 */
using UnityEngine;

public class AutoPrintBlock : MonoBehaviour {

	void Start () {
		
		mGlobalData = GlobalData.GetInstance ();
		mBluePrintBlock = GameObject.Find ("BluePrintBlock");
	
	}

	void Update () {
		
		// The timer runs on any object with this component while the print holds nine or more
		// children, but only BluePrintBlock acts on it.
		if (mBluePrintBlock.transform.childCount >= 9) {
			//ブロックの消去判定
			//お手本ブロック上のクォークが生成きったら移動を開始するのだが、
			//ブラックの消去判定だと以下のエラーが来るため、待つ仕様としている
			//	NullReferenceException: Object reference not set to an instance of an object
			//” AutoPrintBlock.Update () (at Assets/AutoPrintBlock.cs:21)
			
			mQuarkDeleteWaitTime += Time.deltaTime;

			//ブロック上にあるクォークが全部消去された判定を取る
			if (gameObject.transform.name.Equals ("BluePrintBlock") && 
			    mQuarkDeleteWaitTime >= 0.5f) {
						//お手本ブロックも動かす可能性
						mGlobalData.BluePrintBlockMoveCheck = true;

						mPrintBlockEffect00.renderer.enabled = true;
						// The reset makes the stage step repeat every 0.5 s while the child count
						// stays at nine or more.
						mQuarkDeleteWaitTime = 0;

						BluePrintQuark mBluePrintQuark;
						
						// GetComponentsInChildren returns the object's own transform at index 0
						// plus all descendants, so the tag tests pick the quarks out. The loop
						// bound is 1 + 4 per direct child, e.g. indices 0 to 36 for 9 children.
						Transform[] trs = gameObject.GetComponentsInChildren<Transform>();

						for (int i = 0; i < gameObject.transform.childCount*4+1; i++) {


							//青
							if (trs [i].CompareTag ("PrintBlue")) {

								//あたり判定エフェクトの表示が一つもない場合、Destroyにて消去する
								if (!trs [i].transform.Find ("QuarkBlueHit01").renderer.enabled && 
								    !trs [i].transform.Find ("QuarkBlueHit02").renderer.enabled) {
												// Destroy is deferred to the end of the frame, so
												// the Find calls below still work on this quark in
												// this iteration.
												Destroy (trs [i].gameObject);
								}
								
								//上のDestroyとは別に、回りに影響を与える必要から、上記の判定に
								//入る前に、あたり判定エフェクトの表示の数で全部移動したかどうかの判定を取る
								if (trs [i].transform.Find ("QuarkBlueHit01").renderer.enabled) {
												trs [i].transform.Find ("QuarkBlueHit01").renderer.enabled = false;
												trs [i].transform.Find ("QuarkBlueHit02").renderer.enabled = false;
						
												mBluePrintQuark = (BluePrintQuark)trs [i].GetComponent (typeof(BluePrintQuark));
						
												mBluePrintQuark.PrintQuarkCnt--;
								}

								if (trs [i].transform.Find ("QuarkBlueHit02").renderer.enabled) {
												trs [i].transform.Find ("QuarkBlueHit01").renderer.enabled = true;
												trs [i].transform.Find ("QuarkBlueHit02").renderer.enabled = false;
						
												mBluePrintQuark = (BluePrintQuark)trs [i].GetComponent (typeof(BluePrintQuark));
						
												mBluePrintQuark.PrintQuarkCnt--;
								}
							}
							//赤
							if (trs [i].CompareTag ("PrintRed")) {
				
								if (!trs [i].transform.Find ("QuarkRedHit01").renderer.enabled && !trs [i].transform.Find ("QuarkRedHit02").renderer.enabled) {
										Destroy (trs [i].gameObject);
								}
				
								if (trs [i].transform.Find ("QuarkRedHit01").renderer.enabled) {
										trs [i].transform.Find ("QuarkRedHit01").renderer.enabled = false;
										trs [i].transform.Find ("QuarkRedHit02").renderer.enabled = false;
						
										mBluePrintQuark = (BluePrintQuark)trs [i].GetComponent (typeof(BluePrintQuark));
						
										mBluePrintQuark.PrintQuarkCnt--;
								}
				
								if (trs [i].transform.Find ("QuarkRedHit02").renderer.enabled) {
										trs [i].transform.Find ("QuarkRedHit01").renderer.enabled = true;
										trs [i].transform.Find ("QuarkRedHit02").renderer.enabled = false;
						
										mBluePrintQuark = (BluePrintQuark)trs [i].GetComponent (typeof(BluePrintQuark));
						
										mBluePrintQuark.PrintQuarkCnt--;
								}
							}
						}
				}
		}
	}

	public GameObject mPrintBlockEffect00;
	private GlobalData mGlobalData;
	private float mQuarkDeleteWaitTime;

	private GameObject mBluePrintBlock;
}
