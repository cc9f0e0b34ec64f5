using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// Popup that unlocks the selected character: playerID 2 is bought with coins, playerID 1 is
/// unlocked by a rewarded video.
/// </summary>
public class BuyPopUpController : MonoBehaviour {

	[SerializeField]
	private GameObject btnWatchAd,btnBuy;

	/**
	 * private variable to ensure that the controller should not switch to next menu if the player selection
	 * menu was open from the pause menu
	**/
	private bool isSourcePlayBtn = false;

	/**
	 * Text to be displayed in the popup message if a player has to be unlocked using coins
	**/
	private string coinsUnlockText = "Unlock Texture\nfor\n\t    150 Coins?";
	/**
	 * Text to be displayed in the popup message if all textures are to be unlocked
	**/
	private string inAppUnlockText = "Do you want to\npurchase\nall textures\nfor 0.99$?";
	public Image playerThreeSelectCoin,playerTwoSelectVideo;
	public Text buyText;
	public Image coinsSprite;
	/// <summary>
	/// Set by the opener; when true, a successful unlock also advances to the next menu.
	/// </summary>
	public bool IsSourcePlayBtn
	{
		get{
			return isSourcePlayBtn;
		}
		set{
			isSourcePlayBtn=value;
		}
	}
	// Use this for initialization
	void Start () {
	
		//insert dynamic price in text
		coinsUnlockText = "Unlock texture\nfor\n" +Constants.PLAYER_PRICES[UserPrefs.playerID]+" coins?";

		// IDs 1 and 2 both show the coin price text with the coin icon; any other ID shows the
		// all-textures purchase text without it.
		if(UserPrefs.playerID==1){
			buyText.text=coinsUnlockText;
			coinsSprite.enabled =true;
		}else if(UserPrefs.playerID==2){
			buyText.text=coinsUnlockText;
			coinsSprite.enabled = true;
		}else{
			buyText.text = inAppUnlockText;
			coinsSprite.enabled = false;
		}
	}

	/**
	 * Function - set watch ad and buy now button visibility.
	 * playerID - int ID of player to be unlocked
	 **/
	public void SetButtons (int playerID) {
		// The first check uses the argument, the second reads UserPrefs.playerID; for any other
		// value neither button is changed.
		if(playerID.Equals(1)){
			btnWatchAd.SetActive(true);
			btnBuy.SetActive(false);
		}else if(UserPrefs.playerID.Equals(2)){
			btnWatchAd.SetActive(false);
			btnBuy.SetActive(true);
		}

	}
	/**
	 * Function - Handles OnClick events for buy now and watch ad buttons.
	 **/ 
	public void onBtnClick(GameObject sender) {
		// Both confirm buttons lead here; the branch taken depends on UserPrefs.playerID, not on
		// which button was pressed.
		if(sender.name.Equals("btn_Yes") || sender.name.Equals("btn_Watch")){
              //for premium player
                if(UserPrefs.playerID==2){
					// Coins are deducted only when the balance covers the price, so totalCoins
					// never goes below zero here.
					if(UserPrefs.totalCoins >= Constants.PLAYER_PRICES[UserPrefs.playerID]) {
						UserPrefs.totalCoins = UserPrefs.totalCoins - Constants.PLAYER_PRICES[UserPrefs.playerID];
						GAManager.Instance.LogResourceEvent(true, "Coin", Constants.PLAYER_PRICES[UserPrefs.playerID], "Coin", "Coin");
						playerThreeSelectCoin.enabled=false;
		                UserPrefs.playerUnlockArray[UserPrefs.playerID]=true;
		                UserPrefs.Save();
						GAManager.Instance.LogDesignEvent("PlayerSelection:"+UserPrefs.playerID);
						PlayerBuyController playerBuyController=GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerBuyController>();
		                PlayerChoiceHandler playerSelectionHandler=GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerChoiceHandler>();

						// Refresh the play button, buy buttons, buy panel, coin counter and
						// selection highlight so the menu shows the new unlock.
						playerSelectionHandler.setPlayBtn();
						playerBuyController.setButtonsStatus();

						playerBuyController.setBuyPanel();
						playerBuyController.setTotalCoins();
						playerBuyController.setSelectedButton();
						GetComponent<PlayerChoiceHandler>().setPlayerOnScreen();//call method to place to character explicitly
						// The popup is destroyed before any menu switch, so the switch happens
						// with the popup already gone.
						destroyBuyMenu();

						//condition
						if(isSourcePlayBtn){
							MenuManager.Instance.SwitchNextMenu();
						}
					}else {
						// Not enough coins: play the click sound and move to the out-of-coins
						// state; nothing is unlocked or saved.
						GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.OUTOFCOINS);
					}
                }
                //for first player
                if(UserPrefs.playerID==1){
        			// Flag read elsewhere to tell that this ad was shown for a character unlock.
        			Variables.isPlayerUnlock = true;
		            UnityAdsHelper.ShowAd("rewardedVideoZone");
                }
         
		}else{
			destroyBuyMenu();
		}
	}
	/**
	 * Function - Unlock player using video ad.
	 **/
	public void unlockPlayerOnAdSuccess() {
		playerTwoSelectVideo.enabled=false;
		UserPrefs.playerUnlockArray[UserPrefs.playerID]=true;
		UserPrefs.Save();
		GAManager.Instance.LogDesignEvent("PlayerSelection:"+UserPrefs.playerID);
		PlayerBuyController playerBuyController=GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerBuyController>();
		PlayerChoiceHandler playerSelectionHandler=GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerChoiceHandler>();
		
		playerSelectionHandler.setPlayBtn();
		playerBuyController.setButtonsStatus();
		playerBuyController.setBuyPanel();
		playerBuyController.setTotalCoins();
		playerBuyController.setSelectedButton();
		GetComponent<PlayerChoiceHandler>().setPlayerOnScreen();//call method to place to character explicitly
		destroyBuyMenu();
		
		//condition
		if(isSourcePlayBtn){
			MenuManager.Instance.SwitchNextMenu();
		}
	}
	/// <summary>
	/// Looks the popup up by tag, so only the first object tagged BuyPopup is destroyed.
	/// </summary>
	private void destroyBuyMenu() {
		Destroy(GameObject.FindWithTag("BuyPopup"));
	}
	private void purchasePackage() {
		GameManager.Instance.PurchasePackage ("com.brilaro.ultimate.monster.unlockall");
	}
}
