/*
 * Requests and shows the Tapjoy offerwall and video placements, and turns earned Tapjoy currency
 * into blue gems. Show_Offectwall shows the stored offerwall only when its content is ready;
 * otherwise it requests new content, so a first call only requests. Get_Currency_Check asks for
 * the balance, and the answer comes back through CurrencyBalance, which Awake sets.
 */
using UnityEngine;
using TapjoyUnity;

public class Tapjoy_Cymelix_Placement : MonoBehaviour {
	public static Tapjoy_Cymelix_Placement instance;

	public string Offerwall_Name = "Offerwall";
	public string Video_Name = "Video";
	private TJPlacement offerwall;

	void Awake()
	{
		instance = this;
		Tapjoy.OnGetCurrencyBalanceResponse = CurrencyBalance;
	}

	public void Request_Offectwall()
	{
		offerwall = TJPlacement.CreatePlacement(Offerwall_Name);
		offerwall.RequestContent();
	}

	public void Show_Offectwall()
	{
		if (offerwall != null && offerwall.IsContentReady())
			offerwall.ShowContent();
		else
			Request_Offectwall();
	}

	public void Request_Video_Ads()
	{
		TJPlacement.CreatePlacement(Video_Name).RequestContent();
	}

	public void Get_Currency_Check()
	{
		Tapjoy.GetCurrencyBalance();
	}

	// Earned currency becomes blue gems and is spent on the Tapjoy side.
	void CurrencyBalance(string currencyName, int balance)
	{
		if (balance > 0) {
			Tapjoy.SpendCurrency(balance);
			GameScript_Main.instance.get_bluegem(balance);
			GameScript_Main.instance.SaveAllData_InDataManager();
			EffectManager.instance.SystemMessage_Gem_Get(balance);
		}
	}
}
