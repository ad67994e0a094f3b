// Stand-in for SysFont's SysFontText (text drawn with the device's system font): it holds its text and colour.
using UnityEngine;

public class SysFontText : MonoBehaviour
{
	public Color FontColor = Color.white;
	[SerializeField]
	string text = "";

	public string Text { get { return text; } set { text = value ?? ""; } }
}
