using UnityEngine;

/// <summary>
/// The level's line-drawing script. The drawing itself is not in these files; the other scripts
/// set its static flags to stop drawing when a level ends or pauses.
/// </summary>
public class meshRenderer : MonoBehaviour
{
	public static bool enableDrawing = true;
	public static bool draggingSheep = false;
}
