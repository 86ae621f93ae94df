// Stand-in for the Tapjoy SDK (TapjoyUnity): placements request and show; currency 0 unless a test supplies it.
using System;
using System.Collections.Generic;

namespace TapjoyUnity
{
	public class TJPlacement
	{
		public static List<string> requested = new List<string>();
		public static List<string> shownContent = new List<string>();
		public string name;
		bool ready;

		public static TJPlacement CreatePlacement(string name) { return new TJPlacement { name = name }; }
		public void RequestContent() { requested.Add(name); ready = true; }
		public bool IsContentReady() { return ready; }
		public void ShowContent() { shownContent.Add(name); ready = false; }
	}

	public static class Tapjoy
	{
		// Earned offerwall currency; a test sets it to supply a reward.
		public static int currencyBalance;

		public static Action<string, int> OnGetCurrencyBalanceResponse;

		public static void GetCurrencyBalance() { OnGetCurrencyBalanceResponse?.Invoke("GEM", currencyBalance); }

		public static void SpendCurrency(int amount) { currencyBalance -= amount; }
	}
}
