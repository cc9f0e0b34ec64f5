/*
 * Drives the menu's skin picking and unlocking, the cat outfit controllers, saved preferences,
 * breakable scoring, bird and elephant behaviour, the hint arrow, the mission typewriter,
 * level-end ads and the maths helpers through the GameTest engine. Each test sets UserPrefs or
 * PlayerPrefs, builds its objects with Scenes.Menu or the helpers at the end, advances frames with
 * Engine.Step or Engine.Run, and asserts on component state. Tests that persist state call
 * UserPrefs.Save, then NewRun, then read it back through Load or a fresh menu scene. OutfitCat and
 * Items build containers using the shared Hats and Glasses names, which On later looks up.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Ads;
using GameAnalyticsSDK;
using Xunit;

public class MenuAndMoreTests : GameTest {

	/// <summary>
	/// Item names shared by the builders and the assertions; an outfit index n shows item n+1, so
	/// currHat 2 lights "Hat3" and currGlasses 0 lights "Glasses1".
	/// </summary>
	static readonly string[] Hats = {"Hat1", "Hat2", "Hat3", "Hat4", "Hat5"};
	static readonly string[] Glasses = {"Glasses1", "Glasses2", "Glasses3", "Glasses4", "Glasses5"};

	/// <summary>
	/// A null tag keeps the new object's own tag, which is how Bird, Target and DyingNPCPosition
	/// stay untagged.
	/// </summary>
	static GameObject Make(string name, string tag, Vector3 position) {
		GameObject go = new GameObject(name);
		go.tag = tag ?? go.tag;
		go.transform.position = position;
		return go;
	}

	/// <summary>
	/// Reads the main texture of the first Renderer under the texture handler, the skin the menu is
	/// currently showing.
	/// </summary>
	static Texture TextureOf(MenuScene s) {
		return s.textureHandler.GetComponentInChildren<Renderer>().material.mainTexture;
	}

	/// <summary>
	/// The play button's Button state; the tests expect it off while a locked skin is picked and on
	/// once that skin is owned.
	/// </summary>
	static bool Interactable(MenuScene s) {
		return s.btnPlay.GetComponent<Button>().interactable;
	}

	/// <summary>
	/// Saved player 1 with skin 1 unlocked is shown at start with play enabled; picking locked skin
	/// 2 swaps the texture, disables play and opens the buy panel with a 150-coin offer, the Yes
	/// button shown and Watch hidden.
	/// </summary>
	[Fact]
	public void PlayerSelection() {
		UserPrefs.playerID = 1;
		UserPrefs.playerUnlockArray[1] = true;
		UserPrefs.Save();
		NewRun();
		MenuScene s = Scenes.Menu();
		Engine.Step();
		Assert.Same(s.textureHandler.playerTextures[1], TextureOf(s));
		Assert.True(Interactable(s));
		Assert.False(s.buyPanel.activeSelf);
		s.choiceHandler.onBtnClick(2);
		Assert.Same(s.textureHandler.playerTextures[2], TextureOf(s));
		Assert.False(Interactable(s));
		Assert.True(s.buyPanel.activeSelf);
		Assert.Equal("Buy skin\nfor 150 coins?", s.playerUnlockText.text);
		Assert.True(s.btnYes.activeSelf);
		Assert.False(s.btnWatch.activeSelf);
	}

	/// <summary>
	/// Indexes 2 and 0 light Hat3 and Glasses1 at start; hiding by the same indexes turns them off,
	/// -1 (nothing worn) must be accepted without error, and resetOutfit sets all three indexes of
	/// cat 0 to -1.
	/// </summary>
	[Fact]
	public void Outfits() {
		UserPrefs.catData[0].currHat = 2;
		UserPrefs.catData[0].currGlasses = 0;
		GameObject cat = OutfitCat<NormalCatOutfitController>("NormalCat");
		Engine.Step();
		Assert.True(On(cat, "Hat3"));
		Assert.False(On(cat, "Hat1"));
		Assert.True(On(cat, "Glasses1"));
		NormalCatOutfitController outfit = cat.GetComponent<NormalCatOutfitController>();
		outfit.hideHat(2);
		outfit.hideGlasses(0);
		Assert.False(On(cat, "Hat3"));
		Assert.False(On(cat, "Glasses1"));
		// Nothing worn before: nothing to hide.
		outfit.hideHat(-1);
		outfit.hideGlasses(-1);
		outfit.resetOutfit();
		Cat c = UserPrefs.catData[0];
		Assert.Equal((-1, -1, -1), (c.currHat, c.currGlasses, c.currShoes));
	}

	/// <summary>
	/// Round trip of totals, camera mode, sound flag, unlock array and cat 1's outfit; the
	/// untouched glasses index comes back as -1, catNo as 1, and only hat 3 of cat 1 is unlocked.
	/// </summary>
	[Fact]
	public void Saving() {
		UserPrefs.totalCoins = 120;
		UserPrefs.totalScore = 900;
		UserPrefs.totalGems = 7;
		UserPrefs.currentCameraControl = 4;
		UserPrefs.isSound = false;
		UserPrefs.playerUnlockArray[2] = true;
		UserPrefs.catData[1].currHat = 3;
		UserPrefs.catData[1].currShoes = 2;
		UserPrefs.catData[1].unlockedHats[3] = true;
		UserPrefs.Save();
		NewRun();
		UserPrefs.Load();
		Assert.Equal((120, 900, 7, 4, false), (UserPrefs.totalCoins, UserPrefs.totalScore, UserPrefs.totalGems, UserPrefs.currentCameraControl, UserPrefs.isSound));
		Assert.Equal(new[] {true, false, true}, UserPrefs.playerUnlockArray);
		Cat c = UserPrefs.catData[1];
		Assert.Equal((1, 3, -1, 2), (c.catNo, c.currHat, c.currGlasses, c.currShoes));
		Assert.True(c.unlockedHats[3]);
		Assert.False(c.unlockedHats[2]);
	}

	/// <summary>
	/// "Vase" is a scoring breakable: 30 + 20 gives 50, which is stored under totalScore and shown
	/// on the points label while the score popup stays hidden.
	/// </summary>
	[Fact]
	public void Breakables() {
		GameObject popup;
		Text label = ScoreScene(out popup);
		UserPrefs.totalScore = 30;
		ScoreManager.AddScore(new GameObject("Vase"));
		Assert.Equal(50, UserPrefs.totalScore);
		Assert.Equal(50, PlayerPrefs.GetInt("totalScore", -1));
		Assert.Equal("50", label.text);
		Assert.False(popup.activeSelf);
	}

	/// <summary>
	/// After 0.5 s the walker has moved from z 7 to between 7.5 and 10, away from the player; the
	/// flier rises above y 3 by 13.5 s and is destroyed by 17.5 s, which Assert.False checks
	/// through Unity's destroyed-object comparison.
	/// </summary>
	[Fact]
	public void Birds() {
		Collider player = Make("Player", "Player", Vector3.zero).AddComponent<SphereCollider>();
		// The walker on the player's +Z side; BirdDistanceBands' birds are on the -Z side.
		BirdsController walker = Bird(7f), flier = Bird(-3f);
		Engine.Step();
		walker.SendMessage("OnTriggerEnter", player);
		flier.SendMessage("OnTriggerEnter", player);
		Engine.Run(0.5f);
		Assert.InRange(walker.transform.position.z, 7.5f, 10f);
		Engine.Run(13f);
		Assert.True(flier.transform.position.y > 3f);
		Engine.Run(4f);
		Assert.False(flier);
	}

	/// <summary>
	/// The soldier at z 3 is butted for 10 points: ButHead set, its Rigidbody kinematic and its
	/// PerformanceOptimization disabled, while the one at z 6 keeps a non-kinematic body; isAttack
	/// survives 3.1 s and is cleared by 3.3 s.
	/// </summary>
	[Fact]
	public void ElephantHeadButt() {
		UserPrefs.currentLevel = 1;
		Animator anim;
		ElephantController elephant = Elephant(out anim);
		// One in the sphere but out of reach, found first: it is passed over.
		GameObject far = Make("FarSoldier", "Enemy", new Vector3(0f, 0f, 6f));
		far.AddComponent<BoxCollider>();
		far.AddComponent<Rigidbody>();
		GameObject enemy = Make("Soldier", "Enemy", new Vector3(0f, 0f, 3f));
		enemy.AddComponent<BoxCollider>();
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<PerformanceOptimization>();
		// attackObjects is sent with isAttack already true, the state the attack handler runs in.
		Variables.isAttack = true;
		elephant.SendMessage("attackObjects");
		Assert.Equal(10, Variables.points);
		Assert.True(anim.GetBool("ButHead"));
		Assert.True(enemy.GetComponent<Rigidbody>().isKinematic);
		Assert.False(enemy.GetComponent<PerformanceOptimization>().enabled);
		Assert.False(far.GetComponent<Rigidbody>().isKinematic);
		Engine.Run(3.1f);
		Assert.True(Variables.isAttack);
		Engine.Run(0.2f);
		Assert.False(Variables.isAttack);
	}

	/// <summary>
	/// Of the two Hud-tagged goals, the arrow turns to yaw 180, toward NearGoal 4 units down -Z
	/// rather than FarGoal 10 units along +X; an empty list is passed.
	/// </summary>
	[Fact]
	public void HintArrow() {
		Make("Player", "Player", Vector3.zero);
		Make("NearGoal", "Hud", new Vector3(0f, 0f, -4f));
		Make("FarGoal", "Hud", new Vector3(10f, 0f, 0f));
		GameObject arrow = new GameObject("HintArrow");
		ArrowController controller = arrow.AddComponent<ArrowController>();
		Engine.Step();
		controller.EnableHintArrow(new List<int>());
		Engine.Step();
		Assert.Equal(180f, arrow.transform.eulerAngles.y, 1);
	}

	/// <summary>
	/// One frame types the first letter "S" and logs the level start event; after 0.5 s 8 to 12
	/// characters are shown, and StartsWith checks the goal begins with them.
	/// </summary>
	[Fact]
	public void MissionText() {
		UserPrefs.currentLevel = 1;
		string goal = "Score 150 points by destroying  \n\n Trees";
		Text text = new GameObject("MissionText").AddComponent<Text>();
		GameObject mission = new GameObject("Mission");
		Engine.SetField(mission.AddComponent<MissionTypeWriterController>(), "levelPrintText", text);
		Engine.Step();
		Assert.Equal("S", text.text);
		Assert.Contains("GA progression: Start MonsterAttack:MonsterAttack:2 0", GameAnalytics.events);
		Engine.Run(0.5f);
		Assert.InRange(text.text.Length, 8, 12);
		Assert.StartsWith(text.text, goal);
		// Steps at most 300 frames until the whole goal, double space and newlines included, has
		// been typed.
		for (int i = 0; i < 300 && text.text != goal; i++) {
			Engine.Step();
		}
		// The mission object outlives 1.9 s after typing ends and is destroyed by 2.2 s.
		Engine.Run(1.9f);
		Assert.True(mission);
		Engine.Run(0.3f);
		Assert.False(mission);
		GameObject tapped = new GameObject("Mission2");
		Engine.SetField(tapped.AddComponent<MissionTypeWriterController>(), "levelPrintText", text);
		Engine.Step();
		// A tap on a second mission destroys it within one frame, without waiting for the typing.
		tapped.SendMessage("onBtnClick");
		Engine.Step();
		Assert.False(tapped);
	}

	/// <summary>
	/// The first level end only raises AdsCounter to 1; the second shows an interstitial at once,
	/// and another follows between 4.9 and 5.1 s later.
	/// </summary>
	[Fact]
	public void LevelEndAd() {
		new GameObject("LevelEnd1").AddComponent<AdsShowMethod>();
		Engine.Step();
		Assert.Equal((1, 0), (Constants.AdsCounter, AdService.interstitialsShown));
		new GameObject("LevelEnd2").AddComponent<AdsShowMethod>();
		Engine.Step();
		Assert.Equal(1, AdService.interstitialsShown);
		Engine.Run(4.9f);
		Assert.Equal(1, AdService.interstitialsShown);
		Engine.Run(0.2f);
		Assert.Equal(2, AdService.interstitialsShown);
	}

	/// <summary>
	/// eulerAnglesBetween gives signed shortest turns: 350 to 10 is +20, 10 to 350 is -20, 30 to 90
	/// is 60; scale maps 5 in 0..10 to 50 in 0..100.
	/// </summary>
	[Fact]
	public void MathsHelpers() {
		Vector3 turn = UtilityFunctions.eulerAnglesBetween(Quaternion.Euler(10f, 350f, 30f), Quaternion.Euler(350f, 10f, 90f));
		Assert.Equal((-20f, 20f, 60f), ((float)System.Math.Round(turn.x), (float)System.Math.Round(turn.y), (float)System.Math.Round(turn.z)));
		Assert.Equal(50f, UtilityFunctions.scale(0f, 10f, 0f, 100f, 5f), 3);
		// The full turn takes the pitch too; the horizontal one only turns about y.
		Transform turret = new GameObject("Turret").transform, flat = new GameObject("Flat").transform;
		Transform target = Make("Target", null, new Vector3(10f, 10f, 0f)).transform;
		Engine.Step();
		UtilityFunctions.lookAtTarget(turret, target, 5f);
		// One call at speed 5 only turns part way, so the yaw lies strictly between 0 and 90.
		Assert.InRange(turret.eulerAngles.y, 1f, 89f);
		for (int i = 0; i < 300; i++) {
			Engine.Step();
			UtilityFunctions.lookAtTarget(turret, target, 5f);
			UtilityFunctions.lookAtTargetHorizontal(flat, target, 5f);
		}
		// Target (10, 10, 0) from the origin gives yaw 90 and pitch 315 (tilted up 45) for the
		// full turn, and the same yaw with zero pitch for the horizontal one, once 300 frames have
		// let both settle.
		Assert.Equal((90f, 315f), ((float)System.Math.Round(turret.eulerAngles.y), (float)System.Math.Round(turret.eulerAngles.x)));
		Assert.Equal((90f, 0f), ((float)System.Math.Round(flat.eulerAngles.y), (float)System.Math.Round(flat.eulerAngles.x)));
	}

	/// <summary>
	/// With 100 coins against the 150 price, Yes only switches the game state to OUTOFCOINS and
	/// changes or saves nothing; with 150 it unlocks and saves skin 2, leaves 0 coins shown and
	/// stored, re-enables play and closes the buy panel and popup.
	/// </summary>
	[Fact]
	public void CoinUnlock() {
		UserPrefs.totalCoins = 100;
		MenuScene s = Scenes.Menu();
		Engine.Step();
		s.choiceHandler.onBtnClick(1);
		s.choiceHandler.onBtnClick(2);
		// Skin 2's offer is a coin offer, so the coin sprite is shown.
		Assert.True(s.buyController.coinsSprite.enabled);
		s.popUpController.onBtnClick(s.btnYes);
		Assert.Equal(GameManager.GameState.OUTOFCOINS, GameManager.Instance.GetCurrentGameState());
		Assert.False(UserPrefs.playerUnlockArray[2]);
		Assert.Equal(100, UserPrefs.totalCoins);
		Assert.Equal("100", s.totalCoins.text);
		Assert.Equal(-1, PlayerPrefs.GetInt("playerUnlock2", -1));
		UserPrefs.totalCoins = 150;
		s.popUpController.onBtnClick(s.btnYes);
		Engine.Step();
		Assert.True(UserPrefs.playerUnlockArray[2]);
		Assert.Equal(0, UserPrefs.totalCoins);
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("totalCoins", -1), PlayerPrefs.GetInt("playerUnlock2")));
		Assert.Equal("0", s.totalCoins.text);
		Assert.True(Interactable(s));
		Assert.False(s.buyPanel.activeSelf);
		Assert.False(s.buyPopup);
	}

	/// <summary>
	/// Skin 1 is offered for a video only; Skipped and Failed results leave it locked, a Finished
	/// one unlocks and saves it, so three videos are counted, and the video prompt and popup are
	/// put away.
	/// </summary>
	[Fact]
	public void VideoUnlock() {
		MenuScene s = Scenes.Menu();
		Engine.Step();
		s.choiceHandler.onBtnClick(1);
		Assert.Equal("Unlock skin by watching video?", s.playerUnlockText.text);
		Assert.False(s.buyController.coinsSprite.enabled);
		Assert.True(s.btnWatch.activeSelf);
		Assert.False(s.btnYes.activeSelf);
		foreach (AdResult result in new[] {AdResult.Skipped, AdResult.Failed}) {
			AdService.nextResult = result;
			s.popUpController.onBtnClick(s.btnWatch);
			Assert.False(UserPrefs.playerUnlockArray[1]);
		}
		AdService.nextResult = AdResult.Finished;
		s.popUpController.onBtnClick(s.btnWatch);
		Engine.Step();
		Assert.Equal(3, AdService.videosShown);
		Assert.True(UserPrefs.playerUnlockArray[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("playerUnlock1"));
		Assert.False(s.popUpController.playerTwoSelectVideo.enabled);
		Assert.True(Interactable(s));
		Assert.False(s.buyPopup);
	}

	/// <summary>
	/// The first purchase is not paid for and leaves only skin 0 unlocked; once the store answers
	/// paid, all three skins unlock and skin 2's unlock is saved.
	/// </summary>
	[Fact]
	public void PackagePurchase() {
		MenuScene s = Scenes.Menu();
		Engine.Step();
		s.canvas.SendMessage("purchasePackage");
		Assert.Equal(new[] {true, false, false}, UserPrefs.playerUnlockArray);
		Store.InAppStore.answerPaid = true;
		s.canvas.SendMessage("purchasePackage");
		Assert.Equal(new[] {true, true, true}, UserPrefs.playerUnlockArray);
		Assert.Equal(1, PlayerPrefs.GetInt("playerUnlock2"));
	}

	/// <summary>
	/// A saved player 2 that is still locked while skin 1 is unlocked comes back as player 1, with
	/// its texture shown.
	/// </summary>
	[Fact]
	public void LockedSavedPlayer() {
		UserPrefs.playerID = 2;
		UserPrefs.playerUnlockArray[1] = true;
		UserPrefs.Save();
		NewRun();
		MenuScene s = Scenes.Menu();
		Engine.Step();
		Assert.Equal(1, UserPrefs.playerID);
		Assert.Same(s.textureHandler.playerTextures[1], TextureOf(s));
		// Nothing unlocked: the saved player stays.
		UserPrefs.playerID = 2;
		UserPrefs.playerUnlockArray = new[] {false, false, false};
		UserPrefs.Save();
		NewRun();
		s = Scenes.Menu();
		Engine.Step();
		Assert.Equal(2, UserPrefs.playerID);
		Assert.Same(s.textureHandler.playerTextures[2], TextureOf(s));
	}

	/// <summary>
	/// Hat index 5 is past the five hats, so no hat shows; with isShoesOn false the shoes stay off
	/// until showShoes lights index 3, Moza, on all four legs.
	/// </summary>
	[Fact]
	public void OutfitIndexRules() {
		Variables.isShoesOn = false;
		Cat c = UserPrefs.catData[0];
		c.currHat = 5;
		c.currGlasses = 2;
		c.currShoes = 3;
		GameObject cat = OutfitCat<FlufflyCatOutfitController>("FluffyCat");
		Engine.Step();
		Assert.DoesNotContain(Hats, h => On(cat, h));
		// Glasses other than the first show through their child meshes.
		Assert.True(On(cat, "Glasses3Mesh"));
		Assert.False(On(cat, "Glasses3"));
		// Shoe names are Canvas, Clone, Leather, Moza, Santa per leg, so index 3 is Moza and Santa
		// must stay off.
		Assert.False(On(cat, "MozaRL"));
		FlufflyCatOutfitController outfit = cat.GetComponent<FlufflyCatOutfitController>();
		outfit.showShoes();
		string[] moza = {"MozaRL", "MozaRR", "MozaFL", "MozaFR"};
		Assert.All(moza, m => Assert.True(On(cat, m)));
		Assert.False(On(cat, "SantaRL"));
		// hideOutfitNormal hides the glasses mesh; the following hides remove the shoes and
		// glasses shown so far.
		outfit.hideOutfitNormal();
		Assert.False(On(cat, "Glasses3Mesh"));
		outfit.showGlasses(0);
		outfit.hideShoes();
		outfit.hideGlasses(2);
		Assert.DoesNotContain(moza, m => On(cat, m));
		Assert.False(On(cat, "Glasses3Mesh"));
		// After resetOutfit nothing is shown.
		outfit.resetOutfit();
		outfit.showShoes();
		outfit.showGlasses(0);
		Assert.False(On(cat, "MozaRL"));
		Assert.False(On(cat, "Glasses1"));
	}

	/// <summary>
	/// Hat index 1 (Hat2) is locked and stays hidden while unlocked Glasses1 shows; the hair has no
	/// texture until hideOutfit(1) hides both, resets cat 1's shoes to -1 and applies hair texture
	/// 1.
	/// </summary>
	[Fact]
	public void CuteCatOutfit() {
		UserPrefs.catData[0].currHat = 1;
		UserPrefs.catData[0].currGlasses = 0;
		UserPrefs.catData[0].unlockedGlasses[0] = true;
		GameObject cat = new GameObject("MainMenuMermaid");
		CuteCatOutfitController outfit = cat.AddComponent<CuteCatOutfitController>();
		outfit.hatContainer = Items(cat, "Hats", Hats);
		outfit.glassesContainer = Items(cat, "Glasses", Glasses);
		outfit.hairContainer = Items(cat, "Hair", new[] {"HairMesh"});
		HairTextureHandler hair = outfit.hairContainer.gameObject.AddComponent<HairTextureHandler>();
		hair.hairTextures = new Texture[] {new Texture2D("Hair0"), new Texture2D("Hair1")};
		Engine.Step();
		// The menu's cat shows only unlocked items.
		Assert.False(On(cat, "Hat2"));
		Assert.True(On(cat, "Glasses1"));
		Assert.Null(hair.GetComponentInChildren<Renderer>().material.mainTexture);
		// The test expects showHat(0) to make Hat2 visible even though it is locked.
		outfit.showHat(0);
		Assert.True(On(cat, "Hat2"));
		UserPrefs.catData[1].currShoes = 2;
		outfit.hideOutfit(1);
		Assert.False(On(cat, "Hat2"));
		Assert.False(On(cat, "Glasses1"));
		Assert.Equal(-1, UserPrefs.catData[1].currShoes);
		Assert.Same(hair.hairTextures[1], hair.GetComponentInChildren<Renderer>().material.mainTexture);
	}

	[Fact]
	public void LoadDefaults() {
		// Only two keys saved: they come back, the others keep their defaults.
		PlayerPrefs.SetInt("totalCoins", 40);
		PlayerPrefs.SetInt("isSound", 0);
		UserPrefs.Load();
		// Missing keys come back as playerID 0, camera mode 1 and music on, and only skin 0
		// unlocked.
		Assert.Equal((40, 0, 1, false, true), (UserPrefs.totalCoins, UserPrefs.playerID, UserPrefs.currentCameraControl, UserPrefs.isSound, UserPrefs.isMusic));
		Assert.Equal(new[] {true, false, false}, UserPrefs.playerUnlockArray);
		// Saved without cats: the default cats stay.
		UserPrefs.catData = new List<Cat>();
		UserPrefs.Save();
		NewRun();
		UserPrefs.Load();
		// Three default cats come back, the first unlocked and the third with no hat.
		Assert.Equal(3, UserPrefs.catData.Count);
		Assert.True(UserPrefs.catData[0].catUnlocked);
		Assert.Equal(-1, UserPrefs.catData[2].currHat);
	}

	/// <summary>
	/// Lower-case "vase" does not score: the total stays 30, nothing is stored, the label keeps "0"
	/// and the score popup is shown.
	/// </summary>
	[Fact]
	public void UnlistedBreakable() {
		GameObject popup;
		Text label = ScoreScene(out popup);
		UserPrefs.totalScore = 30;
		ScoreManager.AddScore(new GameObject("vase"));
		Assert.Equal(30, UserPrefs.totalScore);
		Assert.Equal(-1, PlayerPrefs.GetInt("totalScore", -1));
		Assert.Equal("0", label.text);
		Assert.True(popup.activeSelf);
	}

	/// <summary>
	/// At distance 12 a bird idles in place, at 7 it walks out to between 7.5 and 10, and at 3 it
	/// flies with a kinematic Rigidbody.
	/// </summary>
	[Fact]
	public void BirdDistanceBands() {
		Collider player = Make("Player", "Player", Vector3.zero).AddComponent<SphereCollider>();
		BirdsController far = Bird(-12f), walker = Bird(-7f), flier = Bird(-3f);
		Engine.Step();
		foreach (BirdsController b in new[] {far, walker, flier}) {
			b.SendMessage("OnTriggerEnter", player);
		}
		Engine.Run(0.5f);
		Assert.True(far.GetComponent<Animator>().GetBool("IsIdle"));
		Assert.Equal(new Vector3(0f, 0f, -12f), far.transform.position);
		Assert.True(walker.GetComponent<Animator>().GetBool("IsWalk"));
		Assert.InRange(walker.transform.position.magnitude, 7.5f, 10f);
		Assert.True(flier.GetComponent<Animator>().GetBool("IsFly"));
		Assert.True(flier.GetComponent<Rigidbody>().isKinematic);
		// A walker that leaves the trigger idles; a flier keeps flying past 5.
		walker.SendMessage("OnTriggerExit", player);
		flier.SendMessage("OnTriggerExit", player);
		Vector3 stop = walker.transform.position;
		Engine.Run(1.5f);
		Assert.True(walker.GetComponent<Animator>().GetBool("IsIdle"));
		Assert.Equal(stop, walker.transform.position);
		Assert.True(flier.transform.position.magnitude > 5f);
		Assert.True(flier.GetComponent<Animator>().GetBool("IsFly"));
		// SetDeath plays the death animation and makes the body non-kinematic, and the bird then
		// stays where it was for 0.5 s.
		flier.SetDeath();
		Assert.True(flier.GetComponent<Animator>().GetBool("IsDeath"));
		Assert.False(flier.GetComponent<Rigidbody>().isKinematic);
		stop = flier.transform.position;
		Engine.Run(0.5f);
		Assert.Equal(stop, flier.transform.position);
	}

	/// <summary>
	/// A tree at z 2.5 is butted for 5 points and launched with velocity (0, 0, -30), and both
	/// attack prompts end disabled.
	/// </summary>
	[Fact]
	public void ElephantTree() {
		Animator anim;
		ElephantController elephant = Elephant(out anim);
		Image prompt = new GameObject("AttackNowImage").AddComponent<Image>();
		Text promptText = new GameObject("AttackNowText").AddComponent<Text>();
		GameObject tree = Make("Tree1", "Tree", new Vector3(0f, 0f, 2.5f));
		tree.AddComponent<BoxCollider>();
		tree.AddComponent<Rigidbody>();
		elephant.SendMessage("attackObjects");
		Assert.Equal(5, Variables.points);
		Assert.True(anim.GetBool("ButHead"));
		Assert.Equal(new Vector3(0f, 0f, -30f), tree.GetComponent<Rigidbody>().velocity);
		Assert.False(prompt.enabled);
		Assert.False(promptText.enabled);
	}

	// ---- scene parts ----

	static Text ScoreScene(out GameObject popup) {
		// A Manager-tagged ScoreEventManager owns the popup, and the label tagged lbl_PointsHUD
		// starts at "0" so an unchanged score can be told apart.
		popup = new GameObject("ScorePopup");
		Make("Manager", "Manager", Vector3.zero).AddComponent<ScoreEventManager>().scorePopup = popup;
		Text label = Make("PointsLabel", "lbl_PointsHUD", Vector3.zero).AddComponent<Text>();
		label.text = "0";
		return label;
	}

	/// <summary>
	/// A bird on the z axis with the Animator and Rigidbody its controller drives; the distance
	/// bands above are measured from the player at the origin.
	/// </summary>
	static BirdsController Bird(float z) {
		GameObject bird = Make("Bird", null, new Vector3(0f, 0f, z));
		bird.AddComponent<Animator>();
		bird.AddComponent<Rigidbody>();
		return bird.AddComponent<BirdsController>();
	}

	// The head-butt script on a child of the elephant, as the scene joins them.
	static ElephantController Elephant(out Animator anim) {
		// The Manager-tagged PointsManager collects the points and DyingNPCPosition sits at z -30.
		Make("Manager", "Manager", Vector3.zero).AddComponent<PointsManager>();
		Make("DyingNPCPosition", null, new Vector3(0f, 0f, -30f));
		GameObject body = new GameObject("Elephant");
		anim = body.AddComponent<Animator>();
		GameObject head = new GameObject("HeadButt");
		head.transform.parent = body.transform;
		return head.AddComponent<ElephantController>();
	}

	// A cat whose outfit containers sit at the controller's bone paths.
	static GameObject OutfitCat<T>(string name) where T : OutfitManager {
		// The containers are built before T is added, so they already exist when the controller
		// first sets up.
		GameObject cat = new GameObject(name);
		// Every non-public static field of T must hold a slash path; its last segment names the
		// container, Hats and Glasses get the shared names, and any other segment is a shoe slot,
		// e.g. "ShoesRL" drops "Shoes" to give CanvasRL through SantaRL.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.NonPublic | BindingFlags.Static)) {
			string path = (string)f.GetValue(null), last = path.Substring(path.LastIndexOf('/') + 1);
			string s = last.Replace("Shoes", "");
			Items(cat, path, last == "Hats" ? Hats : last == "Glasses" ? Glasses : new[] {"Canvas" + s, "Clone" + s, "Leather" + s, "Moza" + s, "Santa" + s});
		}
		cat.AddComponent<T>();
		return cat;
	}

	// The items, hidden, each with a hidden mesh child named after it.
	static Transform Items(GameObject cat, string path, string[] names) {
		Transform container = cat.transform;
		// Walks the path one segment at a time, reusing a child that is already there so shared
		// bones are not duplicated.
		foreach (string n in path.Split('/')) {
			Transform next = container.Find(n) ?? new GameObject(n).transform;
			next.parent = container;
			container = next;
		}
		// Item and mesh child both start with a disabled MeshRenderer, so On reports hidden until
		// a controller turns them on.
		foreach (string n in names) {
			GameObject item = new GameObject(n), mesh = new GameObject(n + "Mesh");
			item.transform.parent = container;
			mesh.transform.parent = item.transform;
			item.AddComponent<MeshRenderer>().enabled = false;
			mesh.AddComponent<MeshRenderer>().enabled = false;
		}
		return container;
	}

	/// <summary>
	/// The item must exist under the cat, or First throws.
	/// </summary>
	static bool On(GameObject cat, string item) {
		return cat.GetComponentsInChildren<MeshRenderer>().First(r => r.gameObject.name == item).enabled;
	}
}
