using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Base of every test: an empty scene, a fresh prefs folder and the game's static state at its
// defaults, as at a new start of the game.
public abstract class GameTest {
	protected GameTest() {
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		NewRun();
	}

	// A new start of the game on the same prefs folder: the scene emptied, every static field of the
	// game cleared and its initialiser run again (a reflection Invoke would not run it twice).
	protected static unsafe void NewRun() {
		Engine.Reset();
		foreach (Type type in typeof(UserPrefs).Assembly.GetTypes()) {
			if (type.ContainsGenericParameters) continue;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, null);
			}
			if (type.TypeInitializer != null) ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}
	}
}
