/*
 * Plays whole levels built by Scenes.Level and checks the gameplay rules. Input goes through the
 * HUD event handler, the detector's AttackTarget message and the player controller. The rules
 * cover scoring, grabbing and throwing, damage by player ID, level completion and failure, and the
 * rate-us prompt. Each level is stepped once before input, and timing rules are pinned by running
 * the clock to just before and just after each edge. Shared Variables and UserPrefs values are set
 * around the build to pick the case under test.
 */
using UnityEngine;
using Xunit;
using State = GameManager.GameState;

public class LevelTests : GameTest {

	/// <summary>
	/// Takes one step after building, so the level's start-up has run before the test acts.
	/// </summary>
	static LevelScene Play(int level) {
		LevelScene s = Scenes.Level(level);
		Engine.Step();
		return s;
	}

	static State Now() { return GameManager.Instance.GetCurrentGameState(); }

	static float Health(LevelScene s) { return s.eventHandler.playerHealthBar.fillAmount; }

	static string Count(LevelScene s) { return s.eventHandler.preyCountLabel.text; }

	static void Near(Vector3 a, Vector3 b) { Assert.True(Vector3.Distance(a, b) < 0.001f, a + " != " + b); }

	/// <summary>
	/// Sends the grab attack straight to the detector, without going through the HUD's GrabObject.
	/// </summary>
	static void Grab(LevelScene s) { s.detector.SendMessage("AttackTarget", Constants.AttackType.Grab); }

	// A rocket of the bazooka soldier's, launched 8 units ahead, flies into the player.
	static void RocketHit(LevelScene s) {
		// Euler(0, 180, 0) turns forward into (0, 0, -1), so the rocket heads from z 8 back toward
		// the origin; it must be gone within 0.6 s.
		GameObject rocket = (GameObject)Object.Instantiate(s.rocket, new Vector3(0f, 1f, 8f), Quaternion.Euler(0f, 180f, 0f));
		Engine.Run(0.6f);
		Assert.True(rocket == null);
	}

	// An exploding barrel set down against the player: its Start, then the contact, in one step.
	static GameObject Barrel() {
		GameObject barrel = new GameObject("Barrel");
		barrel.transform.position = new Vector3(0f, 1f, -1.5f);
		barrel.AddComponent<SphereCollider>().radius = 0.5f;
		barrel.AddComponent<ExplosionEffectController>();
		Engine.Step();
		return barrel;
	}

	// Completes the level with rateCount completions already counted; the state once the camera is done.
	static State Complete(int rateCount) {
		LevelScene s = Play(1);
		// rateCount is set before the points reach the target, so the completion that setPreyCount
		// triggers reads it. The 6 s run lets the camera finish.
		Variables.rateCount = rateCount;
		Variables.points = Constants.LevelTargetPoints[1];
		s.eventHandler.setPreyCount();
		Engine.Run(6f);
		return Now();
	}

	[Fact]
	public void LevelStart() {
		UserPrefs.isSound = false;
		UserPrefs.isMusic = false;
		// Points 99 and isAttack true are left from earlier play; the start clears isAttack, and
		// the label reads 0 after the first step.
		Variables.points = 99;
		Variables.isAttack = true;
		LevelScene s = Scenes.Level(2);
		SoundManager sound = s.soundManager.GetComponent<SoundManager>();
		Assert.True(sound.soundSource.mute);
		Assert.True(sound.musicSource.mute);
		Assert.Equal(State.GAMEPLAY, Now());
		Assert.False(Variables.isAttack);
		Assert.True(s.loadingImage.activeSelf);
		Assert.True(s.jumpButton.activeSelf && s.grabButton.activeSelf);
		Engine.Step();
		Assert.Equal("0", Count(s));
		Assert.True(sound.musicSource.isPlaying && sound.musicSource.loop);
		// Level 2 plays the looping clip state2.
		Assert.Equal("state2", sound.musicSource.clip.name);
		// The loading image goes and the Radar turns on together, between 0.44 s and 0.54 s.
		Engine.Run(0.44f);
		Assert.True(s.loadingImage.activeSelf);
		Assert.False(s.camera.GetComponent<Radar>().enabled);
		Engine.Run(0.1f);
		Assert.False(s.loadingImage.activeSelf);
		Assert.True(s.camera.GetComponent<Radar>().enabled);
		Engine.Reset();
		s = Scenes.Level(1);
		// Level 1 has the jump and grab buttons hidden as soon as it is built.
		Assert.False(s.jumpButton.activeSelf || s.grabButton.activeSelf);
	}

