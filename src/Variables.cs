/// <summary>
/// Shared run-time flags and counters of a play session.
/// </summary>
public class Variables {

	// Player and level state.
	public static bool isAttack;
	public static bool isPaused;
	public static bool isLevelFail;
	public static bool isLevelComplete;
	public static bool isLevelEnd;
	public static bool hasPlayerMoved;
	public static int points;
	public static int currentMissionCount;
	public static int rateCount;

	// HUD health bars.
	public static bool isPlayerHealthBarShowing;
	public static bool isEnemyHealthBarShowing;

	// Challenges.
	public static bool isChallengeOn;
	public static bool questSuccessful;
	public static int currentChallengeArea;
	public static int selectedChallengeID;

	// Set while a rewarded video is shown to unlock a player (see UnityAdsHelper).
	public static bool isPlayerUnlock;

	// One-shot effects: how often the player set off a splash or an explosion.
	public static int repetition;
	public static int repetitionFire;

	// Outfits: whether the saved items are shown, and how many of each there are.
	public static bool isHatOn = true;
	public static bool isGlassesOn = true;
	public static bool isShoesOn = true;
	public static int totalHats = 5;
	public static int totalGlasses = 5;
	public static int totalShoes = 5;
}
