/*
 * On even open counts, unless the rated value is "true", shows its GUITexture 1.5 seconds after
 * enabling and fades it to alpha 0.5.
 */
using UnityEngine;

public class RateNoDisplay : MonoBehaviour {

	void OnEnable()
	{
		if (PlayerPrefs.GetInt(SharkGameEnum._noOfOpen) % 2 == 0 && PlayerPrefs.GetString(SharkGameEnum._ratedGame) != "true")
		{
			Invoke("DisplayNow", 1.5f);
		}
	}
	void DisplayNow()
	{
		gameObject.GetComponent<GUITexture>().enabled = true;
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.5,  "time", 1));
	}
}
