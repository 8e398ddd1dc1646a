using UnityEngine;

public class EatFishEffect : MonoBehaviour {
	public SharkController _sharkCall; // link to Main Controller
	private GameObject _fishEat;//store touched fish

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Collision area for the shark mouth, so it can eat small fish with a bite
	void OnTriggerEnter(Collider _eatFish){
		// Only counts fish still drawn, so an eaten, hidden fish cannot score twice.
		if(_eatFish.gameObject.tag == "SmallFish" && _eatFish.gameObject.GetComponent<SkinnedMeshRenderer>().enabled){

			//Shark earn higth score
			GameManagerUW._gameMgrUW.FishEaten(30);	//Earn the score

			_sharkCall.KillFishEffect(_eatFish.gameObject);

		}
	}

	void OnTriggerExit( Collider _eatFish){

		if(_eatFish.gameObject.tag == "SmallFish"){
			//Shark couldn't affected so high after a while
			_fishEat = _eatFish.gameObject;
			Invoke("Bleeding",2);
		}

	}
	//Shark bleed after a while, jut to calm down the score earning
	void Bleeding(){
			// Ends the kill effect two seconds after a fish leaves the mouth area.
			_sharkCall.StopKillFish();	//Make shark a little vulnerable after he eats a fish
	}

	void EatingFish(){

	}
}
