using UnityEngine;

/// <summary>
/// Holds the game state and plays the sound that goes with a state change.
/// </summary>
public class GameManager : SingeltonBase<GameManager> {

	public enum GameState {GAMEPLAY, PAUSEMENU, CAMERAROTATION, RATEUS, LEVELCOMPLETE, LEVELFAIL, OUTOFCOINS};
	public enum SoundState {NONE, BUTTONCLICKSOUND, GAMEPLAYSOUND, PLAYERATTACKSOUND, LEVELCOMPLETIONSOUND, LEVELFAIL};

	private GameState currentGameState = GameState.GAMEPLAY;

	public void ChangeState(GameState state) {
		currentGameState = state;
	}

	// Plays the state's clip once while sound is on; NONE plays nothing.
	public void ChangeState(SoundState sound) {
		if (sound != SoundState.NONE && UserPrefs.isSound) {
			SoundManager.Instance.playStateSound(sound);
		}
	}

	public void ChangeState(SoundState sound, GameState state) {
		ChangeState(state);
		ChangeState(sound);
	}

	public GameState GetCurrentGameState() {
		return currentGameState;
	}

	public void AddCoins(int coins) {
		UserPrefs.totalCoins += coins;
		UserPrefs.Save();
	}

	// Only a paid answer from the store unlocks every player.
	public void PurchasePackage(string productId) {
		Store.InAppStore.Purchase(productId, OnPurchaseResult);
	}

	void OnPurchaseResult(string productId, bool isPaid) {
		if (!isPaid) {
			return;
		}
		for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++) {
			UserPrefs.playerUnlockArray[i] = true;
		}
		UserPrefs.Save();
	}
}
