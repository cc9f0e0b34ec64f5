/*
 * Collects the tag strings the game compares against as compile-time constants, so calls such as
 * GameObject.FindWithTag(Tags.manager) share one spelling. Each value has to match a tag defined
 * in the Unity project exactly, because tag lookups and CompareTag compare strings
 * case-sensitively and fail on undefined tags. Being const, the values are copied into calling
 * code when it compiles.
 */
using UnityEngine;

public class Tags{


	/// <summary>
	/// Field names and their string values often differ, as with pointsOfInterest holding "POI", so
	/// code searching the scene must use the value, not the field name.
	/// </summary>
	public const string joystick = "Joystick";
	public const string referrer = "Referrer";
	public const string dogDialoguePanel = "DogDialoguePanel";
	public const string pointsOfInterest = "POI";
	public const string mainCamera = "MainCamera";
	public const string cameraPositions = "CameraPositions";
	public const string player = "Player";
	public const string defaultPosition = "DefaultPosition";
	public const string playerDetectionSphere = "PlayerDetectionSphere";
	public const string enableDisable = "EnableDisable";
	public const string grabPoint = "GrabPoint";
	public const string lbl_HintCount = "lbl_HintCount";
	public const string BuyMoreHint = "BuyMoreHint";
	public const string enemy = "Enemy";
	public const string human = "Human";
	public const string TrafficCar = "TrafficCar";

	/// <summary>
	/// Several values here are plural, such as "TrafficLights" and "TrashCans", while their field
	/// names are singular.
	/// </summary>
	public const string tree = "Tree";
	public const string bench = "Bench";
	public const string trafficLight = "TrafficLights";
	public const string light = "Lights";
	public const string trashCan = "TrashCans";
	public const string mailBox = "MailBox";
	public const string phoneBooth = "PhoneBooth";
	public const string hydrant = "Hydrant";

	/// <summary>
	/// Building here and building further down both hold "Building", so either constant finds the
	/// same objects.
	/// </summary>
	public const string Ground = "Ground";
	public const string Building = "Building";
	public const string Obstacle = "Obstacle";
	/// <summary>
	/// The field signs holds the singular "Sign".
	/// </summary>
	public const string signs = "Sign";

	public const string streetPhone = "StreetPhone";
	public const string roadObstacle = "RoadObstacle";

	public const string busStop = "BusStop";

	public const string hud = "Hud";

	public const string triggerSensitive = "TriggerSensitive";
	public const string challengeStartCounter = "ChallengeStartCounter";
	public const string questPickPanel = "QuestPickPanel";
	public const string lbl_QuestDescription = "lbl_QuestDescription";

	/// <summary>
	/// Level menu and result screen tags follow.
	/// </summary>
	public const string PlayerSelectionMenu = "PlayerSelectionMenu";
	/// <summary>
	/// The value spells "LevelThankyou" with a lowercase y, unlike the field name, and must match
	/// the project tag as written.
	/// </summary>
	public const string LevelThankYou = "LevelThankyou";
	public const string LevelFail = "LevelFail";
	public const string LevelComplete = "LevelComplete";
	public const string levelSelectionMenu = "LevelSelectionMenu";
	public const string lockedLevelSkip = "LockedLevelSkip";
	public const string LockedLevelScriptCoinVideo = "LockedLevelScriptCoinVideo";

	public const string AlignedArrow = "AlignedArrow";
	public const string NoMoreAds = "NoMoreAds";
	public const string waypoint = "Waypoint";
	public const string building = "Building";

	public const string spawnPositions = "SpawnPositions";

	public const string storeCoin = "StoreCoin";

	public const string bush = "Bush";
	public const string Road = "Road";
	public const string SideWalk = "SideWalk";

	public const string tutorialArea = "TutorialArea";
	public const string challengeAreas = "ChallengeAreas";

	/// <summary>
	/// ScoreManager.AddScore uses this tag to reach the ScoreEventManager.
	/// </summary>
	public const string manager = "Manager";

	public const string TweetField = "TweetField";
	public const string TweetPopUp = "TweetPopup";

	/// <summary>
	/// The lbl_ prefix is kept inside the string values as well as the field names.
	/// </summary>
	public const string lbl_CoinsPriceSS = "lbl_CoinsPriceSS";
	public const string lbl_GemsPriceSS = "lbl_GemsPriceSS";

	public const string lbl_CoinsSelectionMenu = "lbl_CoinsSelectionMenu";
	public const string lbl_GemsSelectionMenu = "lbl_GemsSelectionMenu";
}