	[Fact]
	public void AttackButton() {
		LevelScene s = Play(1);
		GameObject male = s.humans[0];
		// One attack kills the first human, untags it and scores 10; the label shows the new score
		// only after the next step.
		s.eventHandler.OnAttackDown();
		Assert.True(s.npcDetector.KillIt);
		Assert.True(s.player.GetComponent<Animator>().GetBool("isAttack"));
		Assert.True(male.GetComponent<Animator>().GetBool("IsDeath"));
		Assert.Equal("Untagged", male.tag);
		Assert.Equal(10, Variables.points);
		Engine.Step();
		Assert.Equal("10", Count(s));
		// KillIt stays on for between 1 s and 1.06 s, and the body is gone by 3.06 s.
		Engine.Run(1f);
		Assert.True(s.npcDetector.KillIt);
		Engine.Run(0.06f);
		Assert.False(s.npcDetector.KillIt);
		Engine.Run(2f);
		Assert.True(male == null);
	}

	[Fact]
	public void Stomp() {
		LevelScene s = Play(3);
		// A second car, with no fire on it.
		GameObject bare = new GameObject("TrafficCar2");
		bare.tag = "TrafficCar";
		bare.transform.position = new Vector3(4f, 0f, 13f);
		bare.AddComponent<Rigidbody>();
		bare.AddComponent<BoxCollider>();
		// A stomp stops every human, both soldiers and the bazooka. It sets each prop's velocity.z
		// to -25 and untags it, and lights the fire. The stub never integrates velocity, so the
		// exact value is read back.
		s.detector.SendMessage("AttackTarget", Constants.AttackType.STOMP);
		foreach (GameObject human in s.humans) {
			Assert.False(human.GetComponent<Animator>().enabled);
			Assert.Equal("Untagged", human.tag);
		}
		Assert.False(s.armyMan.GetComponent<ShooterController>().enabled);
		Assert.False(s.armyMan.GetComponent<Animator>().enabled);
		Assert.False(s.bazooka.enabled);
		foreach (GameObject prop in s.props) {
			Assert.Equal(-25f, prop.GetComponent<Rigidbody>().velocity.z);
			Assert.Equal("Untagged", prop.tag);
		}
		Assert.True(s.fire.activeSelf);
		// Humans 4 x 10, soldiers 20 + 30 and 10 each as bodies, props 50, the cars 25 each.
		Assert.Equal(210, Variables.points);
		Engine.Step();
		Assert.Equal("210", Count(s));
		// Both cars are destroyed within 5 s, while the humans remain.
		Engine.Run(5f);
		Assert.True(s.car == null && bare == null);
		Assert.False(s.humans[0] == null);
	}

	[Fact]
	public void GrabAndThrow() {
		LevelScene s = Play(2);
		GameObject male = s.humans[0];
		// GrabObject starts the attack and roar with the call-out hidden. The Grab message then
		// parents the male to the grab point, at its exact position.
		s.eventHandler.GrabObject();
		Assert.True(Variables.isAttack);
		Assert.True(s.player.GetComponent<Animator>().GetBool("isRoar"));
		Assert.False(s.grabCallOut.activeSelf);
		Grab(s);
		Assert.Same(s.grabPoint.transform, male.transform.parent);
		Near(s.grabPoint.transform.position, male.transform.position);
		Assert.Same(male, s.npcDetector.GrabedObject);
		Assert.False(Variables.isAttack);
		int points = Variables.points;
		// The male is still held at 0.7 s and thrown by 0.8 s: it is unparented, its Animator is
		// off and 10 points are added. It is destroyed by 5.8 s.
		Engine.Run(0.7f);
		Assert.Same(s.grabPoint.transform, male.transform.parent);
		Engine.Run(0.1f);
		Assert.Null(male.transform.parent);
		Assert.False(male.GetComponent<Animator>().enabled);
		Assert.Equal(points + 10, Variables.points);
		Engine.Run(5f);
		Assert.True(male == null);
	}

