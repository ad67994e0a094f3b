// Stand-in for EZ GUI's SimpleSprite (a sprite component): the scripts only hold a reference to it.
using UnityEngine;

public class SimpleSprite : MonoBehaviour
{
}
