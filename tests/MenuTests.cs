/*
 * Tests the main menu buttons: the constructor sends console output to a fresh StringWriter and
 * loads MainMenu, so each test sees only what its own presses log, along with the loaded scene and
 * saved preferences.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	StringWriter log = new StringWriter();

	public MenuTests ()
	{
		Console.SetOut(log);
		Program.Run("load MainMenu");
	}

	[Fact]
	public void RateUsShowsOnTheSecondFourthAndSeventhDisplay ()
	{
		// The display count is static and the constructor's load has already counted one, so it is
		// reset; loads 1 to 7 must leave the dialogue found only on displays 2, 4 and 7.
		MASHApplication.MainMenuDisplayCount = 0;
		string shown = "";
		for (int display = 1; display <= 7; display++)
		{
			Program.Run("load MainMenu");
			if (GameObject.Find("RateUsDialogue") != null) shown += display;
		}
		Assert.Equal("247", shown);
		Program.Run("MainMenuButtons.CloseRateUs");
		Assert.Null(GameObject.Find("RateUsDialogue"));

		// A seventh display in a menu built without the dialogue object must still raise the count
		// from 6 to 7.
		MASHApplication.MainMenuDisplayCount = 6;
		Application.LoadLevel("MainMenu");
		new GameObject().AddComponent<MainMenuButtons>();
		Engine.RunFrame(0.02f);
		Assert.Equal(7, MASHApplication.MainMenuDisplayCount);
	}

	[Fact]
	public void StartLoadsLevelSelectionAndAsksForItsAd ()
	{
		Program.Run("MainMenuButtons.StartButtonPressed");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Contains("Ad: start button", log.ToString());
	}

	[Theory]
	[InlineData("StoreButtonPressed", "StoreBackScene", "Store")]
	[InlineData("ProductsPurchaseButtonPressed", "ProductBackScene", "ProductPurchase")]
	public void ShopButtonRemembersTheMenuAndLoadsItsScene (string button, string backPreference, string scene)
	{
		Program.Run("MainMenuButtons." + button);
		Assert.Equal("MainMenu", PlayerPrefs.GetString(backPreference));
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("ShowGameCompleteAd", "Ad: game complete screen")]
	[InlineData("MoreAppsButtonClick", "Page: more apps")]
	[InlineData("MoreAppsCBButtonClick", "Ad: more apps wall")]
	[InlineData("RateUsButtonClick", "Page: rate us in the store")]
	[InlineData("FBButtonClick", "Page: Facebook")]
	[InlineData("TwitterButtonClick", "Page: Twitter")]
	[InlineData("GPlusButtonClick", "Page: Google+")]
	public void AdAndPageButtonsAskTheService (string button, string request)
	{
		Program.Run("MainMenuButtons." + button);
		// Trim drops WriteLine's newline; equality means the press logged this one line and
		// nothing else.
		Assert.Equal(request, log.ToString().Trim());
	}
}
