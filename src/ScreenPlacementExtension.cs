/*
 * Moves a GameObject or Transform so it appears at one of nine screen anchors, optionally inset by
 * a pixel offset and viewed through a given camera. Every public overload forwards to
 * DoScreenPlacement, passing Vector2.zero for a missing offset and Camera.main for a missing
 * camera.
 */
using UnityEngine;

public static class ScreenPlacementExtension
{
	public static void ScreenPlacement(this GameObject target, ScreenPosition position)
	{
		DoScreenPlacement( target.transform, position, Vector2.zero, Camera.main );
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Camera renderingCamera)
	{
		DoScreenPlacement( target.transform, position, Vector2.zero, renderingCamera);
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge)
	{
		DoScreenPlacement( target.transform, position, pixelsFromEdge, Camera.main );
	}
	
	public static void ScreenPlacement(this GameObject target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		DoScreenPlacement( target.transform, position, pixelsFromEdge, renderingCamera);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position)
	{
		DoScreenPlacement( target.transform, position, Vector2.zero, Camera.main );
	}
		
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Camera renderingCamera)
	{
		DoScreenPlacement( target.transform, position, Vector2.zero, renderingCamera);
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge)
	{
		DoScreenPlacement( target.transform, position, pixelsFromEdge, Camera.main );
	}
	
	public static void ScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		DoScreenPlacement( target.transform, position, pixelsFromEdge, renderingCamera);
	}
	
	private static void DoScreenPlacement(this Transform target, ScreenPosition position, Vector2 pixelsFromEdge, Camera renderingCamera)
	{
		Vector3 worldPosition = Vector3.zero;
		
		// This z gap between camera and target is the depth that ScreenToWorldPoint needs; a
		// camera at z -10 and a target at z 0 give 10.
		float dist = -renderingCamera.transform.position.z + target.position.z;
		
		switch(position)
		{
			// In the upper row, y is measured down from the top, so on an 800x600 screen an offset
			// of (20,30) maps UpperLeft to pixel (20,570).
			case ScreenPosition.UpperLeft:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, dist));
				break;
			case ScreenPosition.UpperMiddle:
				// Middle columns add x to half the width, so a positive x moves right.
				// Screen.width / 2 is integer division, so a width of 801 gives 400.
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, dist));
				break;
			case ScreenPosition.UpperRight:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height - pixelsFromEdge.y, dist));
				break;

			case ScreenPosition.Left:
				// Middle rows subtract y from half the height, so a positive y moves down.
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, dist));
				break;
			case ScreenPosition.Middle:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, dist));
				break;
			case ScreenPosition.Right:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, Screen.height / 2 - pixelsFromEdge.y, dist));
				break;

			case ScreenPosition.LowerLeft:
				// Lower rows use y as-is, so the point moves up from the bottom edge.
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(pixelsFromEdge.x, pixelsFromEdge.y, dist));
				break;
			case ScreenPosition.LowerMiddle:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width / 2 + pixelsFromEdge.x, pixelsFromEdge.y, dist));
				break;
			case ScreenPosition.LowerRight:
				worldPosition = renderingCamera.ScreenToWorldPoint(new Vector3(Screen.width - pixelsFromEdge.x, pixelsFromEdge.y, dist));
				break;
		}
		// An enum value not matched above leaves worldPosition at zero, which moves the target to
		// the world origin.
		target.transform.position = worldPosition;
	}
}
