/*
 * Turns on-screen UI button events into flag writes on a shared InputControl, so touch buttons set
 * the same input fields that the rest of the game reads. Most actions have Down, Up and OnClick
 * handlers: Down raises press or hold flags, and Up and OnClick clear them. Weapon, holster and
 * flashlight buttons resume time on Down and hide the weapon selection screen on release. Pausing
 * sets Player.paused and a time scale of zero, and resuming undoes both. A delayed-use path fills
 * a bar over DelayedUseTime and, unless cancelled, pulses the use flags at the end.
 */
using UnityEngine;

public class InputCanvasUIController : MonoBehaviour
{
	public InputControl DefaultInput;
	public GameplayController gpc;
	public GameObject WeaponSelectionScreen;
	public GameObject PauseScreen;
	public FPSPlayer Player;
	public GameObject GCScreen;
	public GameObject GFScreen;

   
    /// <summary>
    /// Whatever is assigned here is replaced in Start by a scene search, so the pause and resume
    /// button handlers need Start to have run first.
    /// </summary>
    public GameplayScreensHandler gpsh; //auto fetch

    /// <summary>
    /// Total seconds from a delayed-use press to the end of its use pulse; the flags rise 0.1s
    /// before this and drop exactly at it.
    /// </summary>
    public float DelayedUseTime;
    /// <summary>
    /// Bar whose x scale tweens from 0 to 1 during a delayed use; its parent object is shown and
    /// hidden, so it must have a parent.
    /// </summary>
    public GameObject DelayedBar;

	/// <summary>
	/// DefaultInput is searched for only when none is assigned, but Player is always replaced by
	/// the first FPSPlayer found.
	/// </summary>
	void Start ()
	{
		if (DefaultInput == null)
		{
			DefaultInput = (InputControl)FindObjectOfType(typeof(InputControl));
		}

		if (WeaponSelectionScreen != null)
		{
			WeaponSelectionScreen.SetActive(false);
		}

		Player = FindObjectOfType<FPSPlayer>();

        // Hides the delayed-use bar's container until a delayed press begins.
        DelayedBar.transform.parent.gameObject.SetActive(false);
        gpsh = GameObject.FindObjectOfType<GameplayScreensHandler>();
    }

	/// <summary>
	/// Freezes time before the static completion notice, so the result screens open over a stopped
	/// game.
	/// </summary>
	public void ShowLevelComplete()
	{
      
        Debug.Log("LC 0.1");
		PauseGame();
		GameplayScreensHandler.LevelDidCompleted ();
    }

	public void ShowLevelFail ()
	{
		Debug.Log("Level Failed");
        // Once the fail screen is active, further failure reports are ignored, so the pause and
        // notice happen only once.
        if (!GFScreen.activeSelf)
        {
            PauseGame();
            GameplayScreensHandler.LevelDidFailed();
        }
    }

	/// <summary>
	/// Notifies the screens handler first, then stops time.
	/// </summary>
	public void PauseScreenButtonPress()
	{
        gpsh.PauseButtonPressed();
        PauseGame();
	}

	/// <summary>
	/// Hides the pause screen and restores the time scale to 1.
	/// </summary>
	public void ResumeGameButtonPress()
	{
        gpsh.ResumeButtonPressed();
        PauseScreen.SetActive(false);
		ResumeGame();
	}


	public void MoveForwardPressed ()
	{
		DefaultInput.forwardHold = true;
	}

	public void MoveForwardReleased ()
	{
		DefaultInput.forwardHold = false;
	}

    /// <summary>
    /// Example with DelayedUseTime 2: UsePressedDidCompltedStart runs at 1.9s and sets usePress and
    /// useHold, then UsePressedDidCompltedEnd clears them at 2.0s, as the bar tween reaches full
    /// width. Invoke follows scaled time, so neither step fires while the game is paused.
    /// </summary>
    public void UsePressedDelayedDown()
    {
        Debug.Log("Use Pressed Delayed Down");
        Invoke("UsePressedDidCompltedStart", DelayedUseTime - 0.1f);
        DelayedBar.transform.parent.gameObject.SetActive(true);
        DelayedBar.transform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
      

        iTween.ScaleTo(DelayedBar, iTween.Hash("x", 1.0, "time", DelayedUseTime ,"easeType", iTween.EaseType.easeInOutCirc));
    }


