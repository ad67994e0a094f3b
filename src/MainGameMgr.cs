using UnityEngine;

/// <summary>
/// Scene manager of MainGame: holds the pause button and gives back lives that are due.
/// </summary>
public class MainGameMgr : MonoBehaviour {

	public GameObject mBtnPauseParent;

	public void HeartCheck()
	{
		GlobalData.GetInstance().HeartCheck();
	}
}
