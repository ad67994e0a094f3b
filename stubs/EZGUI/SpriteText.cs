// Stand-in for EZ GUI's SpriteText (a bitmap-font text component): it holds its text and colour.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public Color color = Color.white;
	[SerializeField]
	string text = "";

	public string Text { get { return text; } set { text = value ?? ""; } }
}
