// Stand-in for the engine's Input, Screen and SystemInfo: values the host sets.
// Host side: Input.touches (Touch[]: position, phase) or Input.touchCount (resizes touches), Input.mousePosition,
// Input.SetKey(KeyCode, bool) (GetKeyDown reads true from the press until the end of the next Engine.Step;
// no mouse button is ever down), Screen.width / Screen.height (default 1280 x 720),
// SystemInfo.supportsShadows / systemMemorySize / graphicsMemorySize (default true, 2048, 512 MB).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved }
	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}
	public enum KeyCode { Space = 32 }

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } set { Array.Resize(ref touches, value); } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition;
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		// host: a key set down reads as "Down" until the end of the next Engine.Step
		public static void SetKey(KeyCode key, bool isDown) { if (isDown) { if (held.Add(key)) down.Add(key); } else { held.Remove(key); down.Remove(key); } }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return false; }
		internal static void EndFrame() { down.Clear(); }
		internal static void ResetState() { touches = new Touch[0]; mousePosition = Vector3.zero; held.Clear(); down.Clear(); }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		internal static void ResetState() { width = 1280; height = 720; }
	}

	public static class SystemInfo {
		public static bool supportsShadows = true;
		public static int systemMemorySize = 2048, graphicsMemorySize = 512;
		internal static void ResetState() { supportsShadows = true; systemMemorySize = 2048; graphicsMemorySize = 512; }
	}
}
