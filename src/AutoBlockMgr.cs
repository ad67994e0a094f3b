/*
 * Drives one spawned block in the auto-play demo. Start clears the shared slide and direction
 * flags in GlobalData and picks the block's single approach direction from its position relative
 * to the object tagged PrintBlock. Each frame the block slides toward that target while no slide
 * flag is set, destroys itself once it has no children, and may teleport to one of four marker
 * objects after a delay. Those markers are moved by AutoBlockPos under the same slide flags and
 * the same -45 boundary, so block and markers move in step.
 */
using UnityEngine;


public class AutoBlockMgr : MonoBehaviour {


	void Start () {


		mBlockDownPos = GameObject.Find("BlockDownPos");
		mBlockUpPos = GameObject.Find("BlockUpPos");
		mBlockLeftPos = GameObject.Find("BlockLeftPos");
		mBlockRightPos = GameObject.Find("BlockRightPos");

		transform.name = "Block(Clone)";

		// The position is cached so movement accumulates in mBlockPos rather than being read back
		// from the transform each frame.
		mBlockPos = new Vector3(gameObject.transform.position.x, 
		                       gameObject.transform.position.y, 
		                       gameObject.transform.position.z);

		// All eight flags are cleared before BlockPosCheck, so a direction left over from the
		// previous block cannot carry over; if no branch there matches, all four stay false and
		// BlockMove leaves the block still.
		GlobalData.mSlideUp    = false;
		GlobalData.mSlideDown  = false;
		GlobalData.mSlideLeft  = false;
		GlobalData.mSlideRight = false;

		GlobalData.mBlockPosUp    = false;
		GlobalData.mBlockPosDown  = false;
		GlobalData.mBlockPosLeft  = false;
		GlobalData.mBlockPosRight = false;

		BlockPosCheck ();
	}
	

	void Update () {
		
		BlockMove();
		BlockDestroy();

		AutoWarp ();
	}