	[Fact]
	public void OtherHudButtons() {
		LevelScene s = Play(2);
		Animator anim = s.player.GetComponent<Animator>();
		// SimpleAttack picks an AttackFactor of -1 or 0, and a stomp during the attack leaves it
		// unchanged.
		s.eventHandler.SimpleAttack();
		float factor = anim.GetFloat("AttackFactor");
		Assert.True(Variables.isAttack && anim.GetBool("isAttack"));
		Assert.True(factor == -1f || factor == 0f);
		s.eventHandler.StompAttack();
		Assert.Equal(factor, anim.GetFloat("AttackFactor"));
		// The attack ends between 2.9 s and 3.04 s, clearing both flags and switching to run. A
		// stomp after that sets the factor to 1.
		Engine.Run(2.9f);
		Assert.True(Variables.isAttack);
		Engine.Run(0.14f);
		Assert.False(Variables.isAttack || anim.GetBool("isAttack"));
		Assert.True(anim.GetBool("isRun"));
		s.eventHandler.StompAttack();
		Assert.Equal(1f, anim.GetFloat("AttackFactor"));
		// A jump sets the Rigidbody's upward velocity to 5, read right after the call.
		s.eventHandler.JumpPlayer();
		Assert.True(anim.GetBool("isJumpAndLand"));
		Assert.Equal(5f, s.player.GetComponent<Rigidbody>().velocity.y);
		// JumpAttack and NormalAttack from the event handler each keep KillIt on for less than
		// 0.12 s.
		s.eventHandler.JumpAttack();
		Assert.True(anim.GetBool("JumpAttack") && s.npcDetector.KillIt);
		Engine.Run(0.12f);
		Assert.False(s.npcDetector.KillIt);
		s.eventHandler.NormalAttack();
		Assert.True(s.npcDetector.KillIt);
		Engine.Run(0.12f);
		Assert.False(s.npcDetector.KillIt);
		// The temporary button script's NormalAttack keeps KillIt on for between 0.9 s and 1.04 s
		// instead.
		TempGamePlayButtonScipt temp = s.hud.AddComponent<TempGamePlayButtonScipt>();
		temp.NormalAttack();
		Assert.True(anim.GetBool("NormalAttack") && s.npcDetector.KillIt);
		Engine.Run(0.9f);
		Assert.True(s.npcDetector.KillIt);
		Engine.Run(0.14f);
		Assert.False(s.npcDetector.KillIt);
	}

	[Fact]
	public void LevelComplete() {
		LevelScene s = Play(1);
		// The score is ten short of the target, so the attack's 10 points for a human reach it
		// exactly.
		Variables.points = Constants.LevelTargetPoints[1] - 10;
		s.eventHandler.OnAttackDown();
		// A second count past the target before the HUD goes pays nothing more.
		s.eventHandler.setPreyCount();
		// After one step the HUD is destroyed, the joystick is hidden and control is off. The
		// reward is paid once, in both UserPrefs and PlayerPrefs.
		Engine.Step();
		Assert.True(s.hud == null);
		Assert.False(s.joystick.activeSelf);
		Assert.False(s.playerController.enabled);
		Assert.Equal(Constants.CHALLENGE_REWARD, UserPrefs.totalCoins);
		Assert.Equal(Constants.CHALLENGE_REWARD, PlayerPrefs.GetInt("totalCoins", 0));
		// After 6 s the camera has turned to 180 and the state is LEVELCOMPLETE; rateCount has
		// counted this completion.
		Engine.Run(6f);
		Assert.Equal(180f, s.camera.GetComponent<SmoothFollow>().RotationY);
		Assert.Equal(State.LEVELCOMPLETE, Now());
		Assert.Equal(1, Variables.rateCount);
	}

