using UnityEngine;
using Ads;

/// <summary>
/// Shows rewarded videos. A video watched to the end while a player unlock was asked for
/// (Variables.isPlayerUnlock) unlocks the player through the scene's BuyPopUpController.
/// </summary>
public class UnityAdsHelper {

	public static void ShowAd(string zone) {
		AdService.ShowRewardedVideo(zone, HandleShowResult);
	}

	static void HandleShowResult(AdResult result) {
		// A skipped or failed video unlocks nothing.
		if (result == AdResult.Finished && Variables.isPlayerUnlock) {
			Variables.isPlayerUnlock = false;
			BuyPopUpController buyPopUp = Object.FindObjectOfType<BuyPopUpController>();
			if (buyPopUp != null) {
				buyPopUp.unlockPlayerOnAdSuccess();
			}
		}
	}
}
