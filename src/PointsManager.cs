using UnityEngine;

/// <summary>
/// Sits on the Manager-tagged object. Points go into Variables.points at once; the HUD count is
/// refreshed once, at the end of a frame in which they changed.
/// </summary>
public class PointsManager : MonoBehaviour {

	public enum ScoreID {Human, ArmyMan, BazookaSoldier, Tree, TrafficLight, Light, BusStop, MailBox, Hydrant, TrafficCar};

	// Points for each ScoreID, in the enum's order.
	int[] scorePoints = {10, 20, 30, 5, 10, 5, 15, 5, 5, 25};
	bool isPointsChanged;

	public void updateScore(ScoreID id) {
		Variables.points += scorePoints[(int)id];
		// The HUD is not refreshed from here: LevelComplete throws the held human, whose score
		// comes back through this method.
		isPointsChanged = true;
	}

	void LateUpdate () {
		if (isPointsChanged) {
			isPointsChanged = false;
			// The HUD is destroyed once the level is complete.
			GameObject hud = GameObject.FindWithTag(Tags.hud);
			if (hud) {
				hud.GetComponent<EventHandler>().setPreyCount();
			}
		}
	}
}
