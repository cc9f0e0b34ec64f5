// Stand-in for the engine's Application, SceneManager, PlayerPrefs, Debug, Resources and Camera.
// Host side: Application.persistentDataPath is settable (default <temp>/engine-standin; PlayerPrefs keep
// <persistentDataPath>/prefs.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		public static string persistentDataPath = DefaultPath;
		static string DefaultPath { get { return Path.Combine(Path.GetTempPath(), "engine-standin"); } }
		public static int targetFrameRate = -1;
		public static void LoadLevel(string name) { }
		internal static void ResetState() { targetFrameRate = -1; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Resources {
		public static Object Load(string path) {
			if (!Engine.resources.TryGetValue(path, out var o))
				Engine.resources[path] = o = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
			return o;
		}
	}

	// Keys live in <persistentDataPath>/prefs.txt, one "key<TAB>type<TAB>value" a line; read on first use, written on each change.
	public static class PlayerPrefs {
		static Dictionary<string, KeyValuePair<char, string>> keys;
		internal static void ResetState() { keys = null; }
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }
		static Dictionary<string, KeyValuePair<char, string>> Keys {
			get {
				if (keys != null) return keys;
				keys = new Dictionary<string, KeyValuePair<char, string>>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath)) {
						var p = line.Split('\t');
						if (p.Length == 3) keys[Unesc(p[0])] = new KeyValuePair<char, string>(p[1][0], Unesc(p[2]));
					}
				return keys;
			}
		}
		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unesc(string s) {
			var b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
		static void Set(string key, char type, string value) { Keys[key] = new KeyValuePair<char, string>(type, value); Save(); }
		static string Get(string key, char type) { return Keys.TryGetValue(key, out var v) && v.Key == type ? v.Value : null; }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
		public static int GetInt(string key, int defaultValue = 0) { var s = Get(key, 'i'); return s == null ? defaultValue : int.Parse(s, CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
		public static void Save() {
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Keys.Select(k => Esc(k.Key) + "\t" + k.Value.Key + "\t" + Esc(k.Value.Value)));
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public float[] layerCullDistances = new float[32];
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public static Camera main {
			get {
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera")) { var c = go.GetComponent<Camera>(); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		public Ray ScreenPointToRay(Vector3 p) {
			float th = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			var d = new Vector3((p.x * 2 / Screen.width - 1) * th * Screen.width / Screen.height, (p.y * 2 / Screen.height - 1) * th, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager { }
}
