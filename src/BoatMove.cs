/*
 * Makes a boat bob on the water in an iTween loop, with an optional side roll, each starting after
 * a random whole-second delay of 0 to 2. Unless the boat is water effect only, the float object
 * sails to point A while this object turns to face it. When the float arrives, TurnBoat faces the
 * look target, and when that turn ends, Reverse sends the float on to point B if enabled.
 */
using UnityEngine;


public class BoatMove : MonoBehaviour
{
	public GameObject _boatFloat;
	public Transform _pointA;
	public Transform _pointB;
	public Transform _lookAt;
	public int _speed;
	public bool _goToPntB;
	public bool _waterEffectOnly;
	public bool _sideWave;

	void Update ()
	{
	}
	
	void Start ()
	{
		Invoke ("MoveVerticle", Random.Range (0, 3));

		if (_sideWave)
			Invoke ("SideWave", Random.Range (0, 3));

		if (!_waterEffectOnly)
			PointA ();
	}

	void MoveVerticle ()
	{
		iTween.MoveAdd (this.gameObject, iTween.Hash ("y", 0.3, "Time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}

	void PointA ()
	{
		iTween.LookTo (this.gameObject, iTween.Hash ("looktarget", _pointA.position, "time", 4, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
		// Only x and z are tweened, so the float keeps its height while the bobbing moves this
		// object locally.
		iTween.MoveTo (_boatFloat, iTween.Hash ("x", _pointA.position.x, "z", _pointA.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "Oncomplete", "TurnBoat", "OnCompleteTarget", this.gameObject));
	}

	void TurnBoat ()
	{
		iTween.LookTo (this.gameObject, iTween.Hash ("looktarget", _lookAt.position, "time", 4, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "islocal", true, "Oncomplete", "Reverse", "OnCompleteTarget", this.gameObject));
	}

	void PointB ()
	{
		// The point B leg runs 3 units slower; a _speed of 10 moves at 7.
		iTween.MoveTo (_boatFloat, iTween.Hash ("x", _pointB.position.x, "z", _pointB.position.z, "speed", _speed - 3, "delay", 0, "easetype", iTween.EaseType.easeInOutSine));
	}

	void Reverse ()
	{
		if (_goToPntB)
			PointB ();
	}

	void SideWave ()
	{
		iTween.RotateAdd (this.gameObject, iTween.Hash ("z", 6, "Time", 1, "delay", 0.1, "easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}
}
