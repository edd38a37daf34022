/*
 * Opens and closes the gameplay screens: the instance methods switch PauseScreen on and off, while
 * the static level-end calls find the first active handler in the scene and open its GCScreen or
 * GFScreen.
 */
using UnityEngine;

public class GameplayScreensHandler : MonoBehaviour
{
	// The same objects that the InputCanvasUIController holds under these names.
	public GameObject PauseScreen;
	public GameObject GCScreen;
	public GameObject GFScreen;

	public void PauseButtonPressed ()
	{
		PauseScreen.SetActive(true);
	}

	public void ResumeButtonPressed ()
	{
		PauseScreen.SetActive(false);
	}

	public static void LevelDidCompleted ()
	{
		FindObjectOfType<GameplayScreensHandler>().GCScreen.SetActive(true);
	}

	public static void LevelDidFailed ()
	{
		FindObjectOfType<GameplayScreensHandler>().GFScreen.SetActive(true);
	}
}
