using UnityEngine;
using GameAnalyticsSDK;

/// <summary>
/// Hands the game's analytics events on to GameAnalytics.
/// </summary>
public class GAManager : SingeltonBase<GAManager> {

	public void LogDesignEvent(string eventName) {
		GameAnalytics.NewDesignEvent(eventName);
	}

	// isSource: the currency was earned (Source) rather than spent (Sink).
	public void LogResourceEvent(bool isSource, string currency, float amount, string itemType, string itemId) {
		GAResourceFlowType flow = isSource ? GAResourceFlowType.Source : GAResourceFlowType.Sink;
		GameAnalytics.NewResourceEvent(flow, currency, amount, itemType, itemId);
	}

	public void LogProgressionEvent(GAProgressionStatus status, string progression1, string progression2, string progression3, int score) {
		GameAnalytics.NewProgressionEvent(status, progression1, progression2, progression3, score);
	}
}
