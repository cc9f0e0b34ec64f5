using UnityEngine;
using UnityEngine.UI;
using RAIN.Core;

/// <summary>
/// The level scene: the objects that tests and the example reach by hand.
/// </summary>
public class LevelScene {
	public GameObject camera, soundManager, joystick;
	public GameObject player, detector, grabPoint, carGrabPoint;
	public GameObject hud, loadingImage, grabCallOut, jumpButton, grabButton;
	public GameObject[] humans;
	public GameObject armyMan, bazookaSoldier, rocket, car, fire;
	// Trees first, then the traffic light, light, bus stop, mail box and hydrant.
	public GameObject[] props;
	public EventHandler eventHandler;
	public PlayerController playerController;
	public NPCDetectorCougarEdition npcDetector;
	public BazookaManController bazooka;
	public PointsManager pointsManager;
}

/// <summary>
/// The player-selection scene.
/// </summary>
public class MenuScene {
	public GameObject camera, soundManager, canvas, btnPlay, buyPanel, buyPopup, btnYes, btnWatch;
	public Text totalCoins, playerUnlockText, buyText;
	public PlayerChoiceHandler choiceHandler;
	public PlayerBuyController buyController;
	public BuyPopUpController popUpController;
	public PlayerTextureHandler textureHandler;
}

