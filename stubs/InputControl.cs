// Stand-in for the player asset's input holder: the flags and look axes that the touch HUD writes for the player to read.
using UnityEngine;

public class InputControl : MonoBehaviour
{
	public bool forwardHold, usePress, useHold, usePressUp, firePress, fireHold, zoomPress, zoomHold, reloadPress, grenadeHold,
		holsterPress, jumpPress, jumpHold, crouchHold, sprintHold, toggleCameraDown, toggleCameraHold, dropPress, flashlightPress,
		selectWeap1Press, selectWeap2Press, selectWeap3Press, selectWeap4Press, selectWeap5Press, selectWeap6Press,
		selectWeap7Press, selectWeap8Press, selectWeap9Press, selectFlashLightPress, selectGrenPress;
	public float lookX, lookY;
}
