// Stand-in for the engine's standard-assets cross-platform input: on this host the on-screen sticks
// are the engine's own input axes.
using UnityEngine;

public static class CrossPlatformInput
{
	public static float GetAxis (string name)
	{
		return Input.GetAxis (name);
	}
}