    /// <summary>
    /// Shared by click and release: hides the bar and cancels the pending start. An end call that
    /// is already scheduled still runs and clears the flags.
    /// </summary>
    public void TestCancelDelayedInvoke()
    {
        DelayedBar.transform.parent.gameObject.SetActive(false);
        if (IsInvoking("UsePressedDidCompltedStart"))
        {
            CancelInvoke("UsePressedDidCompltedStart");
        }
    }

    public void UsePressedDelayedOnClick()
    {
        TestCancelDelayedInvoke();
    }

    public void UsePressedDelayedUp()
    {
        TestCancelDelayedInvoke();
    }

    /// <summary>
    /// Clears all three use flags together, ending the 0.1s pulse.
    /// </summary>
    public void UsePressedDidCompltedEnd()
    {
        DefaultInput.usePressUp = false;
        DefaultInput.useHold = false;
        DefaultInput.usePress = false;
        DelayedBar.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Schedules the clearing before raising the flags, so every raise has a matching clear.
    /// </summary>
    public void UsePressedDidCompltedStart()
    {
        Invoke("UsePressedDidCompltedEnd", 0.1f);
        DefaultInput.usePress = true;
        DefaultInput.useHold = true;
    }

    public void UsePressedDown ()
	{
        Debug.Log("Down");
		DefaultInput.usePress = true;
		DefaultInput.useHold = true;
	}

	public void UsePressOnClick ()
	{
        DefaultInput.usePressUp = false;
        DefaultInput.useHold = false;
        DefaultInput.usePress = false;

        Debug.Log ("OnClick");
    }

    /// <summary>
    /// Leaves useHold set and raises usePressUp; UsePressOnClick or a completed delayed use later
    /// clears all three.
    /// </summary>
    public void UsePressedUp ()
	{
		DefaultInput.usePressUp = true;
		DefaultInput.usePress = false;
        Debug.Log("Up");
	}

	public void ShootPressDown ()
	{
		DefaultInput.firePress = true;
		DefaultInput.fireHold = true;
	}

	/// <summary>
	/// Up and OnClick both clear the same flags, so if both events fire the second call changes
	/// nothing.
	/// </summary>
	public void ShootPressUp ()
	{
		DefaultInput.firePress = false;
		DefaultInput.fireHold = false;
	}

	public void ShootPressOnClick ()
	{
		DefaultInput.firePress = false;
		DefaultInput.fireHold = false;
	}

	public void ZoomPressDown ()
	{
		DefaultInput.zoomPress = true;
		DefaultInput.zoomHold = true;
	}

	public void ZoomPressUp ()
	{
		DefaultInput.zoomPress = false;
		DefaultInput.zoomHold = false;
	}

	public void ZoomPressOnClick ()
	{
		DefaultInput.zoomPress = false;
		DefaultInput.zoomHold = false;
	}

	public void ReloadPressDown ()
	{
		DefaultInput.reloadPress = true;
	}

	public void ReloadPressUp ()
	{
		DefaultInput.reloadPress = false;
	}

	public void ReloadPressOnClick ()
	{
		DefaultInput.reloadPress = false;
	}

	/// <summary>
	/// Only the hold flag exists for grenades; there is no separate press flag.
	/// </summary>
	public void GrenadePressDown ()
	{
		DefaultInput.grenadeHold = true;
	}

	public void GrenadePressUp ()
	{
		DefaultInput.grenadeHold = false;
	}

	public void GrenadePressOnClick ()
	{
		DefaultInput.grenadeHold = false;
	}


	/// <summary>
	/// Resumes time before raising the flag, so the press is handled while the game runs. Releasing
	/// also hides the weapon selection screen, which resumes again.
	/// </summary>
	public void HolsterPressDown ()
	{
		ResumeGame();
		DefaultInput.holsterPress = true;
	}

	public void HolsterPressUp ()
	{
		DefaultInput.holsterPress = false;
		HideWeaponSelection();
	}

	public void HolsterPressOnClick ()
	{
		DefaultInput.holsterPress = false;
		HideWeaponSelection();
	}

	public void JumpPressDown ()
	{
		DefaultInput.jumpPress = true;
		DefaultInput.jumpHold = true;
	}

	public void JumpPressUp ()
	{
		DefaultInput.jumpPress = false;
		DefaultInput.jumpHold = false;
	}

	public void JumpPressOnClick ()
	{
		DefaultInput.jumpPress = false;
		DefaultInput.jumpHold = false;
	}

	public void CrouchPressDown ()
	{
		DefaultInput.crouchHold = true;
	}

	public void CrouchPressUp ()
	{
		DefaultInput.crouchHold = false;
	}

	public void CrouchPressOnClick ()
	{
		DefaultInput.crouchHold = false;
	}

	/// <summary>
	/// Toggle instead of hold: each click flips sprinting on or off, and no Down or Up handler
	/// exists for it.
	/// </summary>
	public void SprintPressOnClick ()
	{
		DefaultInput.sprintHold = !DefaultInput.sprintHold;
	}

	public void CameraChangePressDown ()
	{
		DefaultInput.toggleCameraDown = true;
		DefaultInput.toggleCameraHold = true;
	}

	public void CameraChangePressUp ()
	{
		DefaultInput.toggleCameraDown = false;
		DefaultInput.toggleCameraHold = false;
	}

	public void CameraChangePressOnClick ()
	{
		DefaultInput.toggleCameraDown = false;
		DefaultInput.toggleCameraHold = false;
	}

	public void DropWeaponPressDown ()
	{
		DefaultInput.dropPress = true;
	}

	public void DropWeaponPressUp ()
	{
		DefaultInput.dropPress = false;
	}

	public void DropWeaponPressOnClick ()
	{
		DefaultInput.dropPress = false;
	}

	/// <summary>
	/// The flashlight toggle and every selection button below use the same pattern: resume on Down,
	/// then clear the flag and close the weapon selection screen on Up or OnClick.
	/// </summary>
	public void ToggleFlashLightPressDown ()
	{
		ResumeGame();
		DefaultInput.flashlightPress = true;
	}

	public void ToggleFlashLightPressUp ()
	{
		DefaultInput.flashlightPress = false;
		HideWeaponSelection();
	}

	public void ToggleFlashLightPressOnClick ()
	{
		DefaultInput.flashlightPress = false;
		HideWeaponSelection();
	}

	public void SelectWeap2PressDown ()
	{
		ResumeGame();
		DefaultInput.selectWeap2Press = true;
	}

	public void SelectWeap2PressUp ()
	{
		DefaultInput.selectWeap2Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap2PressOnClick ()
	{
		DefaultInput.selectWeap2Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap3PressDown ()
	{
		ResumeGame();
		DefaultInput.selectWeap3Press = true;
	}

	public void SelectWeap3PressUp ()
	{
		DefaultInput.selectWeap3Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap3PressOnClick ()
	{
		DefaultInput.selectWeap3Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap4PressDown ()
	{
		ResumeGame();
		DefaultInput.selectWeap4Press = true;
	}

	public void SelectWeap4PressUp ()
	{
		DefaultInput.selectWeap4Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap4PressOnClick ()
	{
		DefaultInput.selectWeap4Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap5PressDown ()
	{
		ResumeGame();
		DefaultInput.selectWeap5Press = true;
	}

	public void SelectWeap5PressUp ()
	{
		DefaultInput.selectWeap5Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap5PressOnClick ()
	{
		DefaultInput.selectWeap5Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap6PressDown ()
	{
		ResumeGame();
		DefaultInput.selectWeap6Press = true;
	}

	public void SelectWeap6PressUp ()
	{
		DefaultInput.selectWeap6Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap6PressOnClick ()
	{
		DefaultInput.selectWeap6Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap7PressDown ()
	{
		ResumeGame();
		DefaultInput.selectWeap7Press = true;
	}

	public void SelectWeap7PressUp ()
	{
		DefaultInput.selectWeap7Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap7PressOnClick ()
	{
		DefaultInput.selectWeap7Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap8PressDown ()
	{
		ResumeGame();
		DefaultInput.selectWeap8Press = true;
	}

	public void SelectWeap8PressUp ()
	{
		DefaultInput.selectWeap8Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap8PressOnClick ()
	{
		DefaultInput.selectWeap8Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap9PressDown ()
	{
		ResumeGame();
		DefaultInput.selectWeap9Press = true;
	}

	public void SelectWeap9PressUp ()
	{
		DefaultInput.selectWeap9Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap9PressOnClick ()
	{
		DefaultInput.selectWeap9Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap1PressDown ()
	{
		ResumeGame();
		DefaultInput.selectWeap1Press = true;
	}

	public void SelectWeap1PressUp ()
	{
		DefaultInput.selectWeap1Press = false;
		HideWeaponSelection();
	}

	public void SelectWeap1PressOnClick ()
	{
		DefaultInput.selectWeap1Press = false;
		HideWeaponSelection();
	}

	public void SelectFlashLightPressDown ()
	{
		ResumeGame();
		DefaultInput.selectFlashLightPress = true;
	}

	public void SelectFlashLightPressUp ()
	{
		DefaultInput.selectFlashLightPress = false;
		HideWeaponSelection();
	}

	public void SelectFlashLightPressOnClick ()
	{
		DefaultInput.selectFlashLightPress = false;
		HideWeaponSelection();
	}

	public void SelectNextGernadePressDown ()
	{
		ResumeGame();
		DefaultInput.selectGrenPress = true;
	}

	public void SelectNextGernadePressUp ()
	{
		DefaultInput.selectGrenPress = false;
		HideWeaponSelection();
	}

	public void SelectNextGernadePressOnClick ()
	{
		DefaultInput.selectGrenPress = false;
		HideWeaponSelection();
	}

	/// <summary>
	/// A time scale of 0 stops scaled time, which also holds back pending Invoke calls such as the
	/// delayed use and weapon grant.
	/// </summary>
	public void PauseGame ()
	{
		Player.paused = true;
		Time.timeScale = 0f;
	}

	public void ResumeGame ()
	{
		Player.paused = false;
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Stops time before showing the screen; any selection button's release closes it and resumes.
	/// </summary>
	public void ShowWeaponSelection ()
	{
		PauseGame();
		WeaponSelectionScreen.SetActive(true);
	}

	public void HideWeaponSelection ()
	{
		ResumeGame();
		WeaponSelectionScreen.SetActive(false);
	}

	/// <summary>
	/// The grant happens 2s of scaled time later, so it waits while the game is paused.
	/// </summary>
	public void GiveAllWeapons ()
	{
		Debug.Log ("give all weapons from icc");
		Invoke ("DelayGivenWeapons", 2f);
	}

	private void DelayGivenWeapons ()
	{
		Player.PlayerWeaponsComponent.GiveAllWeaponsAndAmmo ();
	}

	/// <summary>
	/// Overwrites lookX and lookY every frame with the on-screen stick axes, replacing whatever
	/// else wrote them.
	/// </summary>
	private void Update ()
	{
		DefaultInput.lookX = CnControls.CnInputManager.GetAxis ("Horizontal");
		DefaultInput.lookY = CnControls.CnInputManager.GetAxis ("Vertical");
	}
}
