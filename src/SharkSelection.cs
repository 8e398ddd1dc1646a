/*
 * Lets the player pick one of five sharks, either by clicking a Surface_N object in the scene or
 * through button handlers, and then routes to the next scene. Each pick writes
 * StaticVariables._sharkSelected, stores the destination named by _goToMenu in _loadScene and
 * opens LoadingScene. Sharks 2 to 5 need their PlayerPrefs bought flag equal to 1. popUpEnabled
 * blocks every pick. _nextButtonTap blocks clicks and buttons while Update counts _timerTap down
 * and clears the flag at zero.
 */
using UnityEngine;

public class SharkSelection : MonoBehaviour {

    /// <summary>
    /// Static handle assigned in Start; with more than one selector, the last one to start is kept.
    /// </summary>
    public static SharkSelection instance;

    /// <summary>
    /// Seconds left on the tap cooldown. It is set to 1.5 in Start and on every accepted mouse
    /// release, and counted down only while _nextButtonTap is set.
    /// </summary>
    float _timerTap;
    

    public GameObject SelectBTN;
    
	// Use this for initialization
	void Start () {
        // Arming the timer here means a flag set before the first release still clears after 1.5
        // seconds.
        instance = this;
        _timerTap = 1.5f;
	}
	
	// Update is called once per frame
	void Update () {
        // Every branch below follows one pattern. Shark 1 needs no purchase; shark n needs
        // _sharkBought[n-2] equal to 1. The scene named in _goToMenu is stored in _loadScene and
        // LoadingScene is opened. If _goToMenu is neither value, nothing loads, but _sharkSelected
        // is already set.
        RaycastHit hit;
        // The ray is rebuilt every frame from the mouse position but cast only on a release.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Debug.DrawRay(Camera.main.gameObject.transform.position, Vector3.forward, Color.blue, 1000);

        // A release while _nextButtonTap is set goes to the else branch, so the click is dropped
        // and only the countdown runs.
        if (Input.GetMouseButtonUp(0)&& !StaticVariables._nextButtonTap)
        {
            _timerTap = 1.5f;

            // Hits up to 1000 units count, and every hit name is printed; while a popup is open
            // the release still rearms the timer but selects nothing.
            if (Physics.Raycast(ray, out hit, 1000) && !StaticVariables.popUpEnabled)
            {
                print(hit.transform.name);
                if (hit.transform.name == "Surface_1")
                {
                    StaticVariables._sharkSelected = 1;
                    if (StaticVariables._goToMenu == "LevelSelection")
                    {
                        StaticVariables._loadScene = "SharkLevelSelection";
                        // LoadLevel swaps in LoadingScene; the destination is kept in the static
                        // _loadScene, whose value survives the scene change.
                        Application.LoadLevel("LoadingScene");
                    }
                    else if(StaticVariables._goToMenu == "UnderWaterScene")
                    {
                        StaticVariables._loadScene = "UnderWaterScene";
                        Application.LoadLevel("LoadingScene");
                    }

                }
                else if (hit.transform.name == "Surface_2" && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
                {
                    StaticVariables._sharkSelected = 2;

                    if (StaticVariables._goToMenu == "LevelSelection")
                    {
                        StaticVariables._loadScene = "SharkLevelSelection";
                        Application.LoadLevel("LoadingScene");
                    }
                    else if (StaticVariables._goToMenu == "UnderWaterScene")
                    {
                        StaticVariables._loadScene = "UnderWaterScene";
                        Application.LoadLevel("LoadingScene");
                    }

                }
                else if (hit.transform.name == "Surface_3" && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1)
                {
                    StaticVariables._sharkSelected = 3;

                    if (StaticVariables._goToMenu == "LevelSelection")
                    {
                        StaticVariables._loadScene = "SharkLevelSelection";
                        Application.LoadLevel("LoadingScene");
                    }
                    else if (StaticVariables._goToMenu == "UnderWaterScene")
                    {
                        StaticVariables._loadScene = "UnderWaterScene";
                        Application.LoadLevel("LoadingScene");
                    }

                }
                else if (hit.transform.name == "Surface_4" && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1)
                {
                    StaticVariables._sharkSelected = 4;

                    if (StaticVariables._goToMenu == "LevelSelection")
                    {
                        StaticVariables._loadScene = "SharkLevelSelection";
                        Application.LoadLevel("LoadingScene");
                    }
                    else if (StaticVariables._goToMenu == "UnderWaterScene")
                    {
                        StaticVariables._loadScene = "UnderWaterScene";
                        Application.LoadLevel("LoadingScene");
                    }

                }
                else if (hit.transform.name == "Surface_5" && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
                {
                    StaticVariables._sharkSelected = 5;

                    if (StaticVariables._goToMenu == "LevelSelection")
                    {
                        StaticVariables._loadScene = "SharkLevelSelection";
                        Application.LoadLevel("LoadingScene");
                    }
                    else if (StaticVariables._goToMenu == "UnderWaterScene")
                    {
                        StaticVariables._loadScene = "UnderWaterScene";
                        Application.LoadLevel("LoadingScene");
                    }

                }
            }
        }

        else if(StaticVariables._nextButtonTap)
        {
            // At 60 fps each frame removes about 0.0167, so a full 1.5-second timer clears the
            // flag after about 90 frames.
            _timerTap -= Time.deltaTime;

            if(_timerTap <=0f)
            {
                // Clearing the flag reopens clicks and buttons; the timer is rearmed by the next
                // accepted release, not here.
                StaticVariables._nextButtonTap = false;
            }
        }
    }

    /// <summary>
    /// Button handler that picks the shark shown in MenuManager._sharkNumber. It is blocked by a
    /// popup or the tap cooldown, and a value outside 1 to 5 does nothing.
    /// </summary>
    public void Shark_1()
    {
        if(!StaticVariables.popUpEnabled && !StaticVariables._nextButtonTap)
        {
            if (MenuManager._sharkNumber == 1)
            {
                StaticVariables._sharkSelected = 1;
                // LevelSelection maps to the scene SharkLevelSelection, while UnderWaterScene is
                // passed on unchanged as the scene name.
                if (StaticVariables._goToMenu == "LevelSelection")
                {
                    StaticVariables._loadScene = "SharkLevelSelection";
                    Application.LoadLevel("LoadingScene");
                }
                else if (StaticVariables._goToMenu == "UnderWaterScene")
                {
                    StaticVariables._loadScene = "UnderWaterScene";
                    Application.LoadLevel("LoadingScene");
                }

            }
            else if (MenuManager._sharkNumber == 2)
            {
                // An unbought shark leaves _sharkSelected, _loadScene and the current scene as
                // they were.
                if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
                {
                    StaticVariables._sharkSelected = 2;

                    if (StaticVariables._goToMenu == "LevelSelection")
                    {
                        StaticVariables._loadScene = "SharkLevelSelection";
                        Application.LoadLevel("LoadingScene");
                    }
                    else if (StaticVariables._goToMenu == "UnderWaterScene")
                    {
                        StaticVariables._loadScene = "UnderWaterScene";
                        Application.LoadLevel("LoadingScene");
                    }
                }

            }
            else if (MenuManager._sharkNumber == 3)
            {
                if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1)
                {
                    StaticVariables._sharkSelected = 3;

                    if (StaticVariables._goToMenu == "LevelSelection")
                    {
                        StaticVariables._loadScene = "SharkLevelSelection";
                        Application.LoadLevel("LoadingScene");
                    }
                    else if (StaticVariables._goToMenu == "UnderWaterScene")
                    {
                        StaticVariables._loadScene = "UnderWaterScene";
                        Application.LoadLevel("LoadingScene");
                    }
                }

            }
            else if (MenuManager._sharkNumber == 4)
            {
                if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1)
                {
                    StaticVariables._sharkSelected = 4;

                    if (StaticVariables._goToMenu == "LevelSelection")
                    {
                        StaticVariables._loadScene = "SharkLevelSelection";
                        Application.LoadLevel("LoadingScene");
                    }
                    else if (StaticVariables._goToMenu == "UnderWaterScene")
                    {
                        StaticVariables._loadScene = "UnderWaterScene";
                        Application.LoadLevel("LoadingScene");
                    }
                }

            }
            else if (MenuManager._sharkNumber == 5)
            {
                if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
                {
                    StaticVariables._sharkSelected = 5;

                    if (StaticVariables._goToMenu == "LevelSelection")
                    {
                        StaticVariables._loadScene = "SharkLevelSelection";
                        Application.LoadLevel("LoadingScene");
                    }
                    else if (StaticVariables._goToMenu == "UnderWaterScene")
                    {
                        StaticVariables._loadScene = "UnderWaterScene";
                        Application.LoadLevel("LoadingScene");
                    }
                }

            }
        }
            
           

       
    }

