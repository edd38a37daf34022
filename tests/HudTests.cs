/*
 * Drives the gameplay HUD through Program.Run as typed commands, each test getting a freshly
 * loaded Gameplay scene from the constructor, and checks the InputControl flags, screens, time
 * scale, player pause flag and delayed bar after button methods are pressed by name. Every press
 * and wait runs 0.02 s frames, and the stub engine scales each frame by timeScale, so the timed
 * checks count play time, which stands still while the game is paused.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HudTests
{
	InputCanvasUIController hud;

	public HudTests ()
	{
		// A test that ends paused leaves the static timeScale at 0, so it is reset before the
		// scene loads.
		Time.timeScale = 1f;
		Program.Run("load Gameplay");
		hud = Object.FindObjectOfType<InputCanvasUIController>();
	}

	void Press (string method)
	{
		Program.Run("InputCanvasUIController." + method);
	}

	string Flags ()
	{
		return Program.Flags(hud.DefaultInput);
	}

	bool BarShown ()
	{
		// The bar object itself stays active; shown and hidden are read from its holder.
		return hud.DelayedBar.transform.parent.gameObject.activeSelf;
	}

	[Fact]
	public void StartTakesTheSceneInputAndPlayerAndHidesSelectionAndBar ()
	{
		Assert.Same(Object.FindObjectOfType<InputControl>(), hud.DefaultInput);
		Assert.Same(Object.FindObjectOfType<FPSPlayer>(), hud.Player);
		Assert.Same(Object.FindObjectOfType<GameplayScreensHandler>(), hud.gpsh);
		Assert.False(hud.WeaponSelectionScreen.activeSelf);
		Assert.False(BarShown());

		// Second case: a fresh scene whose HUD gets an input and a player before its first frame;
		// the assigned input must be kept, while Player must become the first FPSPlayer in scene
		// order, the one Scenes.Gameplay made, not the assigned one.
		hud = Scenes.Gameplay();
		InputControl assigned = new GameObject().AddComponent<InputControl>();
		hud.DefaultInput = assigned;
		hud.Player = new GameObject().AddComponent<FPSPlayer>();
		Engine.RunFrame(0.02f);
		Assert.Same(assigned, hud.DefaultInput);
		Assert.Same(Object.FindObjectOfType<FPSPlayer>(), hud.Player);
	}

	[Theory]
	[InlineData("MoveForwardPressed", "MoveForwardReleased", null, "forwardHold")]
	[InlineData("ShootPressDown", "ShootPressUp", "ShootPressOnClick", "firePress fireHold")]
	[InlineData("ZoomPressDown", "ZoomPressUp", "ZoomPressOnClick", "zoomPress zoomHold")]
	[InlineData("ReloadPressDown", "ReloadPressUp", "ReloadPressOnClick", "reloadPress")]
	[InlineData("GrenadePressDown", "GrenadePressUp", "GrenadePressOnClick", "grenadeHold")]
	[InlineData("JumpPressDown", "JumpPressUp", "JumpPressOnClick", "jumpPress jumpHold")]
	[InlineData("CrouchPressDown", "CrouchPressUp", "CrouchPressOnClick", "crouchHold")]
	[InlineData("CameraChangePressDown", "CameraChangePressUp", "CameraChangePressOnClick", "toggleCameraDown toggleCameraHold")]
	[InlineData("DropWeaponPressDown", "DropWeaponPressUp", "DropWeaponPressOnClick", "dropPress")]
	public void ButtonHoldsItsFlagsUntilReleased (string down, string up, string click, string flags)
	{
		// Down sets the listed flags and Up clears all of them; for buttons with a click method, a
		// click after Down must clear them too.
		Press(down);
		Assert.Equal(flags, Flags());
		Press(up);
		Assert.Equal("", Flags());
		if (click == null) return;
		Press(down);
		Press(click);
		Assert.Equal("", Flags());
	}

	[Fact]
	public void LookFollowsTheStickEveryFrame ()
	{
		// The stick command runs one frame, after which the look axes must equal the stick.
		Program.Run("stick 0.5 -0.25");
		Assert.Equal(0.5f, hud.DefaultInput.lookX);
		Assert.Equal(-0.25f, hud.DefaultInput.lookY);
	}

	[Fact]
	public void SprintTogglesOnEachClick ()
	{
		Press("SprintPressOnClick");
		Assert.Equal("sprintHold", Flags());
		Press("SprintPressOnClick");
		Assert.Equal("", Flags());
	}

	[Fact]
	public void UseUpStaysUntilTheClickClearsAll ()
	{
		Press("UsePressedDown");
		Assert.Equal("usePress useHold", Flags());
		Press("UsePressedUp");
		// A second after release useHold and usePressUp must still be set; only the click clears
		// them.
		Program.Run("wait 1");
		Assert.Equal("useHold usePressUp", Flags());
		Press("UsePressOnClick");
		Assert.Equal("", Flags());
	}

	[Fact]
	public void HoldToUsePulsesOnlyAfterTheDelayOfPlay ()
	{
		Press("UsePressedDelayedDown");
		Assert.True(BarShown());
		Assert.InRange(hud.DelayedBar.transform.localScale.x, 0f, 0.01f);
		Program.Run("wait 1");
		float grown = hud.DelayedBar.transform.localScale.x;
		Assert.True(grown > 0.01f);
		// Play time since the press: its frame and wait 1 give 1.02, the pause frame and wait 3
		// add nothing, the resume frame brings 1.04; after wait 0.84 it is 1.88 with no use yet,
		// after wait 0.04 it is 1.92 with usePress and useHold set, and five more frames must
		// clear them and hide the bar.
		Press("PauseScreenButtonPress");
		Program.Run("wait 3");
		Assert.Equal("", Flags());
		Assert.Equal(grown, hud.DelayedBar.transform.localScale.x);
		Press("ResumeGameButtonPress");
		Program.Run("wait 0.84");
		Assert.Equal("", Flags());
		Program.Run("wait 0.04");
		Assert.Equal("usePress useHold", Flags());
		Program.Run("wait 0.1");
		Assert.Equal("", Flags());
		Assert.False(BarShown());

		// Released at 1.82 s of play; the Up frame and 20 more carry play time to 2.24, past the
		// point where the held use fired above, and no flag may appear.
		Press("UsePressedDelayedDown");
		Program.Run("wait 1.8");
		Press("UsePressedDelayedUp");
		Assert.False(BarShown());
		for (int frame = 0; frame < 20; frame++)
		{
			Program.Run("wait 0.02");
			Assert.Equal("", Flags());
		}
	}

	[Theory]
	[InlineData("SelectWeap1Press", "selectWeap1Press")]
	[InlineData("SelectWeap2Press", "selectWeap2Press")]
	[InlineData("SelectWeap3Press", "selectWeap3Press")]
	[InlineData("SelectWeap4Press", "selectWeap4Press")]
	[InlineData("SelectWeap5Press", "selectWeap5Press")]
	[InlineData("SelectWeap6Press", "selectWeap6Press")]
	[InlineData("SelectWeap7Press", "selectWeap7Press")]
	[InlineData("SelectWeap8Press", "selectWeap8Press")]
	[InlineData("SelectWeap9Press", "selectWeap9Press")]
	[InlineData("SelectFlashLightPress", "selectFlashLightPress")]
	[InlineData("ToggleFlashLightPress", "flashlightPress")]
	[InlineData("SelectNextGernadePress", "selectGrenPress")]
	[InlineData("HolsterPress", "holsterPress")]
	public void SelectionButtonResumesPlayAndCloses (string button, string flag)
	{
		// Each button runs twice, released once by Up and once by OnClick; the opened selection
		// screen pauses the player, and Down must resume play and set the flag before the release
		// closes the screen.
		foreach (string release in new[] { "Up", "OnClick" })
		{
			Press("ShowWeaponSelection");
			Assert.True(hud.WeaponSelectionScreen.activeSelf);
			Assert.True(hud.Player.paused);
			Press(button + "Down");
			Assert.Equal(flag, Flags());
			Assert.Equal(1f, Time.timeScale);
			Assert.False(hud.Player.paused);
			Press(button + release);
			Assert.Equal("", Flags());
			Assert.False(hud.WeaponSelectionScreen.activeSelf);
		}
	}

	[Fact]
	public void PauseShowsThePauseScreenAndResumeHidesIt ()
	{
		Press("PauseScreenButtonPress");
		Assert.True(hud.PauseScreen.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(hud.Player.paused);
		Press("ResumeGameButtonPress");
		Assert.False(hud.PauseScreen.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(hud.Player.paused);
	}

	[Fact]
	public void LevelCompletePausesAndShowsItsScreen ()
	{
		Press("ShowLevelComplete");
		Assert.True(hud.GCScreen.activeSelf);
		Assert.True(hud.Player.paused);
	}

	[Fact]
	public void LevelFailPausesAndShowsItsScreenOnce ()
	{
		Press("ShowLevelFail");
		Assert.True(hud.GFScreen.activeSelf);
		Assert.True(hud.Player.paused);
		// After ResumeGame a second ShowLevelFail must leave the game running.
		Press("ResumeGame");
		Press("ShowLevelFail");
		Assert.False(hud.Player.paused);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AllWeaponsAreGivenAfterTwoSecondsOfPlay ()
	{
		PlayerWeapons weapons = hud.Player.PlayerWeaponsComponent;
		// Play time since the press: 0.02 for its frame, 1.00 waited, nothing while paused, 0.02
		// for the resume frame and 0.90 make 1.94, so nothing is given yet; the last 0.10 makes
		// 2.04, and every weapon must then be held and full.
		Press("GiveAllWeapons");
		Program.Run("wait 1");
		Press("PauseScreenButtonPress");
		Program.Run("wait 1");
		Press("ResumeGameButtonPress");
		Program.Run("wait 0.9");
		Assert.Contains(false, weapons.haveWeapon);
		Program.Run("wait 0.1");
		Assert.DoesNotContain(false, weapons.haveWeapon);
		Assert.Equal(weapons.maxAmmo, weapons.ammo);
	}
}
