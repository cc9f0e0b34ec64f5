/*
 * Shows the current level's mission as a typewriter-style text and then removes itself. Start logs
 * a progression-start analytics event and builds the sentence from the level's target points and
 * description, both indexed by UserPrefs.currentLevel. The coroutine reveals it one character at a
 * time, holds the full text for two seconds, then destroys the object. The button handler can
 * destroy it sooner.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionTypeWriterController : MonoBehaviour 
{
	[SerializeField]
	private Text levelPrintText;
	/// <summary>
	/// There are 24 entries, so UserPrefs.currentLevel must stay within 0 to 23 and also be a valid
	/// index into Constants.LevelTargetPoints. The "\n\n" pairs break the sentence across lines
	/// with a blank line between.
	/// </summary>
	string[] LEVEL_DESCRIPTION= new string[]{" points by destroying \n\n everything"," points by destroying  \n\n Trees"," points by destroying  \n\n Props"," points by killing \n\n humans"," points by destroying Cars"," points by destroying \n\n Trees and Props"," points by destroying \n\n Cars and killing humans"," points by destroying  \n\n Trees."," points by destroying  \n\n Props"," points by killing \n\n humans"," points by destroying Cars"," points by destroying \n\n Trees and Props"," points by destroying \n\n Cars and killing humans"," points by destroying \n\n everything."," points by destroying  \n\n Trees."," points by destroying \n\n Props"," points by killing \n\n humans"," points by destroying \n\n Cars"," points by destroying \n\n Trees and Props"," points by destroying \n\n Cars and killing humans"," points by destroying \n\n everything"," points by destroying \n\n everything"," points by destroying \n\n everything"," points by destroying \n\n everything"};
	void Start ()
	{
		// The level sent to analytics is 1-based, so currentLevel 0 is logged as "1".
		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start,"MonsterAttack","MonsterAttack", (UserPrefs.currentLevel+1).ToString(), 0);
		// For a target of 500 and index 1 this reads "Score 500 points by destroying", then a
		// blank line, then "Trees".
		string levelText = "Score "+Constants.LevelTargetPoints[UserPrefs.currentLevel]+ LEVEL_DESCRIPTION[UserPrefs.currentLevel];
		StartCoroutine (TypeWriter (levelText));
	}
	IEnumerator TypeWriter(string levelText) 
	{
		for (int i=0; i<levelText.Length; i++) 
		{
			// Each step shows the first i+1 characters. A 40-character text takes 40 × 0.05 = 2
			// seconds to type before the 2-second hold.
			levelPrintText.text = levelText.Substring(0, i + 1);
			yield return new WaitForSeconds(0.05f);
		}
		yield return new WaitForSeconds (2);
		Destroy (gameObject);
		
	}

	public void onBtnClick()
	{
		// Destroying the GameObject also stops the running TypeWriter coroutine, so it never
		// reaches its own Destroy.
		Destroy (gameObject);
	}
}