    /// <summary>
    /// Picks shark 2 only if it is bought and no popup or cooldown is active.
    /// </summary>
    public void Shark_2()
    {
        if (!StaticVariables.popUpEnabled && !StaticVariables._nextButtonTap)
        {
            // Reads _sharkBought[0], the same flag that the Surface_2 click and Shark_1 with
            // number 2 check.
            if (PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]) == 1)
            {
                StaticVariables._sharkSelected = 2;
                if (StaticVariables._goToMenu == "LevelSelection")
                {
                    StaticVariables._loadScene = "SharkLevelSelection";
                    Application.LoadLevel("LoadingScene");
                }
                else if (StaticVariables._goToMenu == "UnderWaterScene")
                {
                    StaticVariables._loadScene = "UnderWaterScene";
                    Application.LoadLevel("LoadingScene");
                }
            }
        }
       
       

    }

    /// <summary>
    /// Like Shark_1 and Shark_2, Shark_3 to Shark_5 are blocked by a popup or the tap cooldown.
    /// </summary>
    public void Shark_3()
    {
        // The checks form one && chain, so PlayerPrefs is read only when no popup or cooldown is
        // active; _sharkBought[1] gates shark 3.
        if (!StaticVariables.popUpEnabled && !StaticVariables._nextButtonTap && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[1]) == 1)
        {
            StaticVariables._sharkSelected = 3;
            if (StaticVariables._goToMenu == "LevelSelection")
            {
                StaticVariables._loadScene = "SharkLevelSelection";
                Application.LoadLevel("LoadingScene");
            }
            else if (StaticVariables._goToMenu == "UnderWaterScene")
            {
                StaticVariables._loadScene = "UnderWaterScene";
                Application.LoadLevel("LoadingScene");
            }
        }

    }

    /// <summary>
    /// Selects shark 4 when _sharkBought[2] is 1, routing by _goToMenu exactly as the other
    /// handlers do.
    /// </summary>
    public void Shark_4()
    {
        if (!StaticVariables.popUpEnabled && !StaticVariables._nextButtonTap && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[2]) == 1)
        {
            StaticVariables._sharkSelected = 4;
            if (StaticVariables._goToMenu == "LevelSelection")
            {
                StaticVariables._loadScene = "SharkLevelSelection";
                Application.LoadLevel("LoadingScene");
            }
            else if (StaticVariables._goToMenu == "UnderWaterScene")
            {
                StaticVariables._loadScene = "UnderWaterScene";
                Application.LoadLevel("LoadingScene");
            }
        }

    }

    /// <summary>
    /// Selects shark 5 when _sharkBought[3] is 1; Shark_1 reaches the same result when _sharkNumber
    /// is 5.
    /// </summary>
    public void Shark_5()
    {
        if (!StaticVariables.popUpEnabled && !StaticVariables._nextButtonTap && PlayerPrefs.GetInt(SharkGameEnum._sharkBought[3]) == 1)
        {
            StaticVariables._sharkSelected = 5;
            if (StaticVariables._goToMenu == "LevelSelection")
            {
                StaticVariables._loadScene = "SharkLevelSelection";
                Application.LoadLevel("LoadingScene");
            }
            else if (StaticVariables._goToMenu == "UnderWaterScene")
            {
                StaticVariables._loadScene = "UnderWaterScene";
                Application.LoadLevel("LoadingScene");
            }
        }

    }

   
}
