using UnityEngine;

public class CamLevelSelection : MonoBehaviour
{
	public GUITexture btn_nextLvl;
	public GUITexture btn_prevLvl;
	public int _cameraNumber;
	public Transform _camLvl1;
	public Transform _camLvl2;
	public Transform _camLvl3;
	public Transform _camLvl4;
	public Transform _camLvl5;
	public GUITexture _lock;
	public GameObject SelectButton;
	public UIparent _levelSelectUI;

	public GameObject mg_levelPop;
	//shows the popup when unlock a level
	public HideWhenUnlocked mscript_Levels;//script in charge of hiding the hidden level
	public static CamLevelSelection _camLSscript;

	void Start ()
	{
		// Run before the popup and lock state below, so the hidden level is updated first.
		CheckLevels ();
		//Check what is the last unlocked level and it makes visible

		mg_levelPop.SetActive (false);//Hide the new unlocked level message
		Time.timeScale = 1;
		// The view always starts at island 1, where no lock applies, so the lock stays hidden.
		_cameraNumber = 1;
		_camLSscript = this;
		_levelSelectUI.MoveInGUI ();
//Changing for initial camera position
		_lock.GetComponent<GUITexture>().enabled = false;
		SelectButton.SetActive (true);
		_cameraNumber = 1;

		// Counts visits to the island selection in this run; every third visit queues the full-version offer.
		StaticVariables.sv_showLevel ++;

		// A saved value of 5 or more means every island is open, and the flag stays set.
		if (PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 5) {
			StaticVariables.sv_allLevelsUnlocked = true;//all islands unlocked, avoid showing the option to buy full version
		}

		//Show buy game:
		if ( StaticVariables.sv_showLevel % 3 == 0 && !StaticVariables.sv_allLevelsUnlocked) {
			//Show option to buy full every 3 island
			Invoke("LevelShowUnlock", 2f);
		}
	}

	void Update ()
	{
		RaycastHit hit;
		Ray _ray = Camera.main.ScreenPointToRay (Input.mousePosition);

		//Allow raycast for each level
		if (Input.GetMouseButtonUp (0) && Physics.Raycast (_ray, out hit, 500) && !StaticVariables.popUpEnabled) {
			
			//caught if Hit Level X
			if (hit.transform.name == "Level_1") {
					StaticVariables._levelSelected = 1;
					StaticVariables._loadScene = "Level1";
					// Each choice goes through the loading scene, which reads the scene name
					// stored just above.
					Application.LoadLevel ("LoadingScene");
					print ("Level" + StaticVariables._levelSelected);
			} else if (hit.transform.name == "Level_2" && PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 2) {
				 
				StaticVariables._levelSelected = 2;
				StaticVariables._loadScene = "Level2";
				Application.LoadLevel ("LoadingScene");
				print ("Level" + StaticVariables._levelSelected);
			} else if (hit.transform.name == "Level_3" && PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 3) {
				
				StaticVariables._levelSelected = 3;
				StaticVariables._loadScene = "Level3";
				Application.LoadLevel ("LoadingScene");
				print ("Level" + StaticVariables._levelSelected);
			} else if (hit.transform.name == "Level_4" && PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 4) {
				 
				StaticVariables._levelSelected = 4;
				StaticVariables._loadScene = "Level4";
				Application.LoadLevel ("LoadingScene");
				print ("Level" + StaticVariables._levelSelected);
			} else if (hit.transform.name == "Level_5" && PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 5) {
				 
				StaticVariables._levelSelected = 5;
				StaticVariables._loadScene = "Level5";
				Application.LoadLevel ("LoadingScene");
				print ("Level" + StaticVariables._levelSelected);
			}
		}
		// The arrows count like SoundControl's button: a release inside an enabled arrow.
		if (Input.GetMouseButtonUp (0) && btn_nextLvl.enabled && btn_nextLvl.GetScreenRect ().Contains (Input.mousePosition)) {
			_cameraNumber ++;
			ChangeLevelView ();
		} else if (Input.GetMouseButtonUp (0) && btn_prevLvl.enabled && btn_prevLvl.GetScreenRect ().Contains (Input.mousePosition)) {
			_cameraNumber --;
			ChangeLevelView ();
		}
	}

