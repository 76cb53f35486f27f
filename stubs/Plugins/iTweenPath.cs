// Stand-in for the iTweenPath plug-in (written here from its callers, not its code): a named list
// of points placed in a scene.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	/// <summary>The nodes of the enabled path of that name, null when there is none.</summary>
	public static Vector3[] GetPath(string requestedName)
	{
		foreach (iTweenPath path in FindObjectsOfType(typeof(iTweenPath)))
			if (path.enabled && path.pathName == requestedName) return path.nodes.ToArray();
		return null;
	}
}
