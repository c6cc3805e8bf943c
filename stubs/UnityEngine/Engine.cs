// A plain stand-in for the Unity engine's device, input, settings and log; the host sets their state each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScreenOrientation
	{
		Landscape
	}

	public static class Screen
	{
		public static int width;
		public static int height;
		public static ScreenOrientation orientation;
	}

	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		/// <summary>
		/// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an axis
		/// that is not defined.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public enum RuntimePlatform
	{
		LinuxEditor,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string levelToLoad;
		public static bool quit;

		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
			levelToLoad = name;
		}

		/// <summary>
		/// Sets the flag even for LinuxEditor, unlike Unity, which ignores Quit in the editor.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("Quit");
			quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept only in memory for this run, unlike Unity, which saves them to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString(string key)
		{
			return prefs.TryGetValue(key, out object value) ? (string)value : "";
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return prefs.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