	[Fact]
	public void LevelFail() {
		LevelScene s = Play(1);
		// Ten hits of 0.1 empty the health bar and start the camera rotation, with the die
		// animation set.
		for (int i = 0; i < 10; i++) {
			s.playerController.setHealth(0.1f);
		}
		Assert.Equal(0f, Health(s));
		Assert.Equal(State.CAMERAROTATION, Now());
		Assert.False(s.playerController.enabled);
		Assert.False(s.joystick.activeSelf);
		Assert.True(s.player.GetComponent<Animator>().GetBool("isDie"));
		// The camera rises first; the result comes 3 s after it is up, and stays.
		Engine.Run(33f);
		Assert.False(s.hud == null);
		Assert.True(s.camera.GetComponent<SmoothFollow>().height >= 50f);
		Assert.Equal(State.CAMERAROTATION, Now());
		Engine.Run(4f);
		Assert.True(s.hud == null);
		Assert.Equal(State.LEVELFAIL, Now());
		Assert.False(s.camera.GetComponent<Radar>().enabled);
		Engine.Run(5f);
		Assert.Equal(State.LEVELFAIL, Now());
	}

	[Fact]
	public void PlayerDamage() {
		LevelScene s = Play(1);
		RocketHit(s);
		Assert.Equal(0.9f, Health(s), 4);
		Assert.True(s.player.GetComponent<Animator>().GetBool("getHit"));
		GameObject barrel = Barrel();
		Assert.Equal(0.8f, Health(s), 4);
		// Moving the barrel 8.5 away and back gives it an Exit and then a fresh Enter, but no
		// second blast damage.
		barrel.transform.position = new Vector3(0f, 1f, -10f);
		Engine.Step();
		barrel.transform.position = new Vector3(0f, 1f, -1.5f);
		Engine.Step();
		Assert.Equal(0.8f, Health(s), 4);
		GameObject wolf = new GameObject("Wolf");
		wolf.AddComponent<Animator>();
		wolf.AddComponent<Rigidbody>();
		// The wolf is prepared by hand before setAttackAttributes(15, 1) and deliverAttack. The
		// hit of 15 takes 0.15 of the bar, from 0.8 to 0.65.
		NPCEnemy enemy = wolf.AddComponent<NPCEnemy>();
		enemy.initializeComponents();
		enemy.getPlayer();
		enemy.setAttackAttributes(15, 1f);
		enemy.deliverAttack(0);
		Assert.Equal(0.65f, Health(s), 4);
		// Regeneration adds 0.1, then setPlayerHealth(1, 2) sets the bar to 1/2 = 0.5.
		s.playerController.regenerateHealth(0.1f);
		Assert.Equal(0.75f, Health(s), 4);
		s.eventHandler.setPlayerHealth(1, 2);
		Assert.Equal(0.5f, Health(s), 4);
	}

	[Fact]
	public void PreyCountAgainstLevelTarget() {
		LevelScene s = Play(2);
		// Negative points are raised to 0 and shown as 0.
		Variables.points = -5;
		s.eventHandler.setPreyCount();
		Assert.Equal("0", Count(s));
		Assert.Equal(0, Variables.points);
		// Past level 1's target, one tree short of level 2's.
		Variables.points = Constants.LevelTargetPoints[2] - 5;
		s.eventHandler.setPreyCount();
		Engine.Step();
		Assert.Equal("195", Count(s));
		Assert.False(s.hud == null);
		Assert.True(s.playerController.enabled);
		Assert.Equal(0, UserPrefs.totalCoins);
		// One tree then completes the level and pays the reward.
		s.pointsManager.updateScore(PointsManager.ScoreID.Tree);
		Engine.Step();
		Assert.True(s.hud == null);
		Assert.False(s.playerController.enabled);
		Assert.Equal(Constants.CHALLENGE_REWARD, UserPrefs.totalCoins);
	}

