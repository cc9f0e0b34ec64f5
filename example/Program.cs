using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for one scene: builds it, then reads the player's input from stdin, one
/// line at a time, and prints what the player would see after each line.
///   level [N]   the level scene (level 1 when no N is given)
///   menu        the player-selection scene
/// Input: "&lt;object&gt; &lt;method&gt; [argument]" sends the message to the named object, as a click or an
/// animation event would; "wait &lt;seconds&gt;" runs the engine for that long.
/// Prefs are kept in ./save/prefs.txt; the menu's are saved at the end only while Play is on.
/// </summary>
static class Program {

	static LevelScene level;
	static MenuScene menu;

	public static int Main(string[] args) {
		string scene = args.Length > 0 ? args[0] : "";
		int n = 1;
		if ((scene != "level" && scene != "menu") || (args.Length > 1 && !int.TryParse(args[1], out n))) {
			Console.WriteLine("usage: level [N] | menu");
			return 1;
		}
		Application.persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");
		Directory.CreateDirectory(Application.persistentDataPath);
		Engine.Reset();
		UserPrefs.Load();
		if (scene == "level") {
			level = Scenes.Level(n);
		} else {
			menu = Scenes.Menu();
		}
		Engine.Step();
		Console.WriteLine(scene == "level" ? "Level " + n + "." : "Player selection.");
		Console.WriteLine("Input: <object> <method> [argument] | wait <seconds>");
		PrintStatus();

		string line;
		while ((line = Console.In.ReadLine()) != null) {
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) {
				continue;
			}
			Console.WriteLine("> " + line);
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words[0] == "wait") {
				float seconds;
				if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
					Console.WriteLine("wait needs a number of seconds");
					continue;
				}
				Engine.Run(seconds);
			} else if (words.Length < 2 || words.Length > 3) {
				Console.WriteLine("expected: <object> <method> [argument]");
				continue;
			} else {
				Send(words[0], words[1], words.Length == 3 ? words[2] : null);
				// The message comes in during a frame; the frame then runs to its end.
				Engine.Step();
			}
			PrintStatus();
		}
		// The menu is left by Play, which only an unlocked player can press; with Play off the
		// choice is not kept, and what the game saved itself stays.
		if (menu == null || menu.btnPlay.GetComponent<Button>().interactable) {
			UserPrefs.Save();
		}
		return 0;
	}

	/// <summary>
	/// Sends the message through the engine's SendMessage, with the argument converted to the
	/// parameter type of a method of that name on one of the object's scripts.
	/// </summary>
	static void Send(string objectName, string method, string argument) {
		GameObject target = GameObject.Find(objectName);
		if (!target) {
			Console.WriteLine("no active object named " + objectName);
			return;
		}
		if (argument == null) {
			target.SendMessage(method);
			return;
		}
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>()) {
			for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType) {
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					ParameterInfo[] ps = m.GetParameters();
					object value;
					if (m.Name == method && ps.Length == 1 && Convert(argument, ps[0].ParameterType, out value)) {
						target.SendMessage(method, value);
						return;
					}
				}
			}
		}
		Console.WriteLine(objectName + " has no " + method + " taking " + argument);
	}

	// A number, a bool, an enum value's name, or another object's name (the object itself or one
	// of its components).
	static bool Convert(string text, Type type, out object value) {
		value = null;
		CultureInfo inv = CultureInfo.InvariantCulture;
		if (type == typeof(string)) {
			value = text;
		} else if (type == typeof(int) && int.TryParse(text, NumberStyles.Integer, inv, out int i)) {
			value = i;
		} else if (type == typeof(float) && float.TryParse(text, NumberStyles.Float, inv, out float f)) {
			value = f;
		} else if (type == typeof(bool) && bool.TryParse(text, out bool b)) {
			value = b;
		} else if (type.IsEnum && Array.IndexOf(Enum.GetNames(type), text) >= 0) {
			value = Enum.Parse(type, text);
		} else if (typeof(UnityEngine.Object).IsAssignableFrom(type)) {
			GameObject go = GameObject.Find(text);
			if (go && type == typeof(GameObject)) {
				value = go;
			} else if (go) {
				value = Array.Find(go.GetComponents<Component>(), c => type.IsInstanceOfType(c));
			}
		}
		return value != null;
	}

	static void PrintStatus() {
		string time = Time.time.ToString("0.00", CultureInfo.InvariantCulture);
		string state = GameManager.Instance.GetCurrentGameState().ToString();
		if (level != null) {
			EventHandler hud = level.eventHandler;
			string view = hud ? "prey " + hud.preyCountLabel.text + " | health "
				+ (hud.playerHealthBar.fillAmount * 100f).ToString("0", CultureInfo.InvariantCulture) + "%" : "HUD gone";
			Console.WriteLine("[" + time + "s] " + state + " | " + view + " | coins " + UserPrefs.totalCoins);
			return;
		}
		int id = UserPrefs.playerID;
		bool locked = !UserPrefs.playerUnlockArray[id];
		bool play = menu.btnPlay.GetComponent<Button>().interactable;
		string popup = menu.buyText ? "\"" + Flat(menu.buyText.text) + "\"" : "closed";
		string panel = menu.buyPanel.activeSelf ? "\"" + Flat(menu.playerUnlockText.text) + "\"" : "hidden";
		Console.WriteLine("[" + time + "s] " + state + " | player " + id + (locked ? " locked" : " unlocked") + " | coins "
			+ menu.totalCoins.text + " | play " + (play ? "on" : "off") + " | buy panel " + panel + " | popup " + popup);
	}

	static string Flat(string text) {
		return string.Join(" ", text.Split(new char[] {'\n', '\t', ' '}, StringSplitOptions.RemoveEmptyEntries));
	}
}
