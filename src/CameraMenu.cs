using UnityEngine;

public class CameraMenu : MonoBehaviour {
	//This scripts makes an welcoming animation when the game starts by rotating and moving the camera.
	public Transform _endCameraRotation;
//The final positioning

	void Start () {
	
		// Needs an iTween path named "MenuCamIn" in the scene.
		iTween.MoveTo(this.gameObject, iTween.Hash("name", "CameraIntro", "path", iTweenPath.GetPath("MenuCamIn"), "time", 10, "easetype", iTween.EaseType.easeOutSine));

//Make the camera pass through a certain path to choose the levels
		Invoke("CameraRotate", 1.5f);	//Some delay

	}

	void CameraRotate(){
// Zoom in the camera to choose the level

		iTween.RotateTo(this.gameObject, iTween.Hash("x", _endCameraRotation.eulerAngles.x, "y", _endCameraRotation.eulerAngles.y, "z", _endCameraRotation.eulerAngles.z, "time", 10, "easetype", iTween.EaseType.easeOutSine));
	}

	void Update () {
	
	}
}
