// Stand-in for the player asset's player and weapons: the pause flag, and which weapons are held with what ammo.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public bool paused;
	public PlayerWeapons PlayerWeaponsComponent;
}

public class PlayerWeapons : MonoBehaviour
{
	// Weapons 1 to 9: the player starts with the first, half loaded.
	public bool[] haveWeapon = { true, false, false, false, false, false, false, false, false };
	public int[] ammo = { 6, 0, 0, 0, 0, 0, 0, 0, 0 };
	public int[] maxAmmo = { 12, 30, 8, 90, 40, 6, 200, 5, 3 };

	public void GiveAllWeaponsAndAmmo ()
	{
		for (int i = 0; i < haveWeapon.Length; i++)
		{
			haveWeapon[i] = true;
			ammo[i] = maxAmmo[i];
		}
	}
}
