// Stand-in for the Tapjoy SDK (TapjoyUnity): placements request and show; currency 0 until the host or a test supplies it.
using System;

namespace TapjoyUnity
{
	public class TJPlacement
	{
		bool ready;

		public static TJPlacement CreatePlacement(string name) { return new TJPlacement(); }
		public void RequestContent() { ready = true; }
		public bool IsContentReady() { return ready; }
		public void ShowContent() { ready = false; }
	}

	public static class Tapjoy
	{
		// Earned offerwall currency; the host's `tapjoy` line or a test adds to it.
		public static int currencyBalance;

		public static Action<string, int> OnGetCurrencyBalanceResponse;

		public static void GetCurrencyBalance() { OnGetCurrencyBalanceResponse?.Invoke("GEM", currencyBalance); }

		public static void SpendCurrency(int amount) { currencyBalance -= amount; }
	}
}
