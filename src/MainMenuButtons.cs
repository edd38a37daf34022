/*
 * Runs the main menu: on start it hides the rate-us dialogue, shows it again on selected visits
 * using a display counter shared through MASHApplication, and then increments that counter. Button
 * handlers either pass through to AdInitializer for ads and social links, or save a back-scene key
 * in PlayerPrefs before loading another scene.
 */
using UnityEngine;
using DG.Tweening;

public class MainMenuButtons : MonoBehaviour {
	
	/// <summary>
	/// If unassigned, Start looks it up by name, and it may still be null, which every use checks.
	/// </summary>
	public GameObject RateusDialogue;
	// Use this for initialization
	void Start () {
        if (RateusDialogue == null) {
            RateusDialogue = GameObject.Find("RateUsDialogue");
        }
		CloseRateUs ();
        bool show = false;
		// The count is read before the increment, so the first visit (0) never shows the dialogue;
		// counts 1, 3, 6 and 9 show it, while 2, 4 and 5 do not.
		if (MASHApplication.MainMenuDisplayCount > 0) {
			if (MASHApplication.MainMenuDisplayCount == 1) {
                show = true;
			} else if (MASHApplication.MainMenuDisplayCount%3==0) {
                show = true;
            }
        }
        if (show)
        {
            if (RateusDialogue != null)
            {
                RateusDialogue.SetActive(true);
            }
        }
        MASHApplication.MainMenuDisplayCount++;
	}
    public void ShowGameCompleteAd() {
        AdInitializer.ShowGameCompleteScreenAdd();
    }
    public void StoreButtonPressed(){
		PlayerPrefs.SetString ("StoreBackScene","MainMenu");
		MASHApplication.LoadLevel ("Store");
	}
	public void ProductsPurchaseButtonPressed(){
		PlayerPrefs.SetString ("ProductBackScene","MainMenu");
		MASHApplication.LoadLevel ("ProductPurchase");
	}
	public void StartButtonPressed(){
		MASHApplication.LoadLevel ("LevelSelection");
		AdInitializer.ShowStartButtonPressAdd();
	}
	public void CloseRateUs(){
        if (RateusDialogue == null) {
            return;
        }
        RateusDialogue.SetActive(false);
	}
	public void MoreAppsButtonClick(){
		AdInitializer.MoreAppsButtonPress();
	}
	public void RateUsButtonClick(){
        AdInitializer.RateUsButtonPress();
	}
    public void MoreAppsCBButtonClick()
    {
        AdInitializer.ShowCBMoreApps();
    }
    public void FBButtonClick(){
		AdInitializer.FBButtonClick ();
	}
	public void TwitterButtonClick(){
		AdInitializer.TwitterButtonClick ();
	}
	public void GPlusButtonClick(){
		AdInitializer.GPlusButtonClick ();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
