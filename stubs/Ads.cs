// Stand-in for the ad service: ads "show" at once; a rewarded video reports nextResult (Finished unless the host says otherwise).
using System;

namespace Ads {
	public enum AdResult { Finished, Skipped, Failed }

	public static class AdService {
		public static AdResult nextResult = AdResult.Finished;
		public static int interstitialsShown, videosShown;

		public static void ShowInterstitial(string placement) {
			interstitialsShown++;
			Console.WriteLine("Ad interstitial: " + placement);
		}
		public static void ShowRewardedVideo(string zone, Action<AdResult> onResult) {
			videosShown++;
			Console.WriteLine("Ad video: " + zone + " " + nextResult);
			if (onResult != null) onResult(nextResult);
		}

		internal static void Reset() { nextResult = AdResult.Finished; interstitialsShown = videosShown = 0; }
	}
}
