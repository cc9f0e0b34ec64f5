/*
 * Checks the game's effect and prop scripts inside the stubbed engine. Each test builds bare game
 * objects and adds the script under test. It then drives the script by stepping or running the
 * engine clock, by moving bodies so the physics stub raises contact messages, or by sending
 * messages straight to an object. Helpers build a SoundManager whose clips are read back by name,
 * and box bodies whose overlap follows the stub's sphere rule. Assertions read transforms,
 * renderer and animator flags, clip order and clone counts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class EffectsTests : GameTest {
	/// <summary>
	/// Builds a SoundManager with twelve numbered other clips and one breakable clip, so the clip a
	/// script picks can be told by its name. Returns the manager's soundSource, whose played list
	/// keeps every clip in order.
	/// </summary>
	static AudioSource Sound() {
		SoundManager s = new GameObject("SoundManager").AddComponent<SoundManager>();
		s.otherSounds = Enumerable.Range(0, 12).Select(i => new AudioClip("other" + i)).ToArray();
		s.breakableSounds = new[] { new AudioClip("breakable0") };
		return s.soundSource;
	}

	static string[] Played(AudioSource a) { return a.played.Select(c => c.name).ToArray(); }

	static int Count(string name) { return GameObject.FindObjectsOfType<GameObject>().Count(g => g.name == name); }

	/// <summary>
	/// A box of size 1 has a Reach of 0.5 in the physics stub, so two such bodies touch when their
	/// positions are at most 1 apart, for example 0 and 0.8 on z.
	/// </summary>
	static GameObject Body(string name, string tag, Vector3 position) {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = position;
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// Moves along x only, setting y and z to 0, then steps once so the contact pass sends Enter or
	/// Exit for the new position.
	/// </summary>
	static void Go(GameObject go, float x) {
		go.transform.position = new Vector3(x, 0f, 0f);
		Engine.Step();
	}

	/// <summary>
	/// Accepts an actual value within 1 of the expected one, for angles read back from a converted
	/// rotation.
	/// </summary>
	static void Near(float expected, float actual) { Assert.InRange(actual, expected - 1f, expected + 1f); }

	[Fact]
	public void EffectsAndProps_Sparks() {
		AudioSource sound = Sound();
		GameObject player = Body("Player", "Player", Vector3.zero);
		GameObject fence = Body("Fence", "Untagged", new Vector3(0f, 0f, 0.8f));
		fence.AddComponent<FenceController>();
		Body("Wall", "Untagged", new Vector3(10f, 0f, 0.8f)).AddComponent<GenericSolidObjectController>();
		Body("Man", "Human", new Vector3(0f, 0f, 1.6f));
		// The player at z 0 touches the fence at 0.8, and the man at 1.6 touches only the fence. A
		// single spark appears, at the fence, with clip other3, so the man's contact makes none.
		Engine.Step();
		Assert.Equal(1, Count("Sparks(Clone)"));
		Assert.True(GameObject.Find("Sparks(Clone)").transform.position == fence.transform.position);
		Assert.Equal(new[] { "other3" }, Played(sound));
		// At x 10 the player is about 10.03 from the fence, so that contact exits. The player is
		// also 0.8 from the wall, which sparks with other4.
		Go(player, 10f);
		Assert.Equal(2, Count("Sparks(Clone)"));
		Assert.Equal(new[] { "other3", "other4" }, Played(sound));
		// With sound off, returning to the fence still makes a third spark but plays nothing more.
		UserPrefs.isSound = false;
		Go(player, 0f);
		Assert.Equal(3, Count("Sparks(Clone)"));
		Assert.Equal(2, sound.played.Count);
	}

	[Fact]
	public void EffectsAndProps_SplashOnce() {
		AudioSource sound = Sound();
		UserPrefs.playerID = 3; // no player damage: that part is tested elsewhere
		GameObject player = Body("Player", "Player", Vector3.zero);
		Body("Water", "Untagged", new Vector3(0f, 0f, 0.8f)).AddComponent<WaterEffectController>();
		Body("Barrel", "Untagged", new Vector3(10f, 0f, 0.8f)).AddComponent<ExplosionEffectController>();
		// The player starts 0.8 from the water; the barrel at x 10 is out of reach.
		Engine.Step();
		// Leaving to x 5 and coming back gives the water a second Enter, yet only one splash
		// exists.
		Go(player, 5f);
		Go(player, 0f);
		Assert.Equal(1, Count("WaterExplosion(Clone)"));
		// The barrel is entered at x 10, left at x 5 and entered again, yet it explodes once. The
		// three clips are listed in the order they were played.
		Go(player, 10f);
		Go(player, 5f);
		Go(player, 10f);
		Assert.Equal(1, Count("FireExplosion(Clone)"));
		Assert.Equal(new[] { "other0", "breakable0", "other5" }, Played(sound));
		// another splash object waking resets the shared counter
		Body("Water2", "Untagged", new Vector3(0f, 0f, 30f)).AddComponent<WaterEffectController>();
		Go(player, 0f);
		Assert.Equal(2, Count("WaterExplosion(Clone)"));
	}

	[Fact]
	public void EffectsAndProps_Horn() {
		GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		AudioSource horn = cam.AddComponent<AudioSource>();
		GameObject zone = new GameObject("HornZone");
		zone.AddComponent<HornAlert>();
		// The zone has no collider, so OnTriggerEnter is fed by SendMessage. The car and the man
		// sit 100 apart, so the contact pass never pairs them.
		Collider car = Body("Car", "Car", new Vector3(50f, 0f, 0f)).GetComponent<Collider>();
		Engine.Step();
		zone.SendMessage("OnTriggerEnter", Body("Man", "Human", new Vector3(-50f, 0f, 0f)).GetComponent<Collider>());
		Assert.False(horn.isPlaying);
		// Two car entries play the horn only once.
		zone.SendMessage("OnTriggerEnter", car);
		zone.SendMessage("OnTriggerEnter", car);
		Assert.True(horn.isPlaying);
		Assert.Single(horn.played);
		// While paused, and after the level target is reached, a car entry leaves the horn silent;
		// across these calls played ends at two clips.
		HornAlert.gamePaused = true;
		zone.SendMessage("OnTriggerEnter", car);
		HornAlert.gamePaused = false;
		Assert.False(horn.isPlaying);
		Variables.points = Constants.LevelTargetPoints[UserPrefs.currentLevel];
		zone.SendMessage("OnTriggerEnter", car);
		Assert.False(horn.isPlaying);
		Assert.Equal(2, horn.played.Count);
		Variables.points = 0;
		// With sound off, a car entry plays nothing either.
		UserPrefs.isSound = false;
		zone.SendMessage("OnTriggerEnter", car);
		Assert.False(horn.isPlaying);
	}

	[Fact]
	public void EffectsAndProps_Particles() {
		GameObject sparks = new GameObject("Sparks");
		ParticleSystem ps = sparks.AddComponent<ParticleSystem>();
		sparks.AddComponent<StopParticles>();
		sparks.AddComponent<DestroyParticles>();
		GameObject fire = new GameObject("Fire"), flame = new GameObject("Flame");
		flame.transform.parent = fire.transform;
		flame.AddComponent<ParticleSystem>();
		flame.AddComponent<StopParticles>();
		flame.AddComponent<DestroyChildParticles>();
		// Nothing ends by 2.9 s. By 3.1 s the sparks system is stopped and destroyed, and the
		// flame's removal takes its parent fire with it.
		Engine.Run(2.9f);
		Assert.True(ps.isPlaying && sparks != null && fire != null);
		Engine.Run(0.2f);
		Assert.True(ps.isStopped);
		Assert.True(sparks == null && fire == null && flame == null);
	}

	[Fact]
	public void EffectsAndProps_Spins() {
		GameObject[] effects = Enumerable.Range(0, 8).Select(i => new GameObject("Star" + i)).ToArray();
		foreach (GameObject e in effects) {
			e.AddComponent<RotateEffect>();
		}
		GameObject mark = new GameObject("ExclamationMark");
		mark.AddComponent<ExclamationMarkController>();
		// After 1 s the mark has turned 20 degrees about y. Each star has turned 60 degrees about
		// z one way or the other, 300 being -60.
		Engine.Run(1f);
		Assert.Equal(20f, mark.transform.eulerAngles.y, 2);
		Assert.Equal(new[] { 60, 300 }, effects.Select(e => Mathf.RoundToInt(e.transform.eulerAngles.z)).Distinct().OrderBy(z => z));
	}

	[Fact]
	public void EffectsAndProps_Tweens() {
		GameObject mission = new GameObject("MissionPanel"), panel = new GameObject("AnimalDescriptionPanel");
		mission.transform.position = panel.transform.position = new Vector3(0f, 5f, 0f);
		mission.AddComponent<AnimationDown>();
		AnimationDown description = panel.AddComponent<AnimationDown>();
		GameObject menu = new GameObject("Menu");
		menu.transform.position = new Vector3(-3f, 0f, 0f);
		menu.AddComponent<AnimationRight>();
		GameObject cat = new GameObject("Cat");
		cat.transform.eulerAngles = new Vector3(0f, 180f, 0f);
		cat.AddComponent<CatRotateScript>();
		// One step drops both panels from y 5 to about 1. Over the next 3 s they ease back to 5,
		// while the menu slides from x -3 to 0.65 and the cat turns from 180 to about 210 degrees.
		Engine.Step();
		Assert.InRange(mission.transform.position.y, 1f, 1.1f);
		Engine.Run(3f);
		Assert.Equal(5f, mission.transform.position.y, 3);
		Assert.Equal(5f, panel.transform.position.y, 3);
		Assert.Equal(0.65f, menu.transform.position.x, 3);
		Near(210f, cat.transform.eulerAngles.y);
		// Closing moves the description panel down to y 3, and over the same run the cat turns
		// back to about 150.
		description.CloseAnimate();
		Engine.Run(3f);
		Assert.Equal(3f, panel.transform.position.y, 3);
		Near(150f, cat.transform.eulerAngles.y);
	}

	[Fact]
	public void EffectsAndProps_Waves() {
		GameObject sea = new GameObject("Sea");
		Mesh mesh = sea.AddComponent<MeshFilter>().mesh;
		mesh.vertices = new[] { Vector3.zero, new Vector3(1f, 2f, 0f) };
		sea.AddComponent<WavesGenerator>();
		// After 1 s the vertex at the origin has y = sin(1)·10, and the vertex at (1, 2, 0) has y
		// = 2 + sin(4)·10. Height is offset by a sine of amplitude 10 whose phase depends on the
		// vertex, and x is left unchanged.
		Engine.Run(1f);
		Vector3[] v = mesh.vertices;
		Assert.Equal(Mathf.Sin(1f) * 10f, v[0].y, 3);
		Assert.Equal(2f + Mathf.Sin(4f) * 10f, v[1].y, 3);
		Assert.Equal(1f, v[1].x);
	}

	[Fact]
	public void EffectsAndProps_Shadows() {
		// Each case is (supportsShadows, systemMemorySize, shadows expected). A supporting device
		// with 2048 MB turns shadows on; 512 MB, or no support even at 4096, turns them off.
		foreach ((bool support, int memory, bool on) in new[] { (true, 2048, true), (true, 512, false), (false, 4096, false) }) {
			SystemInfo.supportsShadows = support;
			SystemInfo.systemMemorySize = memory;
			new GameObject("StaticVariables").AddComponent<StaticVariables>();
			Engine.Step();
			// The object stays inactive while its arrays are filled, so the script acts on
			// SetActive(true). Every starting value is the opposite of the expected one, so each
			// assertion shows a write.
			GameObject go = new GameObject("Shadows");
			go.SetActive(false);
			ShadowsPerDevice shadows = go.AddComponent<ShadowsPerDevice>();
			MeshRenderer caster = new GameObject("Caster").AddComponent<MeshRenderer>(), ground = new GameObject("Ground").AddComponent<MeshRenderer>();
			Light sun = new GameObject("Sun").AddComponent<Light>();
			caster.shadowCastingMode = ShadowCastingMode.TwoSided;
			ground.receiveShadows = !on;
			sun.shadows = LightShadows.Soft;
			shadows.ObjectsCastingShadows = new[] { caster };
			shadows.ObjectsReciveingShadows = new[] { ground };
			shadows.Lights = new[] { sun };
			go.SetActive(true);
			Assert.Equal(on ? ShadowCastingMode.On : ShadowCastingMode.Off, caster.shadowCastingMode);
			Assert.Equal(on, ground.receiveShadows);
			Assert.Equal(on ? LightShadows.Hard : LightShadows.None, sun.shadows);
		}
	}

	[Fact]
	public void EffectsAndProps_HiddenOffScreen() {
		GameObject fox = new GameObject("Fox"), body = new GameObject("Body"), rabbit = new GameObject("Rabbit");
		Animator anim = fox.AddComponent<Animator>();
		body.transform.parent = fox.transform;
		MeshRenderer mesh = body.AddComponent<MeshRenderer>();
		SkinnedMeshRenderer skin = body.AddComponent<SkinnedMeshRenderer>(), fur = rabbit.AddComponent<SkinnedMeshRenderer>();
		body.AddComponent<PerformanceOptimization>();
		rabbit.AddComponent<PerformanceOptimization>();
		// Going invisible disables the body's MeshRenderer and the Animator on its parent fox, but
		// leaves the body's SkinnedMeshRenderer on. The rabbit, which has only a
		// SkinnedMeshRenderer, has it disabled. Becoming visible turns every one back on.
		body.SendMessage("OnBecameInvisible");
		rabbit.SendMessage("OnBecameInvisible");
		Assert.False(mesh.enabled || anim.enabled || fur.enabled);
		Assert.True(skin.enabled);
		body.SendMessage("OnBecameVisible");
		rabbit.SendMessage("OnBecameVisible");
		Assert.True(mesh.enabled && anim.enabled && fur.enabled);
	}

	[Fact]
	public void EffectsAndProps_FpsLabel() {
		GameObject bare = new GameObject("NoLabel");
		CSharpFPS off = bare.AddComponent<CSharpFPS>();
		// Without a Text on its object the script disables itself and leaves targetFrameRate at
		// -1.
		Engine.Step();
		Assert.Equal(-1, Application.targetFrameRate);
		Assert.False(off.enabled);
		GameObject.Destroy(bare);
		Text label = new GameObject("FPS").AddComponent<Text>();
		label.gameObject.AddComponent<CSharpFPS>();
		// With a label the frame rate is set to 60, and the text stays empty for the first 0.4 s.
		// By 0.6 s it reads 50.00 under the engine stub's clock.
		Engine.Run(0.4f);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal("", label.text);
		Engine.Run(0.2f);
		Assert.Equal("FPS = 50.00", label.text);
	}

	[Fact]
	public void EffectsAndProps_HideHud() {
		GameObject hud = new GameObject("Hud") { tag = "Hud" }, other = new GameObject("Hud2") { tag = "Hud" };
		GameObject player = new GameObject("Player");
		player.AddComponent<HideHud>();
		// Of the two Hud-tagged objects, only the one created first is deactivated.
		player.SendMessage("hidehud");
		Assert.False(hud.activeSelf);
		Assert.True(other.activeSelf);
	}

	/// <summary>
	/// Builds a two-body ragdoll: root and arm each have a Rigidbody, and the root also has an
	/// Animator and a RagdollSetter.
	/// </summary>
	static GameObject Ragdoll(string name) {
		GameObject go = new GameObject(name), arm = new GameObject(name + "Arm");
		arm.transform.parent = go.transform;
		go.AddComponent<Animator>();
		go.AddComponent<Rigidbody>();
		arm.AddComponent<Rigidbody>();
		go.AddComponent<RagdollSetter>();
		return go;
	}

	/// <summary>
	/// True only when every Rigidbody on the object and its children is kinematic.
	/// </summary>
	static bool Kinematic(GameObject go) { return go.GetComponentsInChildren<Rigidbody>().All(b => b.isKinematic); }

	[Fact]
	public void EffectsAndProps_Ragdoll() {
		GameObject man = Ragdoll("Man"), woman = Ragdoll("Woman");
		StairDismount dismount = man.AddComponent<StairDismount>();
		// After start every body is kinematic, and each of the man's bodies gets a
		// RagdollPartScript pointing back at his StairDismount.
		Engine.Step();
		Assert.True(Kinematic(man) && Kinematic(woman));
		Assert.All(man.GetComponentsInChildren<Rigidbody>(), b => Assert.True(b.GetComponent<RagdollPartScript>().mainScript == dismount));
		// ragdollbutton frees only the man's bodies; the woman's stay kinematic until the Space
		// key is held during a step.
		dismount.ragdollbutton();
		Assert.DoesNotContain(man.GetComponentsInChildren<Rigidbody>(), b => b.isKinematic);
		Assert.True(Kinematic(woman));
		Input.SetKey(KeyCode.Space, true);
		Engine.Step();
		Assert.DoesNotContain(woman.GetComponentsInChildren<Rigidbody>(), b => b.isKinematic);
	}

	[Fact]
	public void EffectsAndProps_StateBehaviours() {
		LevelScene s = Scenes.Level(1);
		Engine.Step();
		Animator anim = s.player.GetComponent<Animator>();
		string[] cleared = { "isRoar", "getHit", "isWalkBack", "isRun", "isDie", "isAttack", "isJumpAndLand", "onGround" };
		foreach (string p in cleared.Append("isIdle")) {
			anim.SetBool(p, true);
		}
		// Idle's enter clears every listed bool and sets isIdle, and its exit clears isIdle. A
		// default state info and layer 0 are enough.
		new Idle().OnStateEnter(anim, default, 0);
		Assert.All(cleared, p => Assert.False(anim.GetBool(p)));
		Assert.True(anim.GetBool("isIdle"));
		new Idle().OnStateExit(anim, default, 0);
		Assert.False(anim.GetBool("isIdle"));
		anim.SetBool("isRoar", true);
		anim.SetBool("isAttack", true);
		Variables.isAttack = true;
		// While the HUD is active, Attack's exit clears isRoar, isAttack and Variables.isAttack,
		// and sets isRun.
		new Attack().OnStateExit(anim, default, 0);
		Assert.False(anim.GetBool("isRoar") || anim.GetBool("isAttack") || Variables.isAttack);
		Assert.True(anim.GetBool("isRun"));
		// With the HUD inactive the same exit only clears Variables.isAttack; isAttack stays set
		// and isRun stays off.
		s.hud.SetActive(false);
		anim.SetBool("isAttack", true);
		anim.SetBool("isRun", false);
		Variables.isAttack = true;
		new Attack().OnStateExit(anim, default, 0);
		Assert.False(Variables.isAttack || anim.GetBool("isRun"));
		Assert.True(anim.GetBool("isAttack"));
	}
}
