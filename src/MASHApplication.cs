using UnityEngine;

public static class MASHApplication
{
	// Counts the main menu's displays; 0 at launch and kept for the whole run.
	public static int MainMenuDisplayCount;

	public static void LoadLevel (string name)
	{
		Application.LoadLevel(name);
	}
}