	[Fact]
	public void GrabReachAndThrowAtLevelEnd() {
		LevelScene s = Play(2);
		GameObject male = s.humans[0];
		// The second human is moved off to x -10, so only the male can be grabbed.
		s.humans[1].transform.position = new Vector3(-10f, 0f, 0f);
		// At z 3.1 the male is out of reach: the call-out shows for between 0.96 s and 1.02 s, and
		// no attack starts.
		male.transform.position = new Vector3(0f, 1f, 3.1f);
		s.eventHandler.GrabObject();
		Assert.True(s.grabCallOut.activeSelf);
		Assert.False(Variables.isAttack);
		Engine.Run(0.96f);
		Assert.True(s.grabCallOut.activeSelf);
		Engine.Run(0.06f);
		Assert.False(s.grabCallOut.activeSelf);
		// At z 2.9 the male is in reach, but the grab is refused while isAttack is already set,
		// and no roar plays.
		Variables.isAttack = true;
		male.transform.position = new Vector3(0f, 1f, 2.9f);
		s.eventHandler.GrabObject();
		Assert.False(s.grabCallOut.activeSelf);
		Assert.False(s.player.GetComponent<Animator>().GetBool("isRoar"));
		Variables.isAttack = false;
		s.eventHandler.GrabObject();
		Assert.True(Variables.isAttack);
		Assert.False(s.grabCallOut.activeSelf);
		Grab(s);
		Assert.Same(s.grabPoint.transform, male.transform.parent);
		Assert.True(s.playerController.isBusy);
		// Reaching the target while holding drops the male at once, disables its Animator and
		// clears GrabedObject.
		Variables.points = Constants.LevelTargetPoints[2];
		s.eventHandler.setPreyCount();
		Assert.Null(male.transform.parent);
		Assert.False(male.GetComponent<Animator>().enabled);
		Assert.Null(s.npcDetector.GrabedObject);
		// The grab's own throw is no longer pending: nothing is logged.
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		Engine.Run(1.12f);
		System.Console.SetOut(console);
		Assert.Equal("", log.ToString());
		Assert.False(s.playerController.isBusy);
	}

