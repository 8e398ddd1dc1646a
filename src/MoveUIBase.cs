using UnityEngine;

/// <summary>
/// A UI element under a UIparent. It slides between its place on screen and a place out of view.
/// </summary>
public class MoveUIBase : MonoBehaviour {

	public Vector3 _onScreen;//place on screen
	public Vector3 _offScreen;//place out of view
	public float _time = 1f;

	//Move into place
	public void CallStart () {
		iTween.MoveTo (gameObject, iTween.Hash ("x", _onScreen.x, "y", _onScreen.y, "z", _onScreen.z, "time", _time, "easetype", iTween.EaseType.easeInOutQuad));
	}

	//Move out of view
	public void Reverse () {
		iTween.MoveTo (gameObject, iTween.Hash ("x", _offScreen.x, "y", _offScreen.y, "z", _offScreen.z, "time", _time, "easetype", iTween.EaseType.easeInOutQuad));
	}
}
