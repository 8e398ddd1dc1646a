// Stand-in for the rewarded-video ad service: no video is shown; it counts as watched and the reward
// is reported to the menu at once, as the service's reward callback does.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static GoogleMobileAdsDemoScript myScript;

	void Awake ()
	{
		myScript = this;
	}

	public void ShowRewardBasedVideo ()
	{
		print ("Rewarded video watched");
		MenuManager._menuMgr.watchSuccess ();
	}
}
