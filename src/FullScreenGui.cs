using UnityEngine;

[ExecuteInEditMode]
public class FullScreenGui : MonoBehaviour {
	//Script to make adaptable the GUITexture to any resolution and always display fullscreen

	private GUITexture mgui_image;

	/// <summary>
	/// Not used by the sizing below.
	/// </summary>
	private float GUIPageWidth = 1136;
	private float GUIPageHeight = 640;

	/// <summary>
	/// Also runs in the editor, so the preview fills the game view.
	/// </summary>
	void OnEnable(){

		// Needs a GUITexture on the same object.
		mgui_image = this.gameObject.GetComponent<GUITexture> ();
		GuiTextureSizer(mgui_image);

	}
	void OnDisable(){

	}

	//Stretch the GUITexture over the whole screen
	void GuiTextureSizer(GUITexture guiTexture){
		// Sized only when enabled, so a later change of resolution is not followed until it is
		// enabled again.
		guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	}
}
