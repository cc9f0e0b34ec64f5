// Stand-in for the GameAnalytics service: each event is written as a line to stdout and kept in `events`; nothing is sent.
using System;
using System.Collections.Generic;

namespace GameAnalyticsSDK {
	public enum GAProgressionStatus { Undefined, Start, Complete, Fail }
	public enum GAResourceFlowType { Undefined, Source, Sink }

	public static class GameAnalytics {
		public static List<string> events = new List<string>();

		public static void NewDesignEvent(string eventName) { Log("GA design: " + eventName); }
		public static void NewResourceEvent(GAResourceFlowType flow, string currency, float amount, string itemType, string itemId) {
			Log("GA resource: " + flow + " " + currency + " " + amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + itemType + " " + itemId);
		}
		public static void NewProgressionEvent(GAProgressionStatus status, string p1, string p2, string p3, int score) {
			Log("GA progression: " + status + " " + p1 + ":" + p2 + ":" + p3 + " " + score);
		}

		static void Log(string line) { Console.WriteLine(line); events.Add(line); }
		internal static void Reset() { events.Clear(); }
	}
}
