/*
 * Drives the skin selection shop UI from saved player data. Start marks locked and unlocked skin
 * buttons, sets up the buy panel for the selected skin, shows the coin total and refreshes the
 * selection. setBuyPanel and setSelectedButton are also called by PlayerChoiceHandler whenever the
 * player picks another skin.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerBuyController : MonoBehaviour
{
	public GameObject[] playerButtons;
	public GameObject[] selectedButtons;
	public GameObject buyPanel;
	public Text playerPrice;
	public Text totalCoins;
	public Text playerUnlockText;
	public Image coinsSprite;
	string coinsUnlockText;
	string inAppUnlockText= "Do you want to\npurchase\nall textures\nfor 0.99$?";

	void Start()
	{
		setButtonsStatus ();
		setBuyPanel ();
		setTotalCoins ();
		setSelectedButton ();
	}

	public void setButtonsStatus ()
	{	
		// playerButtons and selectedButtons must have at least as many entries as
		// playerUnlockArray. Each button's first child is shown for a locked skin and hidden for
		// an unlocked one.
		for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++) 
		{
			if (UserPrefs.playerUnlockArray [i]) 
			{
				playerButtons [i].transform.GetChild (0).gameObject.SetActive (false);
				selectedButtons [i].transform.GetChild (0).gameObject.SetActive (false);

			} 
			else 
			{
				playerButtons [i].transform.GetChild (0).gameObject.SetActive (true);
				selectedButtons [i].transform.GetChild (0).gameObject.SetActive (true);
			}
		}
	}
	public void setSelectedButton ()
	{
		for (int i = 0; i < selectedButtons.Length; i++) 
		{
			if(i!=UserPrefs.playerID)
			{
			}
		
		}
	}
	/// <summary>
	/// Unlocked skins hide the panel. Skin 1 offers a video unlock without the coin icon, and skin
	/// 2 offers a coin price with the icon. Any other locked skin gets the coin-price text without
	/// the icon.
	/// </summary>
	public void setBuyPanel ()
	{	
		if (UserPrefs.playerUnlockArray [UserPrefs.playerID]) 
		{
			buyPanel.SetActive (false);
			return;
		}
		if (UserPrefs.playerID == 1) 
		{
			coinsUnlockText = "Unlock skin by watching video?";
			buyPanel.SetActive (true);
			playerUnlockText.text = coinsUnlockText;
			coinsSprite.enabled = false;
			return;

		}
		if (UserPrefs.playerID ==2) 
		{
			// With a price of 200 this reads "Buy skin", then on the next line "for 200 coins?".
			coinsUnlockText = "Buy skin\nfor " + Constants.PLAYER_PRICES [UserPrefs.playerID] + " coins?";
			buyPanel.SetActive (true);
			playerUnlockText.text = coinsUnlockText;
			coinsSprite.enabled = true;
			return;
		} 

			coinsUnlockText= "Buy skin\nfor " + Constants.PLAYER_PRICES [UserPrefs.playerID] + " coins?";
			buyPanel.SetActive (true);
			playerUnlockText.text = coinsUnlockText;
			coinsSprite.enabled = false;


	}

	public void setTotalCoins ()
	{
		totalCoins.text = UserPrefs.totalCoins.ToString ();
	}
}
