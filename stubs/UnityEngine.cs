// Stand-in for the Unity engine, which is not rebuilt: one loaded scene of game objects, frames run by
// Engine.RunFrame, scaled time and Invoke, and only the members that the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static Object FindObjectOfType (Type type)
		{
			return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		public void Invoke (string methodName, float time)
		{
			invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
		}

		public bool IsInvoking (string methodName)
		{
			return invokes.Any(i => i.Key == methodName);
		}

		public void CancelInvoke (string methodName)
		{
			invokes.RemoveAll(i => i.Key == methodName);
		}

		internal void Call (string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, null);
		}

		internal void RunDueInvokes ()
		{
			foreach (KeyValuePair<string, float> due in invokes.Where(i => i.Value <= Time.time).ToList())
			{
				invokes.Remove(due);
				Call(due.Key);
			}
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find (string name)
		{
			// Matches the whole name only, unlike Unity, where a name containing slashes is read
			// as a path in the hierarchy.
			return scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Engine
	{
		// Stand-in only: runs one frame that lasts the given seconds of real time.
		public static void RunFrame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> active = GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in active.Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in active) behaviour.Call("Update");
			foreach (MonoBehaviour behaviour in GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList()) behaviour.RunDueInvokes();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory for this run only, unlike Unity's PlayerPrefs, which are saved between
		/// sessions.
		/// </summary>
		static Dictionary<string, string> strings = new Dictionary<string, string>();

		public static void SetString (string key, string value)
		{
			strings[key] = value;
		}

		public static string GetString (string key)
		{
			string value;
			return strings.TryGetValue(key, out value) ? value : "";
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		// Ends the loaded scene with its objects and their pending Invokes; scenes are not written, so the new one starts empty.
		public static void LoadLevel (string name)
		{
			GameObject.scene = new List<GameObject>();
			// Any name loads, unlike Unity, which refuses a scene not added to the build settings.
			loadedLevelName = name;
		}
	}
}