	//Control the camera rotation for camera view
	public void ChangeLevelView ()
	{
		// Both arrows are shown first, then the one that would leave the range is hidden at the
		// two ends.
		btn_nextLvl.enabled = true;
		btn_prevLvl.enabled = true;


		if (_cameraNumber == 1) {
				btn_prevLvl.enabled = false;
				iTween.RotateTo (this.gameObject, iTween.Hash ("y", 0, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
				_lock.GetComponent<GUITexture>().enabled = false;
				SelectButton.SetActive (true);
	
		} else if (_cameraNumber == 2) {
			// The angles 0, 73, 145, 217.5 and 289.5 face the five islands; they are not evenly
			// spaced, so each must match the scene layout.
			iTween.RotateTo (this.gameObject, iTween.Hash ("y", 73, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			// Lock state is updated after the one-second turn, so it changes when the island is in
			// view.
			Invoke ("LockCheck", 1);

		} else if (_cameraNumber == 3) {
			iTween.RotateTo (this.gameObject, iTween.Hash ("y", 145, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke ("LockCheck", 1);

		} else if (_cameraNumber == 4) {
			iTween.RotateTo (this.gameObject, iTween.Hash ("y", 217.5, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke ("LockCheck", 1);
		}else if (_cameraNumber == 5) {
			btn_nextLvl.enabled = false;
			iTween.RotateTo (this.gameObject, iTween.Hash ("y", 289.5, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeInOutSine));
			Invoke ("LockCheck", 1);
		}
	}

	//Check the lock level state and enable or not depending on the will toward to do it
	void LockCheck ()
	{
		//one lock each time it shoul be level2->Check
		if (_cameraNumber == 2) {
			if (PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 2) {
				_lock.GetComponent<GUITexture>().enabled = false;
				SelectButton.SetActive (true);
			} else {
				_lock.GetComponent<GUITexture>().enabled = true;
				SelectButton.SetActive (false);
			}
			//one lock each time it shoul be level3->Check
		} else if (_cameraNumber == 3) {

			if (PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 3) {
				_lock.GetComponent<GUITexture>().enabled = false;
				SelectButton.SetActive (true);
			} else {
				_lock.GetComponent<GUITexture>().enabled = true;
				SelectButton.SetActive (false);
			}
//one lock each time it shoul be level4->Check

		} else if (_cameraNumber == 4) {

			if (PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 4) {
				_lock.GetComponent<GUITexture>().enabled = false;
				SelectButton.SetActive (true);
			} else {
				_lock.GetComponent<GUITexture>().enabled = true;
				SelectButton.SetActive (false);
			}
//one lock each time it shoul be level5->Check
		} else if (_cameraNumber == 5) {
			if (PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 5) {
				_lock.GetComponent<GUITexture>().enabled = false;
				SelectButton.SetActive (true);
			} else {
				_lock.GetComponent<GUITexture>().enabled = true;
				SelectButton.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Called on a timer from Start: shows the unlock offer, which blocks taps on the islands until
	/// RemoveUnlockLevel closes it.
	/// </summary>
	public void LevelShowUnlock ()
	{
		mg_levelPop.SetActive (true);
		StaticVariables.popUpEnabled = true;
	}

	//Pop up
	public void RemoveUnlockLevel ()
	{
		mg_levelPop.SetActive (false);
		StaticVariables.popUpEnabled = false;
	}

	public void CheckLevels ()
	{
//Unlock level
		mscript_Levels.UnlockCheck ();

	}

	/// <summary>
	/// Plays the island the camera faces, again checking the unlock count, so the button cannot
	/// start a locked island.
	/// </summary>
	public void FirstLevel_Btn ()
	{
		//When select the first level in the backpack( a button appears at middle bottom)
		if (!StaticVariables.popUpEnabled) {
			//So as level are not disorderly chosen depending on the camera position
			if (_cameraNumber == 1) {
					StaticVariables._levelSelected = 1;
					StaticVariables._loadScene = "Level1";
					Application.LoadLevel ("LoadingScene");
					print ("Level" + StaticVariables._levelSelected);
			}
			// These are separate ifs, not else-if, but only one can match the camera number.
			if (_cameraNumber == 2 && PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 2) {
				StaticVariables._levelSelected = 2;
				StaticVariables._loadScene = "Level2";
				Application.LoadLevel ("LoadingScene");
				print ("Level" + StaticVariables._levelSelected);
			}
			if (_cameraNumber == 3 && PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 3) {
				StaticVariables._levelSelected = 3;
				StaticVariables._loadScene = "Level3";
				Application.LoadLevel ("LoadingScene");
				print ("Level" + StaticVariables._levelSelected);
			}
			if (_cameraNumber == 4 && PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 4) {
				StaticVariables._levelSelected = 4;
				StaticVariables._loadScene = "Level4";
				Application.LoadLevel ("LoadingScene");
				print ("Level" + StaticVariables._levelSelected);
			}
			if (_cameraNumber == 5 && PlayerPrefs.GetInt (SharkGameEnum._islandUnlocked) >= 5) {
				StaticVariables._levelSelected = 5;
				StaticVariables._loadScene = "Level5";
				Application.LoadLevel ("LoadingScene");
				print ("Level" + StaticVariables._levelSelected);
			}
		}
	}
}
