/*
 * Runs the skin selection screen. Awake binds the canvas to the main camera. Start loads saved
 * preferences, moves the selection off a locked skin, applies the texture and prepares the buy
 * popup. Each skin button click stores the new choice in UserPrefs.playerID and then refreshes the
 * texture, the play button, the buy panel and the popup, all of which read that shared value.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerChoiceHandler : MonoBehaviour
{
	private GameObject playerContainer;
	private GameObject players;

	public PlayerBuyController buyController;

	private PlayerTextureHandler textureHandler;
	private BuyPopUpController buyPopupController;
	private PlayerChoiceHandler playerChoiceHandler;

	[SerializeField]
	private GameObject btnPlay;

	private Text playerDescription;
	[SerializeField]
	private GameObject[] playerName;

	public Image playerOneDefault;
	public Image playerOneSelect;

	public Image playerTwoDefault;
	public Image playerTwoSelect;

	public Image playerThreeDefault;
	public Image playerThreeSelect;
	public Image playerThreeSelectCoins;

	public Image playerTwoSelectVide;

	void Awake()
	{
		Canvas mainCanvas = GetComponent<Canvas>();
		// Screen Space - Camera mode renders the UI through the main camera instead of as an
		// overlay.
		mainCanvas.renderMode = RenderMode.ScreenSpaceCamera;
		mainCanvas.worldCamera = Camera.main;
	}
	void Start()
		{
		UserPrefs.Load ();
		playerContainer = GameObject.Find("MenuPlayers");
		players = playerContainer.transform.GetChild(0).gameObject;
		// If the saved skin is locked, the highest-index unlocked skin is selected instead. If
		// none is unlocked, playerID is left as it was.
		if (!UserPrefs.playerUnlockArray [UserPrefs.playerID]) 
		{
			for (int i = UserPrefs.playerUnlockArray.Length - 1; i >= 0; i--) 
			{
				if (UserPrefs.playerUnlockArray [i]) 
				{
					UserPrefs.playerID = i;
					break;
				}
			}
		}
		// This replaces any inspector-assigned buyController with the PlayerBuyController on the
		// same object. BuyPopUpController must also be on that object.
		buyController = GetComponent<PlayerBuyController> ();
		buyPopupController = GetComponent<BuyPopUpController> ();
		playerChoiceHandler = GetComponent<PlayerChoiceHandler> ();
		textureHandler = FindObjectOfType<PlayerTextureHandler>();
		textureHandler.setTexture ();
		setPlayerOnScreen();

		buyPopupController.SetButtons (UserPrefs.playerID);
		

	}
	public void onBtnClick(int playerNum)
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		// This must be set first, because the calls below read UserPrefs.playerID.
		UserPrefs.playerID = playerNum;
		textureHandler.setTexture ();
		setPlayBtn ();
		buyController.setBuyPanel ();
		buyPopupController.SetButtons (playerNum);
		buyController.setSelectedButton();

	}
	public void setPlayBtn ()
	{
		// Play is enabled only for an unlocked skin, so a locked one must be bought before the
		// game can start.
		if (UserPrefs.playerUnlockArray [UserPrefs.playerID]) 
		{
			btnPlay.GetComponent<Button> ().interactable = true;
			return;
		} 
		btnPlay.GetComponent<Button> ().interactable = false;

	}

	public void setPlayerOnScreen ()
	{
	}
}
