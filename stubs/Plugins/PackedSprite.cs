// Stand-in for the PackedSprite sprite-animation renderer (written here from its callers, not its
// code): it draws nothing and records the animation played.
using UnityEngine;

public class PackedSprite : MonoBehaviour
{
	public string playingAnimation;

	public void PlayAnim(string name)
	{
		playingAnimation = name;
		Debug.Log("PackedSprite " + gameObject.name + " plays " + name);
	}
}
