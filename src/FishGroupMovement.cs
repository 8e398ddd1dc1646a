using UnityEngine;
using System.Collections.Generic;

//This script manages the movement of the group of fish in the back of the game
public class FishGroupMovement : MonoBehaviour
{

	//Initial and final positions and present position
	public Transform _iniPosi;
	public Transform _endPosi;
	public Transform _presentPosi;

	Transform[] _children; //It will contain the children to be managed

	public float _speed;	//General speed for the fish
	public bool _sharkAttack;	//Shark random atack

	/// <summary>
	/// When false, the school moves only in x and y and keeps its depth.
	/// </summary>
	public bool _zDepth;	//Actuate on Z depth movement

	Vector2 _rdmPosi; //Random position because of the attack

	/// <summary>
	/// Indexed like the fish list; both are filled once in Start, so children added later are not
	/// tracked.
	/// </summary>
	public SkinnedMeshRenderer[] _visibleFish;//Determinate if the fish is visible or not
	public Vector3[] _iniPosiVector;	//Initial positions in Vector3

	List<GameObject> _fishes = new List<GameObject> ();//Fishes children
	public GameObject _playShark; //Call directly to the player to avoid the visible fish glitch during game


	void Awake ()
	{
		

	}

	// Use this for initialization
	void Start ()
	{
		// Needs an object tagged "PlayerBody" in the scene, or the distance check when respawning
		// fails.
		_playShark = GameObject.FindGameObjectWithTag ("PlayerBody");

		// Sized before the count so the loop there can fill it; every child needs a skinned mesh
		// in itself or below.
		_visibleFish = new SkinnedMeshRenderer[transform.childCount];

		SmallFishCount ();
		IniPosi ();

	}
	
	// Update is called once per frame
	void Update ()
	{
		CheckFishes ();

	}

	//The fish iniciate his position from his position to a specify one
	void IniPosi ()
	{
		//Iniciate the fish by facing the final position
		foreach (Transform _rotateInd in transform) {
			// Each fish turns first, while the whole group moves; the two tweens run at once.
			iTween.LookTo (_rotateInd.gameObject, iTween.Hash ("looktarget", _endPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));
		}

		if (!_zDepth) {
			// Named tweens, and on finishing each one starts the other, so the school goes back
			// and forth until stopped.
			iTween.MoveTo (this.gameObject, iTween.Hash ("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "EndPosi", "OnCompleteTarget", this.gameObject));

		} else {
			iTween.MoveTo (this.gameObject, iTween.Hash ("name", "IniPosi", "x", _endPosi.position.x, "y", _endPosi.position.y, "z", _endPosi.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "EndPosi", "OnCompleteTarget", this.gameObject));
		}
	}

	//Return back to the initial position
	void EndPosi ()
	{
		foreach (Transform _rotateInd in transform) {
			iTween.LookTo (_rotateInd.gameObject, iTween.Hash ("looktarget", _iniPosi.position, "time", 1.5, "easetype", iTween.EaseType.easeInOutSine));

		}
		if (!_zDepth) {
			iTween.MoveTo (this.gameObject, iTween.Hash ("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "IniPosi", "OnCompleteTarget", this.gameObject));

		} else {
			iTween.MoveTo (this.gameObject, iTween.Hash ("name", "EndPosi", "x", _iniPosi.position.x, "y", _iniPosi.position.y, "z", _iniPosi.position.z, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "OnComplete", "IniPosi", "OnCompleteTarget", this.gameObject));
		}
	}


	//The fish start their random movement
	//All of them around the player or panicking depending on the circunstances
	void RandomDirection ()
	{
		// Blocks a second scatter while this one is being started.
		_sharkAttack = true;

		foreach (Transform _rotateInd in transform) {		
			_rdmPosi = new Vector2 (Random.Range (-5f, 5f), Random.Range (-5f, 5f));
			print ("Random: " + _rdmPosi);

			Vector3 _target = new Vector3 (_rotateInd.gameObject.transform.position.x + _rdmPosi.x, _rotateInd.gameObject.transform.position.y + _rdmPosi.y, _rotateInd.gameObject.transform.position.z);

			iTween.LookTo (_rotateInd.gameObject, iTween.Hash ("looktarget", _target, "time", 0.5, "easetype", iTween.EaseType.easeInOutSine));
			// Local z takes the random x offset, so the move follows the fish's local axes, not
			// the world direction it looked at.
			iTween.MoveAdd (_rotateInd.gameObject, iTween.Hash ("z", _rdmPosi.x, "y", _rdmPosi.y, "speed", _speed, "delay", 0, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));

		}

		// After the first attack the school always moves at speed 4, no matter the set value.
		_speed = 4;
		// Reset at once, so a new trigger can scatter the school again even while fish are still
		// moving.
		_sharkAttack = false;
	}

	//Counter for SmallFish
	void SmallFishCount ()
	{
		//Fishes are going to be in a list to handle
		foreach (Transform _child in transform) {
			_fishes.Add (_child.gameObject);
		}

		//Assign those fish to their vector to a arry
		_iniPosiVector = new Vector3[_fishes.Count];

		//Assign the fish to an array of visibility
		for (int _fish = 0; _fish < _fishes.Count; _fish++) {
			// Local positions are kept, so the start layout still holds after the group moves.
			_iniPosiVector [_fish] = _fishes [_fish].transform.localPosition;
			_visibleFish [_fish] = _fishes [_fish].gameObject.GetComponentInChildren<SkinnedMeshRenderer> ();
		}
	}

	//The fish are waiting to be all eat for the shark or killed by water rifles
	void CheckFishes ()
	{
		// Runs every frame; with no children the counts match at zero, so respawn restarts the
		// move each frame.
		int _fishNone = 0;

		//Check the fish list by their visibility state
		for (int _fish = 0; _fish < _fishes.Count; _fish++) {

			if (!_visibleFish [_fish].enabled) {
				_fishNone ++;
			}
		}

		//Make appear again the small fish
		if (_fishNone == _fishes.Count) {
			BackInGame ();

		}
	}

	//The small fish will be gathered back to be created again
	void GatherBack ()
	{
		int _rotateInd = 0;
		//Other variable for creation of them again
		foreach (Transform _rotateIndB in transform) {
			// One step toward the start spot, scaled by frame time, so one call moves the fish
			// only a little.
			_rotateIndB.transform.localPosition = Vector3.Lerp (_rotateIndB.transform.localPosition, _iniPosiVector [_rotateInd], Time.deltaTime * 2);
			_rotateInd++;
		}
		//Create again by the initial position
		Invoke ("IniPosi", 2);
	}

	//Make an appear state on the fish, depending on the distance that is with the player
	void BackInGame ()
	{
		float dist = (_playShark.transform.position - this.gameObject.transform.position).magnitude;
		//Create again the fish becoming visible again
		if (dist >= 15) {
			for (int _fish = 0; _fish < _fishes.Count; _fish++) {
				_visibleFish [_fish].enabled = true;
			}
		}

		// Restarts the route even when the fish stay hidden, so the next frame tries again.
		IniPosi ();
	}

	//Attack on random direction from the fish
	void OnTriggerEnter (Collider sharkAttack)
	{
		if (sharkAttack.gameObject.tag == "Player" && !_sharkAttack) {
			// Stops the back-and-forth tweens before scattering.
			iTween.Stop (this.gameObject);
			iTween.Stop (this.gameObject);

			RandomDirection ();
		}
	}
}
