using UnityEngine;

/// <summary>
/// Gravity vectors of a level: the engine's default and its inverse.
/// </summary>
public class RevertGravity : MonoBehaviour
{
	public static Vector3 NORMAL_GRAVITY_VECTOR = new Vector3(0f, -9.81f, 0f);
	public static Vector3 INVERTED_GRAVITY_VECTOR = new Vector3(0f, 9.81f, 0f);
}
