// Stand-in for the ad and sign-in service's manager: it shows no ads and no sign-in button.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager myScript;

	void Awake ()
	{
		myScript = this;
	}

	public void MenuAd (int level) { }

	public void GP_Authentication () { }

	public static void HideGPlusBtn () { }

	public static void ShowGPlusBtn () { }
}
