/*
 * Connects Google Play billing answers to the shop. A paid purchase is looked up by product id in
 * the sku list, and its index goes to Shop_Script.BuySuccess. Any failure sends the FakeInApp
 * message to the shop's object.
 */
using UnityEngine;

public class InApp_Manager : MonoBehaviour {
	// Same order as Shop_Script's sku list: the index is BuySuccess's item number.
	private string[] skus = new string[] {
		"com.cymelix.gss.gempack1",
		"com.cymelix.gss.gempack2",
		"com.cymelix.gss.gempack3",
		"com.cymelix.gss.gempack4",
		"com.cymelix.gss.pk1",
		"com.cymelix.gss.pk2",
		"com.cymelix.gss.pk3",
		"com.cymelix.gss.pk4",
		"com.cymelix.gss.pk5",
		"com.cymelix.gss.pk6"
	};

	void Awake()
	{
		GoogleIABManager.purchaseSucceededEvent = purchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent = purchaseFailed;
	}

	void purchaseSucceeded(GooglePurchase purchase)
	{
		// An unknown id gives -1 and grants nothing.
		int itemnum = System.Array.IndexOf(skus, purchase.productId);
		if (itemnum >= 0)
			Shop_Script.instance.BuySuccess(itemnum);
	}

	void purchaseFailed(string error, int response)
	{
		Shop_Script.instance.SendMessage("FakeInApp");
	}
}
