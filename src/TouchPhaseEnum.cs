/// <summary>
/// Phases of a touch, or of mouse button 0 read as the first touch.
/// </summary>
public enum TouchPhaseEnum
{
	BEGAN,
	MOVED,
	STATIONARY,
	ENDED,
	CANCELED
}
