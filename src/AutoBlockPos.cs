/*
 * Moves each of four marker objects in step with the block and snaps them back to fixed
 * coordinates when a new block is due. One component runs on every marker and branches on the
 * object's name. The reset is triggered through GlobalData.mAutoPointRePos, which is raised
 * whenever mBlockMakeCheck is true.
 */
using UnityEngine;

public class AutoBlockPos : MonoBehaviour {


	void Start () {

		mBlockDownPos = GameObject.Find("BlockDownPos");
		mPointPos = new Vector3(gameObject.transform.position.x, 
		                          gameObject.transform.position.y, 
		                          gameObject.transform.position.z);
	}
	

	void Update () {
		// mBlockMakeCheck stays true until AutoPlayMgr spawns the next block, so the reset request
		// is re-raised every frame until then.
		if (GlobalData.mBlockMakeCheck) {
			GlobalData.mAutoPointRePos = true;
				}

		PointMove ();
	}
	//各位置を検索してから、移動できる範囲として画面の範囲を設定しています。
	//座標が移動しすぎると位置を上げたしているので、その際も試用しています。（マジックナンバー）	

	void PointMove(){
		
		if (!GlobalData.mSlideUp &&
		    !GlobalData.mSlideDown &&
		    !GlobalData.mSlideLeft &&
		    !GlobalData.mSlideRight) {
			
			// This uses the same -45 gate and 60-units-per-second rate as AutoBlockMgr.BlockMove,
			// so each marker mirrors the block's movement in its direction.
			if (mBlockDownPos.transform.position.y >= -45) {
				
				if(gameObject.name.Equals("BlockLeftPos")){
					
					mPointPos.x += Time.deltaTime * 60;
					
					mPointPos = new Vector3 (mPointPos.x, mPointPos.y, gameObject.transform.position.z);
					
					gameObject.transform.position = mPointPos;
				}
				
				if(gameObject.name.Equals("BlockRightPos")){
					
					mPointPos.x -= Time.deltaTime * 60;
					
					mPointPos = new Vector3 (mPointPos.x, mPointPos.y, gameObject.transform.position.z);
					
					gameObject.transform.position = mPointPos;
				}
				
				if(gameObject.name.Equals("BlockUpPos")){
					
					mPointPos.y -= Time.deltaTime * 60;
					
					mPointPos = new Vector3 (mPointPos.x, mPointPos.y, gameObject.transform.position.z);
					
					gameObject.transform.position = mPointPos;
				}
			}

			// As with the block's downward move, the down marker moves even when the -45 gate
			// fails.
			if(gameObject.name.Equals("BlockDownPos")){
				
				mPointPos.y += Time.deltaTime * 60;
				
				mPointPos = new Vector3 (mPointPos.x, mPointPos.y, gameObject.transform.position.z);
				
				gameObject.transform.position = mPointPos;
			}
				
		}
		
		// These are fixed screen coordinates for the four markers; z is kept from the transform.
		if (GlobalData.mAutoPointRePos) {
			
			if(gameObject.name.Equals("BlockLeftPos")){
				
				mPointPos = new Vector3 (-250, 180, gameObject.transform.position.z);
				gameObject.transform.position = mPointPos;		
			}
			
			if(gameObject.name.Equals("BlockRightPos")){
				
				mPointPos = new Vector3 (250, 180, gameObject.transform.position.z);
				gameObject.transform.position = mPointPos;	
			}
			
			if(gameObject.name.Equals("BlockUpPos")){
				
				mPointPos = new Vector3 (0, 430, gameObject.transform.position.z);
				gameObject.transform.position = mPointPos;	
			}
			
			if(gameObject.name.Equals("BlockDownPos")){
				
				mPointPos = new Vector3 (0, -370, gameObject.transform.position.z);
				gameObject.transform.position = mPointPos;	
				
				// Only the BlockDownPos instance clears the request. While mBlockMakeCheck is
				// still true, Update raises it again next frame, so any marker that ran after the
				// clear resets then.
				GlobalData.mAutoPointRePos = false;
			}
		}
		
	}

	private Vector3 mPointPos;
	private GameObject mBlockDownPos;
}
