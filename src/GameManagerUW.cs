using UnityEngine;

/// <summary>
/// Keeps the score and the cash of the game scene.
/// </summary>
public class GameManagerUW : MonoBehaviour {

	public static GameManagerUW _gameMgrUW;

	void Start () {
		_gameMgrUW = this;
	}

	//A bite's earnings go into the player's cash
	public void FishEaten (int cash) {
		PlayerPrefs.SetInt (SharkGameEnum._inGameCash, PlayerPrefs.GetInt (SharkGameEnum._inGameCash) + cash);
	}

	//Adds to the level score and hides the eaten fish
	public void ScoreCount (int score, GameObject fish) {
		StaticVariables._levelScore += score;
		fish.GetComponent<SkinnedMeshRenderer> ().enabled = false;
	}
}
