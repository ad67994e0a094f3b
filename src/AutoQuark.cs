/*
 * Turns a moving quark into a fixed print quark when it meets a blueprint slot or when the block
 * reaches its end window. Awake attaches the quark to the spawned block and caches the blueprint
 * block. Update polls the block's position every frame. The trigger callbacks act on slots tagged
 * PrintBlue or PrintRed. All position offsets follow the direction flags held in GlobalData. A
 * quark that matches a slot under the cached block is consumed and counted. Any other hit leaves a
 * print quark a little further along the move.
 */
using UnityEngine;

public class AutoQuark : MonoBehaviour {
	GlobalData mGlobalData;
	/// <summary>
	/// Prefabs spawned when a quark is converted: the blue or red print quark matching this quark's
	/// tag, and the effect shown over a filled blueprint position.
	/// </summary>
	public GameObject mPrintQuarkBlue;
	public GameObject mPrintQuarkRed;
	public GameObject mPrintQuarkEffect;
	/// <summary>
	/// Looked up by name in Awake; a slot counts as a target only when its parent is this object.
	/// </summary>
	GameObject mBluePrintBlock;

	// Use this for initialization
	void Awake ()
	{
		// Re-parents under the spawned block so the quark moves with it, before the block counts
		// its children in Start; requires an object named "Block(Clone)" to exist when Awake runs.
		transform.parent = GameObject.Find ("Block(Clone)").transform;
		// Found once and cached; if no object has this name the field stays null, so the parent
		// match in OnTriggerEnter never holds.
		mBluePrintBlock  = GameObject.Find ("BluePrintBlock");
	}

	// Update is called once per frame
	void Update () 
	{
		// Polled every frame rather than driven by an event, so each quark converts as soon as the
		// block enters the end window.
		QuarkMoveEndPosCheck ();
	}

	void OnTriggerStay (Collider coll)
	{
		switch(coll.tag)
		{
		case "PrintBlue" :
		case "PrintRed" :
			// Both print tags are handled alike here; the collider is expected to carry a
			// BluePrintQuark with a child named QuarkDead00 that has a renderer.
			BluePrintQuark mBluePrint = (BluePrintQuark)coll.collider.GetComponent (typeof(BluePrintQuark));
			//DeadQuark일경우
			if(mBluePrint.transform.Find("QuarkDead00").renderer.enabled)
			{
				Vector3 mDeadQuarkPos = transform.position;
				// Each direction flag is tested on its own, so the offsets add up: with Up and
				// Right set, a quark at (0,0) moves to (40,40), while Up together with Down cancel
				// to no change.
				if(GlobalData.mBlockPosUp)
				{
					mDeadQuarkPos.y = mDeadQuarkPos.y + 40;
				}
				if(GlobalData.mBlockPosDown)
				{
					mDeadQuarkPos.y = mDeadQuarkPos.y - 40;
				}
				if(GlobalData.mBlockPosRight)
				{
					mDeadQuarkPos.x = mDeadQuarkPos.x + 40;
				}
				if(GlobalData.mBlockPosLeft)
				{
					mDeadQuarkPos.x = mDeadQuarkPos.x - 40;
				}
				// Runs on every physics step the overlap lasts, so the quark keeps being pushed 40
				// units per step until it leaves the dead slot's trigger.
				transform.position = mDeadQuarkPos;
			}
			break;
		}
	}
	