/// <summary>
/// Builds the two scenes as an engine would load them, into the current scene: call Engine.Reset()
/// first. Awake runs as each component is added, so objects are made in the order the scripts
/// look for each other, and objects whose Awake reads fields are built inactive, then switched on.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Level n (UserPrefs.currentLevel becomes n). The player stands at the origin facing +Z; the
	/// NPC detector is 1 unit ahead of it, so the attack sweep (detector + forward, radius 15) takes
	/// every NPC, prop and the car, and the grab reach (2 units) two humans, Male1 and Female1.
	/// The bazooka soldier stands 12 units ahead, inside its 20-unit firing range.
	/// </summary>
	public static LevelScene Level(int n) {
		UserPrefs.currentLevel = n;
		LevelScene s = new LevelScene();

		s.camera = Make("Main Camera", "MainCamera", null, new Vector3(0f, 4f, -8f));
		s.camera.AddComponent<Camera>();
		s.camera.AddComponent<GameOverManager>();
		s.camera.AddComponent<SmoothFollow>();
		// The HUD turns the radar on once the loading image is gone.
		s.camera.AddComponent<Radar>().enabled = false;

		s.soundManager = Make("SoundManager", null, null, Vector3.zero);
		SoundManager sound = s.soundManager.AddComponent<SoundManager>();
		sound.npcSounds = Clips("npc", 3);
		sound.breakableSounds = Clips("breakable", 1);
		sound.otherSounds = Clips("other", 12);
		sound.stateSounds = Clips("state", 6);
		Make("GameManager", null, null, Vector3.zero).AddComponent<GameManager>();

		s.pointsManager = Make("Manager", "Manager", null, Vector3.zero).AddComponent<PointsManager>();
		Make("DyingNPCPosition", null, null, new Vector3(0f, 0f, -30f));
		s.joystick = Make("Joystick", "Joystick", null, Vector3.zero);

		// The player; its first child is what rockets aim at.
		s.player = Make("Player", "Player", null, Vector3.zero);
		s.player.AddComponent<Animator>();
		s.player.AddComponent<Rigidbody>().isKinematic = true;
		Box(s.player, new Vector3(2f, 3f, 3f));
		s.playerController = s.player.AddComponent<PlayerController>();
		s.player.AddComponent<PlayerRunningEffectController>();
		s.detector = Make("NPCDetectorCougarEdition", null, s.player, new Vector3(0f, 1f, 1f));
		s.grabPoint = Make("GrabPoint", "GrabPoint", s.player, new Vector3(0.5f, 1.5f, 1.2f));
		s.carGrabPoint = Make("CarGrabPoint", null, s.player, new Vector3(0f, 3f, 1.5f));
		GameObject jaw = Make("Jaw", "Jaw", s.player, new Vector3(0f, 1.6f, 1.4f));
		Make("RunEffect", null, s.player, Vector3.zero).AddComponent<ParticleSystem>();
		// Awake reads the parent's Animator and finds the Manager and DyingNPCPosition.
		s.npcDetector = s.detector.AddComponent<NPCDetectorCougarEdition>();
		s.npcDetector.Jaw = jaw.transform;

		BuildHud(s, n);
		// The pause panel, its script pointed at the HUD's buttons, prey count and health bar.
		PauseResume pause = Make("PausePanel", null, null, Vector3.zero).AddComponent<PauseResume>();
		string[] fields = {"btn_pause", "btn_attack", "btn_secondary_attack", "btn_Jump", "btn_Grab"};
		string[] buttons = {"PauseButton", "AttackButton", "StompButton", "JumpButton", "GrabButton"};
		for (int i = 0; i < fields.Length; i++) {
			Engine.SetField(pause, fields[i], s.hud.transform.Find(buttons[i]).gameObject);
		}
		Engine.SetField(pause, "txt_PreyCount", s.eventHandler.preyCountLabel.gameObject);
		Engine.SetField(pause, "bar_PlayerHealthFill", s.eventHandler.playerHealthBar.gameObject);

		s.humans = new GameObject[] {
			Human("Male1", new Vector3(0f, 0f, 2.5f)), Human("Female1", new Vector3(-1f, 0f, 2f)),
			Human("Male2", new Vector3(3f, 0f, 6f)), Human("Female2", new Vector3(-3f, 0f, 7f))
		};

		s.armyMan = Soldier("ArmyMan", new Vector3(-5f, 0f, 9f));
		GameObject gun = Make("Gun", null, s.armyMan, new Vector3(0.3f, 1.2f, 0.3f));
		Box(gun, new Vector3(0.1f, 0.2f, 1f)).enabled = false;
		gun.AddComponent<Rigidbody>().isKinematic = true;
		Engine.SetField(s.armyMan.AddComponent<ShooterController>(), "gun", gun);

		s.bazookaSoldier = Soldier("BazookaSoldier", new Vector3(0f, 0f, 12f));
		GameObject launcher = Make("RocketLauncher", null, s.bazookaSoldier, new Vector3(0.3f, 1.5f, 0.3f));
		Box(launcher, new Vector3(0.2f, 0.2f, 1.2f)).enabled = false;
		launcher.AddComponent<Rigidbody>().isKinematic = true;
		GameObject launch = Make("LaunchPosition", null, s.bazookaSoldier, new Vector3(0f, 1f, 1f));
		GameObject muzzle = Make("RocketFireEffect", null, launch, Vector3.zero);
		s.rocket = Engine.Asset("Rocket");
		s.rocket.AddComponent<SphereCollider>().isTrigger = true;
		s.rocket.GetComponent<SphereCollider>().radius = 0.25f;
		GameObject explosion = Engine.Asset("RocketExplosion");
		explosion.AddComponent<ParticleSystem>();
		Engine.SetField(s.rocket.AddComponent<RocketController>(), "rocketExplosionEffect", explosion);
		s.bazooka = s.bazookaSoldier.AddComponent<BazookaManController>();
		Engine.SetField(s.bazooka, "rocketLauncher", launcher);
		Engine.SetField(s.bazooka, "rocket", s.rocket);
		Engine.SetField(s.bazooka, "launchPosition", launch.transform);
		Engine.SetField(s.bazooka, "rocketFireEffect", muzzle.AddComponent<ParticleSystem>());

		s.props = new GameObject[] {
			Prop("Tree1", "Tree", new Vector3(6f, 0f, 7f)), Prop("Tree2", "Tree", new Vector3(-7f, 0f, 3f)),
			Prop("TrafficLight", "TrafficLights", new Vector3(8f, 0f, 1f)), Prop("StreetLight", "Lights", new Vector3(-8f, 0f, 8f)),
			Prop("BusStop", "BusStop", new Vector3(5f, 0f, 10f)), Prop("MailBox", "MailBox", new Vector3(-4f, 0f, 11f)),
			Prop("Hydrant", "Hydrant", new Vector3(3f, 0f, -2f))
		};
		// A bench breaks into its pieces.
		GameObject bench = Prop("Bench", "Bench", new Vector3(-3f, 0f, -3f));
		Make("BenchSeat", null, bench, new Vector3(0f, 0.5f, 0f));
		Make("BenchLegs", null, bench, new Vector3(0f, 0.2f, 0f));
		bench.AddComponent<ShatterScatterScript>();

		s.car = Make("TrafficCar", "TrafficCar", null, new Vector3(-4f, 0f, 13f));
		s.car.AddComponent<Rigidbody>();
		Box(s.car, new Vector3(2f, 1.5f, 4f));
		s.car.AddComponent<TrafficAI>();
		s.fire = Make("Fire", null, s.car, new Vector3(0f, 1f, 0f));
		s.fire.AddComponent<ParticleSystem>();
		s.fire.SetActive(false);

		// The challenge reward panel: its slider is child 1, with "coins" and "gems" holding a Text.
		GameObject quest = Engine.Asset("QuestComplete");
		Make("Title", null, quest, Vector3.zero);
		GameObject slider = Make("Slider", null, quest, Vector3.zero);
		Label(Make("coins", null, slider, Vector3.zero), "Value", "0");
		Label(Make("gems", null, slider, Vector3.zero), "Value", "0");
		Engine.Register("uGUIMenus/QuestComplete", quest);
		return s;
	}

	static void BuildHud(LevelScene s, int n) {
		// Built switched off: EventHandler's Awake reads the fields set below.
		s.hud = Make("Hud", "Hud", null, Vector3.zero);
		s.hud.SetActive(false);
		s.hud.AddComponent<Canvas>();
		EventHandler hud = s.hud.AddComponent<EventHandler>();
		s.eventHandler = hud;
		hud.preyCountLabel = Label(s.hud, "PreyCount", "0");
		GameObject healthPanel = Make("PlayerHealthPanel", null, s.hud, Vector3.zero);
		hud.playerHealthPanel = healthPanel.AddComponent<CanvasGroup>();
		hud.playerHealthBar = Picture(healthPanel, "PlayerHealthBar");
		GameObject enemyPanel = Make("EnemyHealthPanel", null, s.hud, Vector3.zero);
		hud.enemyHealthPanel = enemyPanel.AddComponent<CanvasGroup>();
		hud.enemyHealthPanel.alpha = 0f;
		hud.enemyHealthBar = Picture(enemyPanel, "EnemyHealthBar");
		hud.bloodyScreen = Picture(s.hud, "BloodyScreen");
		hud.bloodyScreen.color = new Color(1f, 0f, 0f, 0f);
		hud.timeText = Label(s.hud, "TimeText", "");
		s.loadingImage = Picture(s.hud, "LoadingImage").gameObject;
		hud.LoadingImage = s.loadingImage;
		s.grabCallOut = Make("GrabCallOut", null, s.hud, Vector3.zero);
		Label(s.grabCallOut, "GrabCallOutText", "Nothing to grab");
		s.grabCallOut.SetActive(false);
		hud.GrabCallOut = s.grabCallOut;
		GameObject radarTutorial = Make("RadarTutorial", null, s.hud, Vector3.zero);
		Label(radarTutorial, "RadarTutorialText", "Follow the radar");
		radarTutorial.SetActive(false);
		s.playerController.radarTutorialCallout = radarTutorial;
		foreach (string button in new string[] {"AttackButton", "StompButton", "PauseButton", "CameraButton", "JumpButton", "GrabButton"}) {
			Picture(s.hud, button).gameObject.AddComponent<Button>();
		}
		// Shown from level 2 on by EventHandler.
		s.jumpButton = s.hud.transform.Find("JumpButton").gameObject;
		s.grabButton = s.hud.transform.Find("GrabButton").gameObject;
		s.jumpButton.SetActive(false);
		s.grabButton.SetActive(false);
		hud.Jump = s.jumpButton;
		hud.Grab = s.grabButton;
		if (n == 0) {
			// The level-0 prompts, shown by the NPC detector.
			Picture(s.hud, "AttackNowImage").enabled = false;
			Label(s.hud, "AttackNowText", "Attack now!").enabled = false;
			Picture(s.hud, "StompAttackImage").enabled = false;
			Label(s.hud, "StompAttackText", "Smash them!").enabled = false;
		}
		s.hud.SetActive(true);
	}

	/// <summary>
	/// The player-selection scene. PlayerChoiceHandler's Start loads the prefs and shows the saved
	/// player; buttons are "btn_Player1".."btn_Player3"; the popup (tagged BuyPopup) holds
	/// "btn_Yes", "btn_Watch" and "btn_No".
	/// </summary>
	public static MenuScene Menu() {
		MenuScene s = new MenuScene();
		s.camera = Make("Main Camera", "MainCamera", null, new Vector3(0f, 1f, -5f));
		s.camera.AddComponent<Camera>();
		s.soundManager = Make("SoundManager", null, null, Vector3.zero);
		s.soundManager.AddComponent<SoundManager>().stateSounds = Clips("state", 6);
		Make("GameManager", null, null, Vector3.zero).AddComponent<GameManager>();
		// The game's first scene reads the device's shadow support and memory.
		Make("StaticVariables", null, null, Vector3.zero).AddComponent<StaticVariables>();

		GameObject menuPlayer = Make("MenuPlayer", null, Make("MenuPlayers", null, null, Vector3.zero), Vector3.zero);
		menuPlayer.AddComponent<SkinnedMeshRenderer>();
		s.textureHandler = menuPlayer.AddComponent<PlayerTextureHandler>();
		s.textureHandler.playerTextures = new Texture[] {new Texture2D("Player1"), new Texture2D("Player2"), new Texture2D("Player3")};

		// Built switched off: PlayerChoiceHandler's Awake needs the Canvas, Start the fields.
		s.canvas = Make("PlayerSelectionMenu", "PlayerSelectionMenu", null, Vector3.zero);
		s.canvas.SetActive(false);
		s.canvas.AddComponent<Canvas>();
		s.choiceHandler = s.canvas.AddComponent<PlayerChoiceHandler>();
		s.buyController = s.canvas.AddComponent<PlayerBuyController>();
		s.popUpController = s.canvas.AddComponent<BuyPopUpController>();

		s.btnPlay = Picture(s.canvas, "btn_Play").gameObject;
		s.btnPlay.AddComponent<Button>();
		Engine.SetField(s.choiceHandler, "btnPlay", s.btnPlay);
		GameObject[] playerButtons = new GameObject[3], selectedButtons = new GameObject[3];
		GameObject[] names = new GameObject[3];
		Image[] images = new Image[9];
		for (int i = 0; i < 3; i++) {
			playerButtons[i] = Picture(s.canvas, "btn_Player" + (i + 1)).gameObject;
			playerButtons[i].AddComponent<Button>();
			Picture(playerButtons[i], "Lock");
			selectedButtons[i] = Picture(s.canvas, "Selected" + (i + 1)).gameObject;
			Picture(selectedButtons[i], "Lock");
			names[i] = Label(s.canvas, "Name" + (i + 1), "Player " + (i + 1)).gameObject;
			images[i * 3] = playerButtons[i].GetComponent<Image>();
			images[i * 3 + 1] = selectedButtons[i].GetComponent<Image>();
			images[i * 3 + 2] = Picture(selectedButtons[i], i == 1 ? "VideoIcon" : "CoinIcon");
		}
		Engine.SetField(s.choiceHandler, "playerName", names);
		PlayerChoiceHandler choice = s.choiceHandler;
		choice.playerOneDefault = images[0];
		choice.playerOneSelect = images[1];
		choice.playerTwoDefault = images[3];
		choice.playerTwoSelect = images[4];
		choice.playerTwoSelectVide = images[5];
		choice.playerThreeDefault = images[6];
		choice.playerThreeSelect = images[7];
		choice.playerThreeSelectCoins = images[8];

		PlayerBuyController buy = s.buyController;
		buy.playerButtons = playerButtons;
		buy.selectedButtons = selectedButtons;
		s.totalCoins = buy.totalCoins = Label(s.canvas, "TotalCoins", "0");
		s.buyPanel = buy.buyPanel = Make("BuyPanel", null, s.canvas, Vector3.zero);
		buy.playerPrice = Label(s.buyPanel, "PlayerPrice", "");
		s.playerUnlockText = buy.playerUnlockText = Label(s.buyPanel, "UnlockText", "");
		buy.coinsSprite = Picture(s.buyPanel, "CoinIcon");

		s.buyPopup = Make("BuyPopup", "BuyPopup", s.canvas, Vector3.zero);
		s.buyText = s.popUpController.buyText = Label(s.buyPopup, "BuyText", "");
		s.popUpController.coinsSprite = Picture(s.buyPopup, "CoinIcon");
		s.popUpController.playerThreeSelectCoin = images[8];
		s.popUpController.playerTwoSelectVideo = images[5];
		s.btnYes = Picture(s.buyPopup, "btn_Yes").gameObject;
		s.btnWatch = Picture(s.buyPopup, "btn_Watch").gameObject;
		foreach (GameObject b in new GameObject[] {s.btnYes, s.btnWatch, Picture(s.buyPopup, "btn_No").gameObject}) {
			b.AddComponent<Button>();
		}
		Engine.SetField(s.popUpController, "btnBuy", s.btnYes);
		Engine.SetField(s.popUpController, "btnWatchAd", s.btnWatch);
		s.canvas.SetActive(true);
		return s;
	}

	static GameObject Make(string name, string tag, GameObject parent, Vector3 position) {
		GameObject go = new GameObject(name);
		if (tag != null) {
			go.tag = tag;
		}
		if (parent != null) {
			go.transform.parent = parent.transform;
			go.transform.localPosition = position;
		} else {
			go.transform.position = position;
		}
		return go;
	}

	static BoxCollider Box(GameObject go, Vector3 size) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		// The body stands on the object's position.
		box.center = new Vector3(0f, size.y / 2f, 0f);
		return box;
	}

	static Text Label(GameObject parent, string name, string text) {
		Text label = Make(name, null, parent, Vector3.zero).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Image Picture(GameObject parent, string name) {
		return Make(name, null, parent, Vector3.zero).AddComponent<Image>();
	}

	static AudioClip[] Clips(string name, int count) {
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++) {
			clips[i] = new AudioClip(name + i);
		}
		return clips;
	}

	// A body standing at a place: Animator, Rigidbody, BoxCollider, the NPC's animation control and
	// ragdoll, and its AI on a child.
	static GameObject Body(string name, string tag, Vector3 position) {
		GameObject go = Make(name, tag, null, position);
		go.AddComponent<Animator>();
		go.AddComponent<Rigidbody>();
		Box(go, new Vector3(0.6f, 1.8f, 0.6f));
		go.AddComponent<NPCAnimationController>();
		go.AddComponent<RagdollSetter>();
		Make("AI", null, go, Vector3.zero).AddComponent<AIRig>();
		return go;
	}

	static GameObject Human(string name, Vector3 position) {
		return Body(name, "Human", position);
	}

	static GameObject Soldier(string name, Vector3 position) {
		return Body(name, "Enemy", position);
	}

	static GameObject Prop(string name, string tag, Vector3 position) {
		GameObject go = Make(name, tag, null, position);
		Box(go, new Vector3(1f, 3f, 1f));
		return go;
	}
}
