/*
 * Awards points for a collected object: AddScore maps the object's exact name to a fixed value,
 * adds it to UserPrefs.totalScore, saves, asks the ScoreEventManager on the Manager-tagged object
 * to hide its score, then rewrites the HUD label text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

	public static void AddScore(GameObject obj)
	{
		// The lookup runs on every call and expects an object tagged Manager with a
		// ScoreEventManager in the scene.
		ScoreEventManager eventManager = GameObject.FindWithTag (Tags.manager).GetComponent<ScoreEventManager> ();
		int points = 0;
		bool found = false;
		// Names compare exactly and case-sensitively, so a suffixed clone name such as "Jug (1)"
		// scores nothing.
		if (obj.name.Equals("Botella"))
		{
			points = 20;
			found = true;
		}
		else if (obj.name.Equals("bottiglia"))
		{
			points = 50;
			found = true;
		}
		else if (obj.name.Equals("Bottle"))
		{
			points = 10;
			found = true;
		}
		else if (obj.name.Equals("WineBottle"))
		{
			points = 30;
			found = true;
		}
		else if (obj.name.Equals("BowlA"))
		{
			points = 30;
			found = true;
		}
		else if (obj.name.Equals("DinnerBowl"))
		{
			points = 100;
			found = true;
		}
		else if (obj.name.Equals("GlassA"))
		{
			points = 5;
			found = true;
		}
		else if (obj.name.Equals("GlassB"))
		{
			points = 5;
			found = true;
		}
		else if (obj.name.Equals("Jug"))
		{
			points = 100;
			found = true;
		}
		else if (obj.name.Equals("Vase"))
		{
			points = 20;
			found = true;
		}
		else if (obj.name.Equals("VasoA"))
		{
			points = 40;
			found = true;
		}
		else if (obj.name.Equals("VasoB"))
		{
			points = 500;
			found = true;
		}
		else if (obj.name.Equals("VasoC"))
		{
			points = 30;
			found = true;
		}
		else if (obj.name.Equals("Rat"))
		{
			points = 100;
			found = true;
		}

		// Unmatched names skip this block, so nothing is hidden, saved or redrawn.
		if (found)
		{
			found = false;
			eventManager.HideScore();
			// For example, a DinnerBowl with a total of 250 makes the total 350, which is saved
			// before the label shows "350".
			UserPrefs.totalScore += points;
			UserPrefs.Save();
			GameObject.FindWithTag("lbl_PointsHUD").GetComponent<Text>().text = UserPrefs.totalScore.ToString();
		}
	}
}
