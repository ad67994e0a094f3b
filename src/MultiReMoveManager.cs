/*
 * Pins the multiplayer menu's heart display and its buttons to fixed x and y screen positions
 * every frame, keeping each object's own z, and keeps the main multiplayer image visible.
 */
using UnityEngine;

public class MultiReMoveManager : MonoBehaviour 
{
	public GameObject goShowHeart;
	public GameObject goMultiMainImage;
	public GameObject goShopButton;
	public GameObject goRandomButton;
	public GameObject goBlueToothButton;
	public GameObject goInvationMatchButton;
	public GameObject goInvationBoxButton;
	public GameObject goRankingButton;
	public GameObject goBackButton;

	/// <summary>
	/// Runs every frame, so anything else that moves these objects or hides the main image is
	/// undone on the next frame.
	/// </summary>
	void Update () 
	{
		// Only x and y are fixed; the object's current z is reused so its depth and draw order
		// stay as set in the scene.
		goShowHeart.transform.position = 
				new Vector3(-19.0f, 328.0f,
						goShowHeart.transform.position.z);
		
		goMultiMainImage.renderer.enabled = true;

		goShopButton.transform.position =
			new Vector3(90.0f, -145.0f,
					goShopButton.transform.position.z);
		
		goRandomButton.transform.position =
			new Vector3(-80.0f, -86.0f,
				goRandomButton.transform.position.z);

		goBlueToothButton.transform.position =
			new Vector3(-169.0f, -218.0f,
				goBlueToothButton.transform.position.z);

		goInvationMatchButton.transform.position =
			new Vector3(-169.0f, -218.0f,
				goInvationMatchButton.transform.position.z);

		goInvationBoxButton.transform.position =
			new Vector3(-92.0f, -178.0f,
				goInvationBoxButton.transform.position.z);

		goRankingButton.transform.position =
			new Vector3(24.0f, -281.0f,
				goRankingButton.transform.position.z);

		goBackButton.transform.position =
			new Vector3(65.0f, -350.0f,
				goBackButton.transform.position.z);
	}
}
