// Stand-in for the ad network and the store and social pages, which are not rebuilt: each call logs what it would show.
using UnityEngine;

public static class AdInitializer
{
	public static void ShowGameCompleteScreenAdd () { Debug.Log("Ad: game complete screen"); }
	public static void ShowStartButtonPressAdd () { Debug.Log("Ad: start button"); }
	public static void MoreAppsButtonPress () { Debug.Log("Page: more apps"); }
	public static void RateUsButtonPress () { Debug.Log("Page: rate us in the store"); }
	public static void ShowCBMoreApps () { Debug.Log("Ad: more apps wall"); }
	public static void FBButtonClick () { Debug.Log("Page: Facebook"); }
	public static void TwitterButtonClick () { Debug.Log("Page: Twitter"); }
	public static void GPlusButtonClick () { Debug.Log("Page: Google+"); }
}
