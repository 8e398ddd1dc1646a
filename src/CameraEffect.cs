using UnityEngine;

public class CameraEffect : MonoBehaviour {

	/// <summary>
	/// Set in Start, so other scripts can use it only after this object has started.
	/// </summary>
	public static CameraEffect _camPathControl;
	//It will handle the target position of the camera
	public Transform _initialPosi;
	//Initial position and side game elements
	public Transform _storePosi;
	//Store place
	public Transform _themePosi;
	//Theme place
	public Transform _targetPosi;




	void Start () {
		Time.timeScale = 1;
		// Starting from the menu spot means the first frame already has a target.
		_targetPosi = _initialPosi;
		_camPathControl = this;
	}
	
	
	void Update () {
		// Each frame closes about deltaTime of the remaining gap, so at 60 fps roughly 1.7
		// percent; the camera eases in and never quite arrives.
		this.transform.position = Vector3.Lerp (this.transform.position,_targetPosi.position,Time.deltaTime *1);

	}

	//Just call these methods at button to change the camera's view
	public void GoToStore()
	{
		//Go to the store
		_targetPosi = _storePosi;

	}
	public void GoToTheme()
	{
//Go to the choosing theme place
		_targetPosi = _themePosi;
	}
	public void GoToMenuFromTheme()
	{
//Come back to initial place from the theme
		_targetPosi = _initialPosi;
	}
	public void GoToMenuFromStore()
	{
// Come back to initial place from the store
		_targetPosi = _initialPosi;
	}
}
