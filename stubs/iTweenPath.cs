// Stand-in for iTween's path component (iTweenPath): a named list of points placed in the scene.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3> ();

	/// <summary>The nodes of the scene's path of that name, or null when there is none.</summary>
	public static Vector3[] GetPath (string requestedName)
	{
		foreach (GameObject go in Engine.Objects) {
			iTweenPath path = go.GetComponent<iTweenPath> ();
			if (path != null && path.pathName == requestedName)
				return path.nodes.ToArray ();
		}
		return null;
	}
}
