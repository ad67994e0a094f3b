// The MainGame scene: solo play, and the tutorial on a first run.
using UnityEngine;

public static partial class Scenes
{
	static void MainGame()
	{
	}
}
