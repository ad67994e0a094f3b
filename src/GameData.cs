using UnityEngine;

/// <summary>
/// One row of the level table (Resources/xml/Level), read by GlobalData.GlobalGameDataLevel.
/// </summary>
public class GameData {

	public float _BlockSlideSpeed;
	public float _BlockSlideDistance;
	public float _BlockMoveSpeed;
	public float _BlockMoveTime;
	public int _HeartCnt;
	public int _HeartPlusTime;
}
