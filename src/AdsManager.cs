using UnityEngine;
using Ads;

/// <summary>
/// Shows the game's interstitial ads.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager> {

	public void ShowMopubAdOnLevelEnd() {
		AdService.ShowInterstitial("LevelEnd");
	}

	public void DisplayAd() {
		AdService.ShowInterstitial("Interstitial");
	}
}
