/*
 * Scripts the auto-play sequence. Each frame it forces a final upward slide once the print holds
 * nine quarks, spawns the next block and its fixed set of quarks when the previous block is gone,
 * and spawns one print quark once. State is shared through static GlobalData flags and through
 * properties on the GlobalData instance. mAutoMakeQuarkRnd steps through a four-round pattern that
 * AutoBlockMgr also reads to choose its warp.
 */
using UnityEngine;

//タグ名は、画像の色にて設定されます
//マジックナンバーで記入しているものは、画面位置関係するものなので、画面位置変更の際は修正してください。
public class AutoPlayMgr : MonoBehaviour {
	
	void Start () {

		//お手本ブロック消滅判定に使用
		mBluePrintBlock = GameObject.Find ("BluePrintBlock");

		mGlobalData = GlobalData.GetInstance ();
		
		// Raising both flags makes the first Update spawn the first block and the first print
		// quark.
		GlobalData.mBlockMakeCheck = true;
		GlobalData.mBluePrintMakeCheck = true;
		
		// This keeps the deltaTime-based movement and timers in the other scripts running at
		// normal speed.
		Time.timeScale = 1;
	}
	

	void Update () {
		
		//ブロックが後からきたとき判定に使用
		LastSlideCheck ();
		//ブロック生成
		MakeBlock ();
		//お手本生成
		MakeBluePrintQuark ();
	}
	
	
	void MakeBlock(){

		// When the print block has finished moving and no Move flag is set, this frame only resets
		// the per-round flags and re-arms LastSlideCheck, then returns without spawning.
		if(!mGlobalData.MoveUp &&
		   !mGlobalData.MoveDown &&
		   !mGlobalData.MoveLeft &&
		   !mGlobalData.MoveRight &&
		   mGlobalData.BluePrintBlockMoveCheck){
			
			GlobalData.mQuarkMoveWaitTime = 0;
			GlobalData.mPrintQuarkTwoMoveCheck = false;	

			mLastSlideOneCheck = false;
			mGlobalData.BluePrintBlockMoveCheck = false;
			mGlobalData.LastSlideUp = false;
			mGlobalData.LastSlideDown = false;
			mGlobalData.LastSlideLeft = false;
			mGlobalData.LastSlideRight = false;
			return;
		}
		//ブロックが存在せず、かつお手本のブロックも動いていない状態の時のみ
		//次のブロックを動作させます
		if (GlobalData.mBlockMakeCheck &&
		    !mGlobalData.BluePrintBlockMoveCheck &&
		    mBluePrintBlock.transform.childCount < 9) { 

						Vector3 pos = mBlockMakePos.transform.position;
						
						Instantiate (mBlock, pos, Quaternion.identity);
			
			//お手本どおりの順番でブロック生成
			//変数GlobalData.mAutoMakeQuarkRnd
			//これは、生成したかしないかの判定。生成したら++されています
			if(GlobalData.mAutoMakeQuarkRnd == 0){
				
				Instantiate(mQuarkObj[0], mQuarkMakePos[6].transform.position, Quaternion.identity);
				Instantiate(mQuarkObj[0], mQuarkMakePos[7].transform.position, Quaternion.identity);
				Instantiate(mQuarkObj[0], mQuarkMakePos[8].transform.position, Quaternion.identity);
				
				GlobalData.mAutoMakeQuarkRnd++;
				
			}else if(GlobalData.mAutoMakeQuarkRnd == 1){
				
				Instantiate(mQuarkObj[1], mQuarkMakePos[0].transform.position, Quaternion.identity);
				Instantiate(mQuarkObj[1], mQuarkMakePos[1].transform.position, Quaternion.identity);
				Instantiate(mQuarkObj[1], mQuarkMakePos[2].transform.position, Quaternion.identity);
				Instantiate(mQuarkObj[1], mQuarkMakePos[5].transform.position, Quaternion.identity);
				
				GlobalData.mAutoMakeQuarkRnd++;
				
			}else if(GlobalData.mAutoMakeQuarkRnd == 2){
				
				Instantiate(mQuarkObj[1], mQuarkMakePos[3].transform.position, Quaternion.identity);
				Instantiate(mQuarkObj[0], mQuarkMakePos[4].transform.position, Quaternion.identity);
				
				GlobalData.mAutoMakeQuarkRnd++;
				
			}else if(GlobalData.mAutoMakeQuarkRnd == 3){
				
				Instantiate(mQuarkObj[1], mQuarkMakePos[5].transform.position, Quaternion.identity);
				Instantiate(mQuarkObj[0], mQuarkMakePos[8].transform.position, Quaternion.identity);
				
				GlobalData.mAutoMakeQuarkRnd = 0;
			}
			//回りクラスのフラグ切り替え
			GlobalData.mBlockMakeCheck = false;
			// Clearing mBlockMakeCheck blocks further spawning until AutoBlockMgr destroys this
			// block; resetting mLastSlideOneCheck re-arms LastSlideCheck.
			mLastSlideOneCheck = false;
		}
	}
	
	//お手本のブロック生成
	//ブロックが滑りだす前にクォークが生成されてしまい、一番左下に生成された
	//クォークが動かない状態に陥ることがあるため、Start関数ではなく、Update関数に
	//定義しています。bool判定で一瞬しか回らないようにしています（Unityの仕様不明）
	void MakeBluePrintQuark(){
		
		// The flag makes this spawn run only once, on the first frame after Start.
		if (GlobalData.mBluePrintMakeCheck) {
						
			Vector3 pos = mPrintQuarkMakePos[4].transform.position;

			Instantiate (mPrintQuarkObj[0], pos, Quaternion.identity);
		
			GlobalData.mBluePrintMakeCheck = false;
		}
	}
	//最後の動きをコントロールしているかの判定をとる
	//ブロック上のクォークは3つとも移動しなければならないが、
	//残りの１つが少し遅れて生成たりすると動きを止めてしまうことがあるため、
	//それを防ぐ処理を追加
	void LastSlideCheck(){
		
		// This counts children of mBluePrintQuark, not the mBluePrintBlock used by MakeBlock. It
		// fires once per round and forces an upward slide only when no final-slide direction has
		// been chosen yet.
		if (mBluePrintQuark.transform.childCount >= 9 && !mLastSlideOneCheck) {

			if (!mGlobalData.LastSlideUp && 
			    !mGlobalData.LastSlideDown && 
			    !mGlobalData.LastSlideLeft && 
			    !mGlobalData.LastSlideRight) {
				mGlobalData.LastSlideUp = true;
				mGlobalData.MoveUp = true;
			}
			mLastSlideOneCheck = true;		
		}
	}

	private GlobalData mGlobalData;

	public GameObject mBlock;
	public GameObject mBlockMakePos;
	public GameObject mLeftBlockPos;
	public GameObject mRightBlockPos;
	public GameObject mUpBlockPos;
	public GameObject mDownBlockPos;

	/// <summary>
	/// Index 0 and 1 select the two quark prefabs used by the pattern; the nine make positions are
	/// indexed by slot number.
	/// </summary>
	public GameObject[] mQuarkObj = new GameObject[2];
	public GameObject[] mQuarkMakePos = new GameObject[9];
	public GameObject mBluePrintQuark; 
	public GameObject[] mPrintQuarkObj = new GameObject[2];
	public GameObject[] mPrintQuarkMakePos = new GameObject[9];

	/// <summary>
	/// Keeps LastSlideCheck to one run per round; MakeBlock clears it.
	/// </summary>
	private bool mLastSlideOneCheck;

	private GameObject mBluePrintBlock;
}
