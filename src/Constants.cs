/// <summary>
/// Game data: prices, level targets and challenge values, as plain numbers.
/// </summary>
public class Constants {

	public enum AttackType {HIT, KILL, STOMP, Grab};
	public enum LevelType {TREE_HIT, CAPTURE_PREY};

	public static LevelType currentLevelType = LevelType.CAPTURE_PREY;

	// Counts level ends; the first one shows no ad (see AdsShowMethod).
	public static int AdsCounter = 0;

	// Price in coins of each player: player 0 is free, player 1 is unlocked by a video, player 2 costs 150.
	public static readonly int[] PLAYER_PRICES = {0, 0, 150};

	// Points to reach in each of the 24 levels, in the order of MissionTypeWriterController's descriptions.
	public static readonly int[] LevelTargetPoints = {
		100, 150, 200, 250, 300, 350, 400, 450,
		500, 550, 600, 650, 700, 750, 800, 850,
		900, 950, 1000, 1050, 1100, 1150, 1200, 1250
	};

	// Coins for a completed level.
	public static int CHALLENGE_REWARD = 50;

	// [area][challenge]: a row for each area id 0..9, three challenges an area. Timers are in seconds.
	public static readonly int[][] CHALLENGE_TIMER = {
		new int[] {60, 90, 120}, new int[] {60, 90, 120}, new int[] {60, 90, 120}, new int[] {90, 120, 150}, new int[] {90, 120, 150},
		new int[] {60, 90, 120}, new int[] {90, 120, 150}, new int[] {90, 120, 150}, new int[] {120, 150, 180}, new int[] {120, 150, 180}
	};
	public static readonly int[][] CHALLENGE_SCORES = {
		new int[] {100, 200, 300}, new int[] {100, 200, 300}, new int[] {150, 250, 350}, new int[] {150, 250, 350}, new int[] {200, 300, 400},
		new int[] {200, 300, 400}, new int[] {250, 350, 450}, new int[] {250, 350, 450}, new int[] {300, 400, 500}, new int[] {300, 400, 500}
	};
	public static readonly int[][] CHALLENGE_COINS = {
		new int[] {20, 40, 60}, new int[] {20, 40, 60}, new int[] {30, 50, 70}, new int[] {30, 50, 70}, new int[] {40, 60, 80},
		new int[] {40, 60, 80}, new int[] {50, 70, 90}, new int[] {50, 70, 90}, new int[] {60, 80, 100}, new int[] {60, 80, 100}
	};
	public static readonly int[][] CHALLENGE_GEMS = {
		new int[] {1, 2, 3}, new int[] {1, 2, 3}, new int[] {1, 2, 3}, new int[] {2, 3, 4}, new int[] {2, 3, 4},
		new int[] {2, 3, 4}, new int[] {3, 4, 5}, new int[] {3, 4, 5}, new int[] {4, 5, 6}, new int[] {4, 5, 6}
	};
}
