// The versus parts: the Bluetooth lobby in MainGame, the Google Play waiting room in MainMenu.
using UnityEngine;

public static partial class Scenes
{
	static void BluetoothLobby()
	{
	}

	static void GoogleWaitingRoom()
	{
	}
}