	[Fact]
	public void GrabSoldierAndCar() {
		LevelScene s = Play(2);
		// The humans go 30 away, so the soldier at z 2 is the only grab target.
		foreach (GameObject human in s.humans) {
			human.transform.position = new Vector3(30f, 0f, 0f);
		}
		s.armyMan.transform.position = new Vector3(0f, 0f, 2f);
		Grab(s);
		// The held soldier scores once, the bazooka soldier in the sweep too.
		Assert.Equal(20 + 30, Variables.points);
		Assert.Same(s.grabPoint.transform, s.armyMan.transform.parent);
		Assert.False(s.armyMan.GetComponent<ShooterController>().enabled);
		// The soldier is thrown by 0.8 s: it is unparented and its Animator is off.
		Engine.Run(0.8f);
		Assert.Null(s.armyMan.transform.parent);
		Assert.False(s.armyMan.GetComponent<Animator>().enabled);
		s.car.transform.position = new Vector3(0f, 0f, 2f);
		// A held car is made kinematic, its TrafficAI and collider are switched off, and it sits
		// on carGrabPoint.
		Grab(s);
		int points = Variables.points;
		Assert.Same(s.carGrabPoint.transform, s.car.transform.parent);
		Near(s.carGrabPoint.transform.position, s.car.transform.position);
		Assert.True(s.car.GetComponent<Rigidbody>().isKinematic);
		Assert.False(s.car.GetComponent<TrafficAI>().active);
		Assert.False(s.car.GetComponent<BoxCollider>().enabled);
		// While the car is held, the grab button takes nothing else.
		s.humans[0].transform.position = new Vector3(0f, 0f, 2.5f);
		s.eventHandler.GrabObject();
		Assert.False(Variables.isAttack);
		// The car is thrown between 0.7 s and 0.8 s at velocity.z -40, which lights the fire and
		// adds 25 points. Its collider is back on by 1.1 s, and the car is gone 5 s later.
		Engine.Run(0.7f);
		Assert.False(s.fire.activeSelf);
		Engine.Run(0.1f);
		Assert.Null(s.car.transform.parent);
		Assert.False(s.car.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(-40f, s.car.GetComponent<Rigidbody>().velocity.z);
		Assert.True(s.fire.activeSelf);
		Assert.Equal(points + 25, Variables.points);
		Engine.Run(0.3f);
		Assert.True(s.car.GetComponent<BoxCollider>().enabled);
		Engine.Run(5f);
		Assert.True(s.car == null);
	}

	[Fact]
	public void DamageForEachPlayerId() {
		LevelScene s = Play(1);
		// Damage by playerID: id 1 loses 0.075 to a rocket and 0.05 to a blast, id 2 loses 0.05
		// and 0.01, and id 3 loses nothing. Health is refilled before each hit, so each reading
		// stands alone.
		float[] rocket = {0.1f, 0.075f, 0.05f, 0f};
		float[] blast = {0.1f, 0.05f, 0.01f, 0f};
		for (int id = 1; id < 4; id++) {
			UserPrefs.playerID = id;
			s.playerController.regenerateHealth(1f);
			RocketHit(s);
			Assert.Equal(1f - rocket[id], Health(s), 4);
			s.playerController.regenerateHealth(1f);
			// The barrel is destroyed straight after its hit, so the next round's barrel is the
			// only one.
			Object.Destroy(Barrel());
			Assert.Equal(1f - blast[id], Health(s), 4);
		}
	}

	[Fact]
	public void RateUsOnEveryThirdCompletionUntilRated() {
		// A count of 1 becomes 2 with LEVELCOMPLETE. A count of 2 shows RATEUS and resets to 0.
		// Once rated, 2 becomes 3 and no prompt appears.
		Assert.Equal(State.LEVELCOMPLETE, Complete(1));
		Assert.Equal(2, Variables.rateCount);
		Engine.Reset();
		Assert.Equal(State.RATEUS, Complete(2));
		Assert.Equal(0, Variables.rateCount);
		Engine.Reset();
		UserPrefs.isRatesUS = true;
		Assert.Equal(State.LEVELCOMPLETE, Complete(2));
		Assert.Equal(3, Variables.rateCount);
	}

	[Fact]
	public void SoundAndMusicFlagsAtLevelStart() {
		// The sound and music mute flags are applied independently when the level is built.
		UserPrefs.isSound = false;
		SoundManager sound = Scenes.Level(1).soundManager.GetComponent<SoundManager>();
		Assert.True(sound.soundSource.mute);
		Assert.False(sound.musicSource.mute);
		Engine.Reset();
		UserPrefs.isSound = true;
		UserPrefs.isMusic = false;
		sound = Scenes.Level(1).soundManager.GetComponent<SoundManager>();
		Assert.False(sound.soundSource.mute);
		Assert.True(sound.musicSource.mute);
	}

	[Fact]
	public void LevelFailOnlyFromGameplayAndItsWindow() {
		LevelScene s = Play(1);
		// In the pause menu a full hit changes neither the state nor control. Back in gameplay,
		// even a hit of 0 starts the fail camera.
		GameManager.Instance.ChangeState(State.PAUSEMENU);
		s.playerController.setHealth(1f);
		Assert.Equal(State.PAUSEMENU, Now());
		Assert.True(s.playerController.enabled);
		GameManager.Instance.ChangeState(State.GAMEPLAY);
		s.playerController.setHealth(0f);
		Assert.Equal(State.CAMERAROTATION, Now());
	}
}
