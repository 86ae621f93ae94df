/*
 * Receives offerwall gem rewards as the GetGold message, adds them to the blue gem balance, saves,
 * and plays feedback; TestMode adds an on-screen button that opens the offerwall.
 */
using UnityEngine;
using IgaworksUnityAOS;
using IgaworksUnityAOS.UserMessage;

public class Adpopcon_Script : MonoBehaviour {
	public bool TestMode;

	void Start () {
	
	}
	
	//-------------
	void GetGold(int getgem_)
	{
		GameScript_Main.instance.bluegem += getgem_;
		// The balance is saved at once so the reward persists.
		GameScript_Main.instance.SaveAllData_InDataManager();
		EffectManager.instance.AudioPlay(1);
		string str = "GET " + getgem_ + " BLUE GEM";
		EffectManager.instance.SystemMessage(str,1);
		SocialManager.instance.IGAWORKS_First("ADPOPCON");
	}
	//-------------
	void OnGUI()
	{
		if(TestMode) {
			if (GUI.Button(new Rect(0, 0, 100, 100), "AD")){
				ViewFreeShop();
			}
		}
	}
	//-------
	private void ViewFreeShop()
	{
		IgaworksUnityPluginAOS.Adpopcorn.openOfferwall();
	}
}