	void BlockDestroy(){

		// The flag set here is read by AutoPlayMgr.MakeBlock to spawn the next block, and by
		// AutoBlockPos to reset the markers; Destroy is deferred to the end of the frame, so
		// setting it afterwards still runs.
		if (gameObject.transform.childCount <= 0) {
			Destroy(gameObject);
			GlobalData.mBlockMakeCheck = true;

		}
	}
	//ブロック中の各ｸｫｰｸは、BluePrintQuarkにて移動内容を管理し、
	//BlockMgrでは、ブロックを移動させるようにあたり判定をとり、移動させます。
	//画面の境界は、マジックナンバーで設定してます。
	void BlockMove(){

		if (!GlobalData.mSlideUp &&
		    !GlobalData.mSlideDown &&
		    !GlobalData.mSlideLeft &&
		    !GlobalData.mSlideRight) {

						// The up, left and right moves run only while BlockDownPos is at or above
						// y = -45; the down move below skips this test. Each step is deltaTime ×
						// 60, e.g. about one unit per frame at 60 fps.
						if (mBlockDownPos.transform.position.y >= -45) {

							if (GlobalData.mBlockPosUp) {

								mBlockPos.y -= Time.deltaTime * 60;

								// x and y come from the accumulated cache, while z is re-read from
								// the transform each step.
								mBlockPos = new Vector3 (mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);

								gameObject.transform.position = mBlockPos;
						}
							if (GlobalData.mBlockPosLeft) {
							
								mBlockPos.x += Time.deltaTime * 60;
							
								mBlockPos = new Vector3 (mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
							
								gameObject.transform.position = mBlockPos;

							}
							if (GlobalData.mBlockPosRight) {

								mBlockPos.x		 -= Time.deltaTime * 60;
		
								mBlockPos = new Vector3 (mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
		
								gameObject.transform.position = mBlockPos;

							}
						}
						//移動可能範囲を過ぎてしまった場合、下方向へ強制的に戻す
						if (GlobalData.mBlockPosDown) {

							mBlockPos.y += Time.deltaTime * 60;

							mBlockPos = new Vector3 (mBlockPos.x, mBlockPos.y, gameObject.transform.position.z);
			
							gameObject.transform.position = mBlockPos;

						}
				}
	}

	//ブロックを移動させるとき、4方向めより再度各方向のチェックをかける
	//各方向に対する移動条件に、ブロックの座標を追加する
	//ブロックを移動可能範囲より移動させてしまった場合、想定していない動きとなる
	//回避するため、下方向への移動をしたときはBlockBプリントより下にきたら
	//モノの座標を合わせ、x方向に移動させ、コリジョンエリアに入れて移動可能とさせる
	void BlockPosCheck(){
		// Each test requires exact float equality on the other axis, so a direction is set only
		// when the block is perfectly aligned with PrintBlock. Later tests overwrite earlier ones,
		// and a block sitting exactly on PrintBlock matches none of them, leaving the flags
		// unchanged.
		if (gameObject.transform.position.y < GameObject.FindWithTag("PrintBlock").transform.position.y) {
			
			if(gameObject.transform.position.x == GameObject.FindWithTag("PrintBlock").transform.position.x){
				
				GlobalData.mBlockPosDown = true;
				GlobalData.mBlockPosUp = false;
				GlobalData.mBlockPosLeft = false;
				GlobalData.mBlockPosRight = false;
			}
		}
		if (gameObject.transform.position.y > GameObject.FindWithTag("PrintBlock").transform.position.y) {
			if(gameObject.transform.position.x == GameObject.FindWithTag("PrintBlock").transform.position.x){

				GlobalData.mBlockPosDown = false;
				GlobalData.mBlockPosUp = true;
				GlobalData.mBlockPosLeft = false;
				GlobalData.mBlockPosRight = false;
			}
		}
		if (gameObject.transform.position.x < GameObject.FindWithTag("PrintBlock").transform.position.x) {
			if(gameObject.transform.position.y == GameObject.FindWithTag("PrintBlock").transform.position.y){
				GlobalData.mBlockPosDown = false;
				GlobalData.mBlockPosUp = false;
				GlobalData.mBlockPosLeft = true;
				GlobalData.mBlockPosRight = false;
			}
		}
		if (gameObject.transform.position.x > GameObject.FindWithTag("PrintBlock").transform.position.x) {
			if(gameObject.transform.position.y == GameObject.FindWithTag("PrintBlock").transform.position.y){
				GlobalData.mBlockPosDown = false;
				GlobalData.mBlockPosUp = false;
				GlobalData.mBlockPosLeft = false;
				GlobalData.mBlockPosRight = true;
			}
		}
	}

	void AutoWarp(){
		// AutoPlayMgr advances mAutoMakeQuarkRnd in the same frame it spawns a block, so a block
		// spawned at step 1 reads 2 and warps up after 1 s. A step-2 block reads 3 and warps left
		// after 0.1 s, a step-3 block reads 0 and warps right after 2 s, and a step-0 block reads
		// 1 and never warps.
		if(GlobalData.mAutoMakeQuarkRnd == 2 ){
			mAutoWarpTime += Time.deltaTime;
			
			if (mAutoWarpTime >= 1){
				
				mBlockPos = mBlockUpPos.transform.position;
				
				gameObject.transform.position = mBlockPos;
				
				// The timer restarts after each warp, so the warp repeats every interval while the
				// value is unchanged; BlockPosCheck re-derives the direction for the new spot.
				mAutoWarpTime = 0;
				BlockPosCheck();
			}
		}
		if(GlobalData.mAutoMakeQuarkRnd == 3 ){
			mAutoWarpTime += Time.deltaTime;
			 
			if (mAutoWarpTime >= 0.1){
				
				mBlockPos = mBlockLeftPos.transform.position;
				
				gameObject.transform.position = mBlockPos;
				
				mAutoWarpTime = 0;
				BlockPosCheck();
			}
		}
		if(GlobalData.mAutoMakeQuarkRnd == 0 ){
			mAutoWarpTime += Time.deltaTime;
			
			if (mAutoWarpTime >= 2){
				
				mBlockPos = mBlockRightPos.transform.position;
				
				gameObject.transform.position = mBlockPos;
				
				mAutoWarpTime = 0;
				BlockPosCheck();
			}
		}
	}
	private Vector3 mBlockPos;

	/// <summary>
	/// Seconds since the last warp; one timer serves all branches because only one value of
	/// mAutoMakeQuarkRnd matches at a time.
	/// </summary>
	private float mAutoWarpTime;

	private GameObject mBlockDownPos;
	
	private GameObject mBlockUpPos;
	
	private GameObject mBlockLeftPos;
	
	private GameObject mBlockRightPos;
}
