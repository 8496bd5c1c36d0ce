// Stand-in for Unity's engine (UnityEngine), written from the calls in src/: time, input set by
// the host, saved preferences and level loading.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Frames are a fixed 0.02 s.</summary>
		public static float deltaTime { get { return Scene.step; } }
		public static float time { get { return (float)Scene.now; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	/// <summary>The pointer and keys as the host set them for this frame.</summary>
	public static class Input
	{
		internal static bool held, down, up;
		internal static KeyCode keyUp;
		internal static GameObject target;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && down; }
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && keyUp == key; }

		/// <summary>A press goes to the nearest collider under the pointer; drags and the release go to that same object.</summary>
		internal static void SendMouse()
		{
			if (down)
			{
				RaycastHit hit;
				Camera cam = Camera.main;
				target = cam != null && Physics.Raycast(cam.ScreenPointToRay(mousePosition), out hit) ? hit.collider.gameObject : null;
				if (target != null) Scene.Send(target, "OnMouseDown", null);
			}
			else if (held && target != null && !target.destroyed) Scene.Send(target, "OnMouseDrag", null);
			if (up && target != null)
			{
				if (!target.destroyed) Scene.Send(target, "OnMouseUp", null);
				target = null;
			}
		}

		internal static void EndFrame() { down = up = false; keyUp = KeyCode.None; }
	}

	/// <summary>Kept in PlayerPrefs.txt in the working directory, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int i = line.IndexOf('=');
						if (i > 0) prefs[line.Substring(0, i)] = line.Substring(i + 1);
					}
				return prefs;
			}
		}

		static void Set(string key, string value)
		{
			Prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in prefs) lines.Add(p.Key + "=" + p.Value);
			File.WriteAllLines(file, lines);
		}

		static string Get(string key) { string v; return Prefs.TryGetValue(key, out v) ? v : null; }

		public static int GetInt(string key) { int v; return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public static float GetFloat(string key) { float v; return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; }
		public static string GetString(string key) { return Get(key) ?? ""; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			Prefs.Clear();
			File.Delete(file);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get { return Scene.loadedLevel; } }

		/// <summary>At the end of this frame the scene goes and the host's builder for the level makes the next.</summary>
		public static void LoadLevel(int index) { Scene.pendingLevel = index; }

		public static void Quit() { Scene.Quit(); }
	}
}