	void OnTriggerEnter (Collider coll)
	{
		switch(coll.tag)
		{
		case "PrintBlue" :
			if(gameObject.CompareTag("QuarkBlue"))
			{
				BluePrintQuark mBluePrint = (BluePrintQuark)coll.collider.GetComponent (typeof(BluePrintQuark));
				// Only slots under the cached BluePrintBlock count as targets; a hit there removes
				// the quark and adds one to the slot's count instead of leaving a print behind.
				if(mBluePrint.transform.parent.gameObject == mBluePrintBlock)
				{
					Destroy(gameObject);
					mBluePrint.PrintQuarkCnt++;
				}
				else 
				{
					Vector3 mQuarkPosEnd = transform.position;
					// Any other blue slot leaves a blue print quark 10 units further along the
					// flagged directions; for example, a quark at (20,30) with only Left set
					// leaves its print at (10,30).
					if(GlobalData.mBlockPosUp)
					{
						mQuarkPosEnd.y = mQuarkPosEnd.y + 10;
					}
					if(GlobalData.mBlockPosDown)
					{
						mQuarkPosEnd.y = mQuarkPosEnd.y - 10;
					}
					if(GlobalData.mBlockPosRight)
					{
						mQuarkPosEnd.x = mQuarkPosEnd.x + 10;
					}
					if(GlobalData.mBlockPosLeft)
					{
						mQuarkPosEnd.x = mQuarkPosEnd.x - 10;
					}
					// Destroy takes effect only at the end of the frame, so the effect checks
					// below still run on this instance after it is marked for removal.
					Destroy(gameObject);
					Instantiate(mPrintQuarkBlue, mQuarkPosEnd, Quaternion.identity);
				}
				// The slot's position is compared with the markers tagged BluePrintPos00 to
				// BluePrintPos08 using Unity's Vector3 equality, which tolerates only tiny
				// differences. An effect spawns on each marker that matches, whichever branch ran
				// above. All nine tagged markers must exist for these lookups.
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos00").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos00").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos01").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos01").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos02").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos02").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos03").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos03").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos04").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos04").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos05").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos05").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos06").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos06").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos07").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos07").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos08").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos08").transform.position, Quaternion.identity);
				}
			}
			// Wrong color on a blue slot gives no count and no effect. A red print quark is placed
			// with the same 10-unit offset.
			if(gameObject.CompareTag("QuarkRed"))
			{
				Vector3 mQuarkPosEnd = transform.position;
				if(GlobalData.mBlockPosUp)
				{
					mQuarkPosEnd.y = mQuarkPosEnd.y + 10;
				}
				if(GlobalData.mBlockPosDown)
				{
					mQuarkPosEnd.y = mQuarkPosEnd.y - 10;
				}
				if(GlobalData.mBlockPosRight)
				{
					mQuarkPosEnd.x = mQuarkPosEnd.x + 10;
				}
				if(GlobalData.mBlockPosLeft)
				{
					mQuarkPosEnd.x = mQuarkPosEnd.x - 10;
				}
				Destroy(gameObject);
				Instantiate(mPrintQuarkRed, mQuarkPosEnd, Quaternion.identity);
			}
			break;
		case "PrintRed" :
			// Mirrors the PrintBlue case with the colors swapped, including the parent test, the
			// counter and the nine marker checks.
			if(gameObject.CompareTag("QuarkRed"))
			{
				BluePrintQuark mBluePrint = (BluePrintQuark)coll.collider.GetComponent (typeof(BluePrintQuark));
				if(mBluePrint.transform.parent.gameObject == mBluePrintBlock)
				{
					Destroy(gameObject);
					mBluePrint.PrintQuarkCnt++;
				}
				else 
				{
					Vector3 mQuarkPosEnd = transform.position;
					if(GlobalData.mBlockPosUp)
					{
						mQuarkPosEnd.y = mQuarkPosEnd.y + 10;
					}
					if(GlobalData.mBlockPosDown)
					{
						mQuarkPosEnd.y = mQuarkPosEnd.y - 10;
					}
					if(GlobalData.mBlockPosRight)
					{
						mQuarkPosEnd.x = mQuarkPosEnd.x + 10;
					}
					if(GlobalData.mBlockPosLeft)
					{
						mQuarkPosEnd.x = mQuarkPosEnd.x - 10;
					}
					Destroy(gameObject);
					Instantiate(mPrintQuarkRed, mQuarkPosEnd, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos00").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos00").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos01").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos01").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos02").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos02").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos03").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos03").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos04").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos04").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos05").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos05").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos06").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos06").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos07").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos07").transform.position, Quaternion.identity);
				}
				if(mBluePrint.transform.position == GameObject.FindWithTag("BluePrintPos08").transform.position)
				{
					Instantiate(mPrintQuarkEffect, GameObject.FindWithTag("BluePrintPos08").transform.position, Quaternion.identity);
				}
			}
			// Blue quark on a red slot: handled like a red quark on a blue slot, leaving a blue
			// print quark 10 units on.
			if(gameObject.CompareTag("QuarkBlue"))
			{
				Vector3 mQuarkPosEnd = transform.position;
				if(GlobalData.mBlockPosUp)
				{
					mQuarkPosEnd.y = mQuarkPosEnd.y + 10;
				}
				if(GlobalData.mBlockPosDown)
				{
					mQuarkPosEnd.y = mQuarkPosEnd.y - 10;
				}
				if(GlobalData.mBlockPosRight)
				{
					mQuarkPosEnd.x = mQuarkPosEnd.x + 10;
				}
				if(GlobalData.mBlockPosLeft)
				{
					mQuarkPosEnd.x = mQuarkPosEnd.x - 10;
				}
				Destroy(gameObject);
				Instantiate(mPrintQuarkBlue, mQuarkPosEnd, Quaternion.identity);
			}
			break;
		}
	}

	void QuarkMoveEndPosCheck()
	{
		// Converts the quark in place, with no offset, while the block is inside the window y 170
		// to 190 and x -10 to 10, bounds included. A block at (5,180) triggers it; one at (15,180)
		// does not. Each test repeats the name lookup, so one quark can make four lookups per
		// frame.
		if(GameObject.Find ("Block(Clone)").transform.position.y >= 170)
		{
			if(GameObject.Find ("Block(Clone)").transform.position.y <= 190)
			{
				if(GameObject.Find ("Block(Clone)").transform.position.x >= -10)
				{
					if(GameObject.Find ("Block(Clone)").transform.position.x <= 10)
					{
						Vector3 mQuarkPosEnd = transform.position;
						// A quark carrying neither tag is left untouched.
						if(gameObject.CompareTag("QuarkBlue"))
						{
							Instantiate(mPrintQuarkBlue, mQuarkPosEnd, Quaternion.identity);
							Destroy(gameObject);
						}
						if(gameObject.CompareTag("QuarkRed"))
						{
							Instantiate(mPrintQuarkRed, mQuarkPosEnd, Quaternion.identity);
							Destroy(gameObject);
						}
					}
				}
			}
		}
	}
}
