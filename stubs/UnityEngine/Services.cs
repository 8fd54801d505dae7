// Stand-in for the Unity engine (not Unity itself): time, input, physics rays, immediate-mode GUI,
// screen, log, application, player preferences and resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public static class Time
	{
		public static float time;
		/// <summary>Frames run at a fixed step of game time.</summary>
		public static float deltaTime = 1f / 30f;
	}

	public static class Input
	{
		internal static KeyCode? sKey;
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) { return sKey == key; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.sTapped; }
	}

	public static class Physics
	{
		/// <summary>Hits the tapped object of this frame when it has a collider.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			if (Engine.sTapped && Engine.sTapped.activeInHierarchy)
				hit.collider = Engine.sTapped.GetComponent<Collider>();
			return hit.collider != null;
		}
	}

	public class GUIStyle { }

	public static class GUI
	{
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
		public static void DrawTexture(Rect position, Texture image) { }

		/// <summary>Returns the value the start slid to this frame, else the value passed in.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			return Mathf.Clamp(Engine.sSlide ?? value, leftValue, rightValue);
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Debug
	{
		public static readonly List<string> sExceptions = new List<string>();
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogException(Exception e)
		{
			sExceptions.Add(e.ToString());
			Console.WriteLine("Exception: " + e);
		}
	}

	public static class Application
	{
		public static bool isQuitting;
		public static void Quit() { isQuitting = true; }
	}

	/// <summary>Kept in a file, so that values last from one run to the next; a null path keeps
	/// them in memory only.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> sValues = new Dictionary<string, string>();
		static string sPath;

		public static void Load(string path)
		{
			sPath = path;
			sValues.Clear();
			if (path != null && File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
					sValues[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return sValues.TryGetValue(key, out v) ? v : defaultValue; }
		public static int GetInt(string key, int defaultValue) { return int.Parse(GetString(key, defaultValue.ToString())); }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			sValues[key] = value;
			if (sPath == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in sValues) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(sPath, lines);
		}
	}

	/// <summary>Prefabs that scripts load by name; the start adds them, as a project's
	/// Resources folder would hold them.</summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> sPrefabs = new Dictionary<string, Object>();
		public static void Add(GameObject prefab) { sPrefabs[prefab.name] = prefab; }
		public static Object Load(string path) { return sPrefabs[path]; }
	}
}
