/*
 * Endlessly bobs this object half a unit up and back each second via iTween.
 */
using UnityEngine;

public class BlockadeScript : MonoBehaviour {

	void Start () {

		iTween.MoveAdd (this.gameObject, iTween.Hash ("y", 0.5, "time", 1, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	
	}
	

	void Update () {
	
	}
}
