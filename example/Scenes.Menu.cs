// The MainMenu scene (menu demo, lives) and the SingleGame transition scene.
using UnityEngine;

public static partial class Scenes
{
	static void MainMenu()
	{
	}

	static void SingleGame()
	{
	}
}
