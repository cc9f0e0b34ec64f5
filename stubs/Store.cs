// Stand-in for the in-app billing service: every purchase answers at once, not paid unless a test sets answerPaid.
using System;

namespace Store {
	public static class InAppStore {
		public static bool answerPaid = false;

		public static void Purchase(string productId, Action<string, bool> onResult) {
			Console.WriteLine("Store purchase: " + productId + " paid " + answerPaid);
			if (onResult != null) onResult(productId, answerPaid);
		}

		internal static void Reset() { answerPaid = false; }
	}
}
