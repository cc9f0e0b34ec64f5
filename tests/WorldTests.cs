/*
 * Exercises level-scene behaviour: the bazooka soldier, the NPC enemy, ally and quest scripts,
 * pause and tutorial flow, the camera follow, rigs and touch rotation, and challenge areas with
 * their timers. Each test builds a LevelScene with Scenes.Level, then drives it with Engine.Step
 * and Engine.Run, fake Input.touches and SendMessage calls standing in for physics and UI events.
 * Rocket finds a spawned rocket by its clone name, PickPanel registers the quest panel asset so
 * challenge code can instantiate it, Area makes a challenge trigger, and Drag plays a one-finger
 * swipe over two frames.
 */
using System.Linq;
using RAIN.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : GameTest {
	/// <summary>
	/// Instantiated copies carry the "(Clone)" suffix, so this is null until a rocket has been
	/// fired.
	/// </summary>
	static GameObject Rocket() { return GameObject.Find("Rocket(Clone)"); }

	/// <summary>
	/// The tag lets tests count live panels with FindWithTag; the asset is registered under the
	/// path challenge code loads it from.
	/// </summary>
	static void PickPanel() {
		GameObject panel = Engine.Asset("QuestPickPanel");
		panel.tag = "QuestPickPanel";
		Engine.Register("uGUIMenus/QuestPickPanel", panel);
	}

	/// <summary>
	/// The trigger sits at x 500, and PickPanel runs first so its panel can be created on entry.
	/// </summary>
	static GameObject Area(string name) {
		PickPanel();
		GameObject area = new GameObject(name);
		area.transform.position = new Vector3(500f, 0f, 0f);
		area.AddComponent<BoxCollider>().isTrigger = true;
		area.AddComponent<ChallengeAreasController>();
		return area;
	}

	static Text TimeText(LevelScene s) { return s.hud.transform.Find("TimeText").GetComponent<Text>(); }

	/// <summary>
	/// Began on one frame, Moved on the next, then touchCount 0 so later frames see no finger.
	/// </summary>
	static void Drag(float x0, float y0, float x1, float y1) {
		Input.touches = new[] { new Touch { position = new Vector2(x0, y0), phase = TouchPhase.Began } };
		Engine.Step();
		Input.touches = new[] { new Touch { position = new Vector2(x1, y1), phase = TouchPhase.Moved } };
		Engine.Step();
		Input.touchCount = 0;
	}

	/// <summary>
	/// The first rocket appears between 4 and 4.1 s while the soldier sits; ShooterDead plays npc0,
	/// sets Death and shows the 3 points on the prey label, and Death clears within 0.2 s.
	/// </summary>
	[Fact]
	public void BazookaSoldier() {
		LevelScene s = Scenes.Level(1);
		Animator anim = s.bazookaSoldier.GetComponent<Animator>();
		Engine.Run(4f);
		Assert.Null(Rocket());
		Engine.Run(0.1f);
		Assert.NotNull(Rocket());
		Assert.True(anim.GetBool("IsSit"));
		Variables.points = 3;
		s.bazooka.ShooterDead();
		Assert.Equal("npc0", SoundManager.Instance.soundSource.played.Last().name);
		Assert.True(anim.GetBool("Death"));
		Assert.Equal("3", s.eventHandler.preyCountLabel.text);
		Engine.Run(0.2f);
		Assert.False(anim.GetBool("Death"));
		GameObject launcher = s.bazookaSoldier.transform.Find("RocketLauncher").gameObject;
		// ReleaseGun unparents the launcher and gives it live physics with its collider on.
		s.bazooka.ReleaseGun();
		Assert.Null(launcher.transform.parent);
		Assert.False(launcher.GetComponent<Rigidbody>().isKinematic);
		Assert.True(launcher.GetComponent<BoxCollider>().enabled);
	}

	/// <summary>
	/// At z 45 the soldier stays put; at 30 it moves about 2 units closer in 1 s and detects; at 12
	/// under PAUSEMENU no rocket comes in 4.2 s and it barely moves, and back in GAMEPLAY a rocket
	/// comes within 4.1 s.
	/// </summary>
	[Fact]
	public void BazookaRanges() {
		LevelScene s = Scenes.Level(1);
		Transform soldier = s.bazookaSoldier.transform;
		soldier.position = new Vector3(0f, 0f, 45f);
		Engine.Run(1f);
		Assert.Equal(45f, soldier.position.z, 3);
		soldier.position = new Vector3(0f, 0f, 30f);
		Engine.Run(1f);
		Assert.InRange(soldier.position.z, 27.9f, 28.1f);
		Assert.True(s.bazookaSoldier.GetComponent<Animator>().GetBool("IsDetect"));
		soldier.position = new Vector3(0f, 0f, 12f);
		GameManager.Instance.ChangeState(GameManager.GameState.PAUSEMENU);
		Engine.Run(4.2f);
		Assert.Null(Rocket());
		Assert.InRange(soldier.position.z, 11.95f, 12f);
		GameManager.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
		Engine.Run(4.1f);
		Assert.NotNull(Rocket());
	}

	[Fact]
	public void NpcToolkit() {
		LevelScene s = Scenes.Level(1);
		Engine.Step();
		GameObject body = s.humans[3];
		Animator anim = body.GetComponent<Animator>();
		NPCEnemy npc = body.AddComponent<NPCEnemy>();
		// Setup runs in this order before any chase: components, player, speed parameters, then
		// setComponents.
		npc.initializeComponents();
		npc.getPlayer();
		npc.setParameters(1f, 5f);
		npc.setComponents(10);
		body.transform.LookAt(s.player.transform);
		float before = body.transform.position.magnitude;
		for (int i = 0; i < 10; i++) {
			npc.chasePlayer();
		}
		// Ten chase calls bring the body 1 unit nearer the origin, 0.1 per call.
		Assert.Equal(before - 1f, body.transform.position.magnitude, 2);
		Assert.True(anim.GetBool("IsLocomotion"));
		((NPCHealth)typeof(NPCEnemy).GetField("npcHealth", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(npc)).reduceHealth(10);
		Vector3 fallen = body.transform.position;
		npc.chasePlayer();
		npc.navigate();
		Assert.Equal(fallen, body.transform.position);
		NPCAnimationController control = body.GetComponent<NPCAnimationController>();
		AIRig ai = body.GetComponentInChildren<AIRig>();
		control.disableAI();
		Assert.False(ai.enabled);
		control.enableAI();
		Assert.True(ai.enabled);
		control.playHitAnimation();
		Assert.True(anim.GetBool("IsHit"));
		// Death clears IsHit, disables the collider and makes the body kinematic.
		control.playDeathAnimation();
		Assert.True(anim.GetBool("IsDeath"));
		Assert.False(anim.GetBool("IsHit"));
		Assert.False(body.GetComponent<Collider>().enabled);
		Assert.True(body.GetComponent<Rigidbody>().isKinematic);
	}

	/// <summary>
	/// With the given parameters one navigate step moves the ally 0.1 along +z and turns it to yaw
	/// 90, with no locomotion animation until useAnimator(true).
	/// </summary>
	[Fact]
	public void NpcToolkitAllyAndQuest() {
		LevelScene s = Scenes.Level(1);
		Engine.Step();
		NPCAlly ally = s.humans[2].AddComponent<NPCAlly>();
		Animator allyAnim = s.humans[2].GetComponent<Animator>();
		ally.initializeComponents();
		ally.setParameters(5f, 1f, 1f, 90f);
		float z = ally.transform.position.z;
		ally.navigate();
		Assert.Equal(z + 0.1f, ally.transform.position.z, 3);
		Assert.Equal(90f, ally.transform.eulerAngles.y, 1);
		Assert.False(allyAnim.GetBool("IsLocomotion"));
		ally.useAnimator(true);
		ally.navigate();
		Assert.True(allyAnim.GetBool("IsLocomotion"));
		// An ally with no Animator runs off and follows all the same.
		GameObject bare = new GameObject("Ally");
		bare.transform.position = new Vector3(0f, 0f, 5f);
		bare.AddComponent<Rigidbody>();
		NPCAlly runner = bare.AddComponent<NPCAlly>();
		runner.initializeComponents();
		runner.getPlayer();
		runner.setParameters(1f, 5f, 5f, 90f);
		// Without an Animator, goAway still moves 5 to 5.1 and followPlayer still moves it again.
		runner.goAway();
		Assert.Equal(5.1f, bare.transform.position.z, 3);
		runner.followPlayer();
		Assert.NotEqual(5.1f, bare.transform.position.z, 3);

		NPCQuest quest = s.humans[3].AddComponent<NPCQuest>();
		Animator anim = s.humans[3].GetComponent<Animator>();
		quest.initializeComponents();
		// The quest NPC walks, idles after 1.5 s, walks again a second later and faces yaw 180 0.6
		// s after that.
		quest.setParameters(2f, 1f);
		quest.navigate();
		Assert.True(anim.GetBool("IsLocomotion"));
		Engine.Run(1.5f);
		quest.navigate();
		Assert.True(anim.GetBool("IsIdle"));
		Engine.Run(1f);
		quest.navigate();
		Assert.True(anim.GetBool("IsLocomotion"));
		Engine.Run(0.6f);
		Assert.Equal(180f, quest.transform.eulerAngles.y, 0);
	}

	[Fact]
	public void PauseAndTutorial() {
		LevelScene s = Scenes.Level(0);
		Engine.Step();
		// Pausing switches to PAUSEMENU and shows one interstitial.
		s.eventHandler.OnPauseClick();
		Assert.Equal(GameManager.GameState.PAUSEMENU, GameManager.Instance.GetCurrentGameState());
		Assert.Equal(1, Ads.AdService.interstitialsShown);

		GameObject panel = new GameObject("TutorialPanel");
		panel.tag = "Tutorial";
		PauseResume pause = panel.AddComponent<PauseResume>();
		GameObject attack = s.hud.transform.Find("AttackButton").gameObject;
		Engine.SetField(pause, "btn_attack", attack);
		Engine.SetField(pause, "joyStick", s.joystick);
		// pauseGame sets isPaused, makes the attack button transparent and inert and hides the
		// joystick; Freeze and UnFreeze set timeScale to 0 and 1.
		pause.pauseGame();
		Assert.True(Variables.isPaused);
		Assert.Equal(0f, attack.GetComponent<Image>().color.a);
		Assert.False(attack.GetComponent<Button>().interactable);
		Assert.False(s.joystick.activeSelf);
		pause.Freeze();
		Assert.Equal(0f, Time.timeScale);
		pause.UnFreeze();
		Assert.Equal(1f, Time.timeScale);

		// OkButton's click restores all of that, returns to GAMEPLAY, re-enables the radar,
		// destroys the Tutorial-tagged panel and logs the design event.
		new GameObject("OkButton").AddComponent<CancelTutorial>().SendMessage("OnClick");
		Engine.Step();
		Assert.False(Variables.isPaused);
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
		Assert.Equal(1f, attack.GetComponent<Image>().color.a);
		Assert.True(attack.GetComponent<Button>().interactable);
		Assert.True(s.joystick.activeSelf);
		Assert.True(s.camera.GetComponent<Radar>().enabled);
		Assert.True(panel == null);
		Assert.Contains("GA design: Tutorial:Controls:Okay", GameAnalyticsSDK.GameAnalytics.events);

		// The NPC detector showed the prompt on the first frame.
		Image prompt = s.hud.transform.Find("AttackNowImage").GetComponent<Image>();
		prompt.enabled = false;
		GameObject detector = new GameObject("TutorialDetector");
		detector.AddComponent<TutorialDetector>();
		detector.SendMessage("OnTriggerEnter", s.armyMan.GetComponent<Collider>());
		// The army man shows the prompt at once and it is hidden again within 1.1 s.
		Assert.True(prompt.enabled);
		Engine.Run(1.1f);
		Assert.False(prompt.enabled);
	}

	/// <summary>
	/// A plain human does not show the prompt; after the army man has shown it once, the bazooka
	/// soldier does not show it again.
	/// </summary>
	[Fact]
	public void TutorialPromptOnceForEnemies() {
		LevelScene s = Scenes.Level(0);
		Engine.Step();
		Image prompt = s.hud.transform.Find("AttackNowImage").GetComponent<Image>();
		prompt.enabled = false;
		GameObject detector = new GameObject("TutorialDetector");
		detector.AddComponent<TutorialDetector>();
		detector.SendMessage("OnTriggerEnter", s.humans[0].GetComponent<Collider>());
		Assert.False(prompt.enabled);
		detector.SendMessage("OnTriggerEnter", s.armyMan.GetComponent<Collider>());
		Engine.Run(1.1f);
		detector.SendMessage("OnTriggerEnter", s.bazookaSoldier.GetComponent<Collider>());
		Assert.False(prompt.enabled);
	}

	/// <summary>
	/// The radar is off 1 s into the level, stays off through 4 s of frozen time, and comes on
	/// within 3.1 s of UnFreeze.
	/// </summary>
	[Fact]
	public void PauseResumeFreezesTime() {
		LevelScene s = Scenes.Level(1);
		Engine.Run(1f);
		Radar radar = s.camera.GetComponent<Radar>();
		PauseResume pause = new GameObject("PausePanel").AddComponent<PauseResume>();
		Assert.False(radar.enabled);
		pause.Freeze();
		Engine.Run(4f);
		Assert.False(radar.enabled);
		pause.UnFreeze();
		Engine.Run(3.1f);
		Assert.True(radar.enabled);
	}

	[Fact]
	public void Camera() {
		LevelScene s = Scenes.Level(1);
		Engine.Step();
		SmoothFollow follow = s.camera.GetComponent<SmoothFollow>();
		// From mode 1 the button moves to mode 2, distance 6 and height 3, so a player at (10, 0,
		// 0) puts the camera at (10, 3, -6).
		s.eventHandler.OnCameraBtnClick();
		Assert.Equal(2, UserPrefs.currentCameraControl);
		Assert.Equal(6f, follow.distance);
		Assert.Equal(3f, follow.height);
		s.player.transform.position = new Vector3(10f, 0f, 0f);
		Engine.Step();
		Assert.Equal(new Vector3(10f, 3f, -6f), s.camera.transform.position);

		GameObject pivot = new GameObject("CameraPivot");
		pivot.AddComponent<CameraRotationController>();
		// A 320-pixel drag from the top centre turns the pivot 45 degrees.
		Drag(480f, 650f, 800f, 650f);
		Assert.Equal(45f, pivot.transform.eulerAngles.y, 1);
	}

	/// <summary>
	/// The holder is inactive while the field is set, so the controller's Awake, which runs on
	/// activation, already sees the camera body.
	/// </summary>
	[Fact]
	public void CameraRigs() {
		LevelScene s = Scenes.Level(1);
		GameObject holder = new GameObject("CameraHolder");
		holder.SetActive(false);
		GameObject body = new GameObject("CameraBody");
		body.transform.parent = holder.transform;
		body.transform.localPosition = new Vector3(0f, 0f, -5f);
		Engine.SetField(holder.AddComponent<CameraCollisionController>(), "cameraBodyTransform", body.transform);
		holder.SetActive(true);
		GameObject building = new GameObject("Building");
		building.tag = "Building";
		Collider wall = building.AddComponent<BoxCollider>();
		// Touching a Building-tagged wall pulls the body from local z -5 to 2 within 0.6 s;
		// leaving it restores -5.
		holder.SendMessage("OnTriggerEnter", wall);
		Engine.Run(0.6f);
		Assert.Equal(2f, body.transform.localPosition.z, 3);
		holder.SendMessage("OnTriggerExit", wall);
		Engine.Run(0.6f);
		Assert.Equal(-5f, body.transform.localPosition.z, 3);

		GameObject empty = new GameObject("EmptyBody");
		empty.transform.parent = s.player.transform;
		empty.transform.localPosition = new Vector3(0f, 4f, -8f);
		GameObject front = new GameObject("FrontCameraPos");
		front.transform.parent = s.player.transform;
		front.transform.localPosition = new Vector3(0f, 2f, 5f);
		CameraPositionController position = s.player.AddComponent<CameraPositionController>();
		new GameObject("Occlusion").AddComponent<OcclusionController>();
		GameObject bubbles = new GameObject("Bubbles");
		bubbles.transform.parent = s.camera.transform;
		ParticleSystem particles = bubbles.AddComponent<ParticleSystem>();
		UnderWater water = s.camera.AddComponent<UnderWater>();
		Engine.Step();
		// The front camera turns off SmoothFollow and puts the camera on FrontCameraPos; the whale
		// camera moves EmptyBody to (0, 6, -22), its reset returns it to (0, 4, -8), and
		// ResetCamera puts the camera back on EmptyBody with follow on.
		position.SetFrontCamera();
		Assert.False(s.camera.GetComponent<SmoothFollow>().enabled);
		Assert.Equal(front.transform.position, s.camera.transform.position);
		position.StartCoroutine(position.SetWhaleCamera());
		Engine.Run(0.5f);
		Assert.Equal(new Vector3(0f, 6f, -22f), empty.transform.localPosition);
		position.StartCoroutine(position.ResetWhaleCamera());
		Engine.Run(0.5f);
		Assert.Equal(new Vector3(0f, 4f, -8f), empty.transform.localPosition);
		position.ResetCamera();
		Assert.True(s.camera.GetComponent<SmoothFollow>().enabled);
		Assert.Equal(empty.transform.position, s.camera.transform.position);

		float[] cull = s.camera.GetComponent<UnityEngine.Camera>().layerCullDistances;
		// Layers 8 to 10 get cull distances 70, 90 and 60.
		Assert.Equal(new[] { 70f, 90f, 60f }, cull.Skip(8).Take(3));
		Assert.False(particles.isPlaying);
		// Raising underwaterLevel to 100 starts the bubbles and turns fog on in the camera's
		// background colour.
		water.underwaterLevel = 100;
		Engine.Step();
		Assert.True(particles.isPlaying);
		Assert.True(RenderSettings.fog);
		Assert.Equal(s.camera.GetComponent<UnityEngine.Camera>().backgroundColor, RenderSettings.fogColor);
	}

	/// <summary>
	/// Mode 8 wraps to 1, giving distance 8 and height 4, and a negative mode also lands on 1.
	/// </summary>
	[Fact]
	public void CameraControlCycle() {
		LevelScene s = Scenes.Level(1);
		Engine.Step();
		SmoothFollow follow = s.camera.GetComponent<SmoothFollow>();
		UserPrefs.currentCameraControl = 8;
		s.eventHandler.OnCameraBtnClick();
		Assert.Equal(1, UserPrefs.currentCameraControl);
		Assert.Equal(8f, follow.distance);
		Assert.Equal(4f, follow.height);
		UserPrefs.currentCameraControl = -3;
		s.eventHandler.OnCameraBtnClick();
		Assert.Equal(1, UserPrefs.currentCameraControl);
	}

	[Fact]
	public void CameraRotationOnlyInTopCentre() {
		Scenes.Level(1);
		GameObject pivot = new GameObject("CameraPivot");
		pivot.AddComponent<CameraRotationController>();
		Engine.Step();
		// Drags starting at y 100 or x 100 and drags made while a Tutorial-tagged object exists
		// all leave the pivot at 45.
		Drag(480f, 650f, 800f, 650f);
		Assert.Equal(45f, pivot.transform.eulerAngles.y, 1);
		Drag(480f, 100f, 800f, 650f);
		Drag(100f, 650f, 400f, 650f);
		Assert.Equal(45f, pivot.transform.eulerAngles.y, 1);
		GameObject tutorial = new GameObject("Tutorial");
		tutorial.tag = "Tutorial";
		Drag(480f, 650f, 800f, 650f);
		Assert.Equal(45f, pivot.transform.eulerAngles.y, 1);
		// The next camera drag starts from where the last one left the camera.
		Object.Destroy(tutorial);
		Engine.Step();
		// 320 pixels gave 45 degrees, so 0.140625 per pixel; 80 pixels add 11.25 for 56.25.
		Drag(480f, 650f, 560f, 650f);
		Assert.Equal(56.25f, pivot.transform.eulerAngles.y, 1);
	}

	/// <summary>
	/// Entering the area shows the pick panel; a 120-second timer shows 1:59 after one frame, and
	/// success stops it there.
	/// </summary>
	[Fact]
	public void Challenges() {
		LevelScene s = Scenes.Level(1);
		GameObject area = Area("ChallengeArea9");
		area.SendMessage("OnTriggerEnter", s.player.GetComponent<Collider>());
		Assert.NotNull(GameObject.FindWithTag("QuestPickPanel"));

		// Nothing picks another challenge, so the area's first one runs (120 s, 60 coins).
		UserPrefs.totalCoins = 10;
		s.eventHandler.setChallengeTimer();
		Engine.Step();
		Assert.Equal("1:59", TimeText(s).text);
		s.eventHandler.StopTimerOnSuccess();
		Assert.True(Variables.questSuccessful);
		// The reward panel appears between 1.9 and 2.1 s after success, and coins change only
		// then.
		Engine.Run(1.9f);
		Assert.Null(GameObject.Find("QuestComplete(Clone)"));
		Assert.Equal(10, UserPrefs.totalCoins);
		Engine.Run(0.2f);
		Transform slider = GameObject.Find("QuestComplete(Clone)").transform.GetChild(1);
		Assert.Equal("60", slider.Find("coins").GetChild(0).GetComponent<Text>().text);
		Assert.Equal("4", slider.Find("gems").GetChild(0).GetComponent<Text>().text);
		Assert.Equal("1:59", TimeText(s).text);
		// The stored coins are the 10 held plus the 60 reward, with score 300 and 4 gems.
		Assert.Equal(70, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(300, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(4, PlayerPrefs.GetInt("totalGems"));
	}

	/// <summary>
	/// No panel appears while a challenge is on or when the car enters; two player entries make a
	/// single panel, which is removed between 2.4 and 2.6 s after the player leaves.
	/// </summary>
	[Fact]
	public void ChallengePanelOnceAndGoneAfterLeaving() {
		LevelScene s = Scenes.Level(1);
		GameObject area = Area("ChallengeArea9");
		Collider player = s.player.GetComponent<Collider>();
		Variables.isChallengeOn = true;
		area.SendMessage("OnTriggerEnter", player);
		Variables.isChallengeOn = false;
		area.SendMessage("OnTriggerEnter", s.car.GetComponent<Collider>());
		Assert.Null(GameObject.FindWithTag("QuestPickPanel"));
		area.SendMessage("OnTriggerEnter", player);
		area.SendMessage("OnTriggerEnter", player);
		Assert.Single(GameObject.FindGameObjectsWithTag("QuestPickPanel"));
		area.SendMessage("OnTriggerExit", player);
		Engine.Run(2.4f);
		Assert.NotNull(GameObject.FindWithTag("QuestPickPanel"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.FindWithTag("QuestPickPanel"));
	}

	[Fact]
	public void ChallengeTimerPauseAndEnd() {
		// With the bazooka soldier inactive, the level 2 timer starts at 60 s and shows 0:58 after
		// 1.5 s, then holds while isPaused is set.
		LevelScene s = Scenes.Level(2);
		s.bazookaSoldier.SetActive(false);
		PickPanel();
		s.eventHandler.setChallengeTimer();
		Engine.Run(1.5f);
		Assert.Equal("0:58", TimeText(s).text);
		Variables.isPaused = true;
		Engine.Run(5f);
		Assert.Equal("0:58", TimeText(s).text);
		Variables.isPaused = false;
		// At 0:01 no panel is up yet; within 2 s the failure panel appears with the LevelFailed2
		// event, and no second one follows.
		Engine.Run(57f);
		Assert.Equal("0:01", TimeText(s).text);
		Assert.Null(GameObject.FindWithTag("QuestPickPanel"));
		Engine.Run(2f);
		Assert.NotNull(GameObject.FindWithTag("QuestPickPanel"));
		Assert.Contains("GA design: GamePlay:LevelFailed2", GameAnalyticsSDK.GameAnalytics.events);
		Engine.Run(2f);
		Assert.Single(GameObject.FindGameObjectsWithTag("QuestPickPanel"));

		s.eventHandler.setChallengeTimer();
		Engine.Step();
		s.eventHandler.SimpleAttack();
		s.eventHandler.stopTimerOnFailure();
		// Stopping on failure adds a second panel at once; within 3.1 s the timer shows 0:59 and
		// isAttack is cleared.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("QuestPickPanel").Length);
		Engine.Run(3.1f);
		Assert.Equal("0:59", TimeText(s).text);
		Assert.False(Variables.isAttack);
	}
}
