/*
 * Holds only inspector references and a private flag; with no methods, it does nothing at run
 * time.
 */
using UnityEngine;

public class BluetoothMultiplayerIos : MonoBehaviour
{
	#region VS
	GlobalData mGlobalData;
	
	public GameObject mBluetoothBtn;
	
	public AudioClip mVsStartSnd;
	private bool mVsSoundOneShoht;
	
	public GameObject mVSAttackEffect;

	#endregion
}
