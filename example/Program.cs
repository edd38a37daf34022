// The example program: it plays the engine's part and no more. It builds the two scenes that hold the scripts, runs frames,
// and calls the scripts' public methods as the buttons' events would, one typed line at a time.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each builder loads its scene first, so every object made afterwards lands in the new, emptied
/// object list rather than the discarded one.
/// </summary>
public static class Scenes
{
	public static MainMenuButtons MainMenu ()
	{
		Application.LoadLevel("MainMenu");
		// Created active with no script, so Status lists it as open until a script turns it off.
		new GameObject("RateUsDialogue");
		return new GameObject("MainMenuCanvas").AddComponent<MainMenuButtons>();
	}

	public static InputCanvasUIController Gameplay ()
	{
		Application.LoadLevel("Gameplay");
		GameObject player = new GameObject("Player");
		player.AddComponent<InputControl>();
		// The weapons component is linked by hand so Status can reach it through the FPSPlayer.
		player.AddComponent<FPSPlayer>().PlayerWeaponsComponent = player.AddComponent<PlayerWeapons>();
		GameplayScreensHandler screens = new GameObject("ScreensHandler").AddComponent<GameplayScreensHandler>();
		// Screens start inactive and are the same objects the HUD gets below, so one opened
		// through either shows in both.
		screens.PauseScreen = Closed("PauseScreen");
		screens.GCScreen = Closed("GCScreen");
		screens.GFScreen = Closed("GFScreen");
		InputCanvasUIController hud = new GameObject("InputCanvas").AddComponent<InputCanvasUIController>();
		hud.DelayedUseTime = 2f;
		hud.PauseScreen = screens.PauseScreen;
		hud.GCScreen = screens.GCScreen;
		hud.GFScreen = screens.GFScreen;
		hud.WeaponSelectionScreen = new GameObject("WeaponSelectionScreen");
		hud.DelayedBar = new GameObject("DelayedBar");
		// The bar hangs under a holder; the open list and the tests read the holder, since making
		// the holder inactive also hides the bar from Find.
		hud.DelayedBar.transform.parent = new GameObject("DelayedBarHolder").transform;
		return hud;
	}

	static GameObject Closed (string name)
	{
		GameObject screen = new GameObject(name);
		screen.SetActive(false);
		return screen;
	}
}

public static class Program
{
	static readonly string[] Screens = { "PauseScreen", "WeaponSelectionScreen", "GCScreen", "GFScreen", "DelayedBarHolder", "RateUsDialogue" };

	public static void Main ()
	{
		Scenes.MainMenu();
		Frame();
		Console.WriteLine(Status());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (FormatException)
			{
				Console.WriteLine("Not a number in: " + line);
			}
			Console.WriteLine(Status());
		}
	}

	public static void Run (string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		if (words[0] == "wait" && words.Length == 2)
		{
			// Seconds become frames at 50 per second, rounded: "wait 0.84" gives 42 frames, "wait
			// 0.001" none.
			for (int i = (int)Math.Round(float.Parse(words[1]) * 50f); i > 0; i--) Frame();
		}
		else if (words[0] == "stick" && words.Length == 3)
		{
			CnControls.CnInputManager.SetAxis("Horizontal", float.Parse(words[1]));
			CnControls.CnInputManager.SetAxis("Vertical", float.Parse(words[2]));
			Frame();
		}
		else if (words[0] == "load" && words.Length == 2)
		{
			// The load empties the scene; the frame then rebuilds MainMenu or Gameplay and runs
			// Start.
			MASHApplication.LoadLevel(words[1]);
			Frame();
		}
		else if (words[0] == "pref" && words.Length == 2)
		{
			Console.WriteLine(words[1] + " = " + PlayerPrefs.GetString(words[1]));
		}
		else if (words.Length == 1 && words[0].Contains('.'))
		{
			// Only the text around the first dot is used, so "A.B.C" presses A.B.
			Press(words[0].Split('.')[0], words[0].Split('.')[1]);
		}
		else
		{
			Console.WriteLine("Unknown command: " + line);
		}
	}

	static void Press (string className, string methodName)
	{
		// Looked up by full name in the scripts' assembly, so a class in a namespace needs its
		// namespace typed.
		Type type = typeof(MainMenuButtons).Assembly.GetType(className);
		// Only components on active objects are found, so a script on a closed screen reads as
		// absent.
		UnityEngine.Object component = type != null && type.IsSubclassOf(typeof(MonoBehaviour)) ? UnityEngine.Object.FindObjectOfType(type) : null;
		// Buttons are public instance methods without parameters.
		MethodInfo method = type == null ? null : type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
		if (component == null) Console.WriteLine("No " + className + " in the scene " + Application.loadedLevelName);
		else if (method == null) Console.WriteLine("No button method " + className + "." + methodName);
		else
		{
			method.Invoke(component, null);
			Frame();
		}
	}

	// One frame of 1/50 s; a scene that a load left empty is filled first, if it is one of the two built here.
	static void Frame ()
	{
		if (UnityEngine.Object.FindObjectOfType(typeof(MonoBehaviour)) == null)
		{
			if (Application.loadedLevelName == "MainMenu") Scenes.MainMenu();
			if (Application.loadedLevelName == "Gameplay") Scenes.Gameplay();
		}
		Engine.RunFrame(0.02f);
	}

	public static string Flags (InputControl input)
	{
		// Space-separated names of the public InputControl fields holding true; the float look
		// axes never match, and nothing set gives an empty string.
		return string.Join(" ", typeof(InputControl).GetFields().Where(f => true.Equals(f.GetValue(input))).Select(f => f.Name));
	}

	static string Status ()
	{
		string status = "[" + Application.loadedLevelName + "] timeScale=" + Time.timeScale;
		status += " open=" + string.Join(",", Screens.Where(s => GameObject.Find(s) != null));
		InputCanvasUIController hud = UnityEngine.Object.FindObjectOfType<InputCanvasUIController>();
		if (hud == null) return status;
		PlayerWeapons weapons = hud.Player.PlayerWeaponsComponent;
		// Held weapons print as number:ammo/max counted from 1, so a new Gameplay scene shows
		// 1:6/12.
		return status + " paused=" + hud.Player.paused + " input=" + Flags(hud.DefaultInput) + " look=" + hud.DefaultInput.lookX + "," + hud.DefaultInput.lookY
			+ " bar=" + hud.DelayedBar.transform.localScale.x.ToString("0.00") + " weapons="
			+ string.Join(",", weapons.ammo.Select((a, i) => weapons.haveWeapon[i] ? (i + 1) + ":" + a + "/" + weapons.maxAmmo[i] : null).Where(w => w != null));
	}
}
