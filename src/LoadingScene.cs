using UnityEngine;

/// <summary>
/// The loading scene's script: it goes on to the scene that the last choice stored.
/// </summary>
public class LoadingScene : MonoBehaviour {

	void Start () {
		Application.LoadLevel (StaticVariables._loadScene);
	}
}
