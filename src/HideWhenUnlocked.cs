using UnityEngine;

/// <summary>
/// Shows the lock marks of what is still locked and hides the others: the bought flags of sharks 2 to
/// 5 in the menu, or the unlocked island count for islands 2 to 5 in the level selection.
/// </summary>
public class HideWhenUnlocked : MonoBehaviour {

	public bool _islands;//islands instead of sharks
	public GameObject[] _lockMarks;//marks of number 2 to 5

	public void UnlockCheck () {
		for (int i = 0; i < _lockMarks.Length; i++) {
			bool unlocked;
			if (_islands) {
				unlocked = PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= i + 2;
			} else {
				unlocked = PlayerPrefs.GetInt (SharkGameEnum._sharkBought [i]) == 1;
			}
			_lockMarks [i].SetActive (!unlocked);
		}
	}
}
