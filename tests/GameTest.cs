using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Base of every test: an empty scene, a fresh prefs folder and the game's static state at its
// defaults, as at a new start of the game.
public abstract class GameTest {
	protected GameTest() {
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		foreach (Type type in new[] { typeof(Variables), typeof(UserPrefs), typeof(Constants), typeof(MenuManager), typeof(StaticVariables) }) {
			type.TypeInitializer?.Invoke(null, null);
		}
	}
}
