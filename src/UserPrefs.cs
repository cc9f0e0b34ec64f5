using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The player's saved options and progress. Save writes them through PlayerPrefs; Load reads them
/// back and keeps the defaults below where nothing was saved.
/// </summary>
public class UserPrefs {

	public static bool isSound = true;
	public static bool isMusic = true;
	public static bool isRatesUS = false;
	public static int currentLevel = 0;
	public static int playerID = 0;
	public static int totalCoins = 0;
	public static int totalScore = 0;
	public static int totalGems = 0;
	// Camera angle preset 1..8 (see SmoothFollow.SetCameraAngle).
	public static int currentCameraControl = 1;
	// Only the first player is unlocked at first.
	public static bool[] playerUnlockArray = {true, false, false};
	// One cat a player, with its outfit.
	public static List<Cat> catData = NewCats();

	private const string catDataKey = "catData";

	static List<Cat> NewCats() {
		List<Cat> cats = new List<Cat>();
		for (int i = 0; i < playerUnlockArray.Length; i++) {
			Cat cat = new Cat();
			cat.catNo = i;
			cat.catUnlocked = (i == 0);
			cats.Add(cat);
		}
		return cats;
	}

	public static void Save() {
		PlayerPrefs.SetInt("isSound", isSound ? 1 : 0);
		PlayerPrefs.SetInt("isMusic", isMusic ? 1 : 0);
		PlayerPrefs.SetInt("isRatesUS", isRatesUS ? 1 : 0);
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		PlayerPrefs.SetInt("playerID", playerID);
		PlayerPrefs.SetInt("totalCoins", totalCoins);
		PlayerPrefs.SetInt("totalScore", totalScore);
		PlayerPrefs.SetInt("totalGems", totalGems);
		PlayerPrefs.SetInt("currentCameraControl", currentCameraControl);
		for (int i = 0; i < playerUnlockArray.Length; i++) {
			PlayerPrefs.SetInt("playerUnlock" + i, playerUnlockArray[i] ? 1 : 0);
		}

		// The cats go in as the XML of a CatSerializer.
		XmlSerializer serializer = new XmlSerializer(typeof(CatSerializer));
		using (StringWriter writer = new StringWriter()) {
			serializer.Serialize(writer, new CatSerializer(catData));
			PlayerPrefs.SetString(catDataKey, writer.ToString());
		}
		PlayerPrefs.Save();
	}

	public static void Load() {
		isSound = LoadBool("isSound", isSound);
		isMusic = LoadBool("isMusic", isMusic);
		isRatesUS = LoadBool("isRatesUS", isRatesUS);
		currentLevel = PlayerPrefs.GetInt("currentLevel", currentLevel);
		playerID = PlayerPrefs.GetInt("playerID", playerID);
		totalCoins = PlayerPrefs.GetInt("totalCoins", totalCoins);
		totalScore = PlayerPrefs.GetInt("totalScore", totalScore);
		totalGems = PlayerPrefs.GetInt("totalGems", totalGems);
		currentCameraControl = PlayerPrefs.GetInt("currentCameraControl", currentCameraControl);
		for (int i = 0; i < playerUnlockArray.Length; i++) {
			playerUnlockArray[i] = LoadBool("playerUnlock" + i, playerUnlockArray[i]);
		}

		string xml = PlayerPrefs.GetString(catDataKey, string.Empty);
		if (!string.IsNullOrEmpty(xml)) {
			XmlSerializer serializer = new XmlSerializer(typeof(CatSerializer));
			using (StringReader reader = new StringReader(xml)) {
				CatSerializer saved = (CatSerializer) serializer.Deserialize(reader);
				if (saved.catData != null && saved.catData.Count > 0) {
					catData = saved.catData;
				}
			}
		}
	}

	static bool LoadBool(string key, bool defaultValue) {
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}
}
