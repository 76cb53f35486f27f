using UnityEngine;

/// <summary>
/// Reads a touch, or with no touch the mouse as touch 0, in one form for every script.
/// </summary>
public static class TouchManager
{
	private static Vector2 position;

	/// <summary>
	/// Screen position of the touch or mouse last read by GetTouchPhase.
	/// </summary>
	public static Vector2 getPosition
	{
		get { return position; }
	}

	/// <summary>
	/// True with the phase while touch index is down; for index 0 with no touch, mouse button 0
	/// pressed this frame is BEGAN, held and moved MOVED, held still STATIONARY, released this
	/// frame ENDED. False when there is nothing.
	/// </summary>
	public static bool GetTouchPhase(int index, out TouchPhaseEnum phase)
	{
		phase = TouchPhaseEnum.CANCELED;
		if(index < Input.touchCount)
		{
			Touch touch = Input.GetTouch(index);
			position = touch.position;
			phase = (TouchPhaseEnum)touch.phase;
			return true;
		}
		if(index != 0 || Input.touchCount > 0)
		{
			return false;
		}
		if(Input.GetMouseButtonDown(0))
		{
			phase = TouchPhaseEnum.BEGAN;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			phase = TouchPhaseEnum.ENDED;
		}
		else if(Input.GetMouseButton(0))
		{
			bool moved = Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0;
			phase = moved ? TouchPhaseEnum.MOVED : TouchPhaseEnum.STATIONARY;
		}
		else
		{
			return false;
		}
		position = Input.mousePosition;
		return true;
	}
}
