/*
 * Toggles game-wide sound from a GUITexture button. A mouse release inside Btn_Sound's screen
 * rect, while the button is active, flips the static Sound flag and sets AudioListener.volume to 0
 * or 1. Update redraws this object's texture from the flag every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundControl : MonoBehaviour {

   public GUITexture Btn_Sound;
	
	public Texture Sound_Off_Texture;
	public Texture Sound_On_Texture;
	

	public static bool Sound=true;

	// Use this for initialization
	void Start () {

		GetComponent<GUITexture>().texture=Sound_On_Texture;
	}
	
	// Update is called once per frame
	void Update () 
	{



        // Because the icon follows Sound every frame, any change to Sound updates the texture, but
        // the volume changes only on a click.
        if (Sound) {
						GetComponent<GUITexture> ().texture = Sound_On_Texture;
				}
		if (!Sound) {
						GetComponent<GUITexture> ().texture = Sound_Off_Texture;

				}


        if(Input.GetMouseButtonUp(0))
        {
            MouseButtonClick(Input.mousePosition);
        }


	}

	void MouseButtonClick(Vector3 MousePosi)
	{


			if(Btn_Sound.GetScreenRect().Contains(MousePosi) && Btn_Sound.gameObject.activeInHierarchy)
			{
					if(Sound==true)
					{
					Sound=false;
					GetComponent<GUITexture>().texture=Sound_Off_Texture;
						AudioListener.volume=0;

						print("Sound Off");

					}
					else
					{
					Sound=true;
					GetComponent<GUITexture>().texture=Sound_On_Texture;
						AudioListener.volume=1;

						print("Sound On");

					}
			}
	}


}
