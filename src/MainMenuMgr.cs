using UnityEngine;

/// <summary>
/// Scene manager of MainMenu: gives back lives that are due and resets the Google versus state.
/// </summary>
public class MainMenuMgr : MonoBehaviour {

	public string mGoogleInvite;

	public void HeartCheck()
	{
		GlobalData.GetInstance().HeartCheck();
	}

	public void GoogleMultiCtrl()
	{
		GlobalData.mGoogleMultiCheck = false;
		GlobalData.isConnectGoogleMulti = false;
		GlobalData.GetInstance().isInvate = false;
	}
}
