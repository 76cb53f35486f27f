/*
 * Each frame, snaps this transform to a screen anchor with a pixel offset.
 */
using UnityEngine;

public class ScreenPlacement : MonoBehaviour
{
	public ScreenPosition position;
	public Vector2 pixelOffset;

	void Update ()
	{
		ScreenPlacementExtension.ScreenPlacement(transform, position, pixelOffset);
	}
}
