// Stand-in for Prime31's Google Play billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase).
using System;

public class GooglePurchase
{
	public string productId;
}

public static class GoogleIABManager
{
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;

	internal static void Answer(string sku, bool paid)
	{
		if (paid)
			purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
		else
			purchaseFailedEvent?.Invoke("Purchase not paid", 1);
	}
}

public static class GoogleIAB
{
	// Every purchase answers unpaid; only a test sets this to make the next purchase paid.
	public static bool nextPurchasePaid;
	public static bool billingSupported;

	public static void init(string publicKey) { billingSupported = !string.IsNullOrEmpty(publicKey); }
	public static void queryInventory(string[] skus) { }

	public static void purchaseProduct(string sku)
	{
		bool paid = billingSupported && nextPurchasePaid;
		nextPurchasePaid = false;
		GoogleIABManager.Answer(sku, paid);
	}
}
