/*
 * Builds one upgrade row for the entry at index NUMTHIS, refreshed by Start and on each later
 * OnEnable. CheckData shows the current value, a next-level preview or a green maxed value, the
 * upgrade price, and a dimmed or full Upgrade button. The funds compared with the price come from
 * whichever currency GetPlanetType names.
 */
using UnityEngine;

public class Btn_Planet : MonoBehaviour 
{
	public int NUMTHIS;
	[HideInInspector]
	public int Type_Buy;

	public UILabel Label_Lv;
	public UILabel Label_Infor;

	public UILabel Label_UpgradePrice;
	public GameObject BTN_UPGRADE;
	public GameObject BTN_LOCK;

	int lv_;
	int upgradeprice;
	int now_have;

	private bool Start_Bool;

	public UISprite Sprite_Alpha_upgrade;
	
	void Start ()
	{
		Start_Bool = true;
		
		CheckData ();
	}
	
	void OnEnable ()
	{
		if (Start_Bool) 
		{
			CheckData ();
		}
	}



	/// <summary>
	/// These hold the text placed before and after each value.
	/// </summary>
	private string f_s;
	private string b_s;
	void CheckData ()
	{
		
		SendUnderBtnNum ();

		lv_ = Singleton<DataManager>.Instance.gameData.UpgradeLv[NUMTHIS];

		upgradeprice = DataBaseScript.instance.GetPlanetPrice (NUMTHIS);

		Label_Infor.color = Color.white;

		f_s = string.Empty + DataBaseScript.instance.GetPlanet_String_Forward_Back(NUMTHIS)[0];
		b_s = string.Empty + DataBaseScript.instance.GetPlanet_String_Forward_Back(NUMTHIS)[1];
		// With prefix "+", suffix "%" and level values 10 and 12, the preview reads "+10% ->
		// +12%", with the second part in [99ff00].
		if (lv_ < DataBaseScript.instance.GetPlanet_Max_Lv (NUMTHIS)) 
		{

			Label_Infor.text = string.Empty + f_s + DataBaseScript.instance.GetPlanetData_By_Level(NUMTHIS, lv_) + b_s + " -> [99ff00]" + f_s + DataBaseScript.instance.GetPlanetData_By_Level(NUMTHIS, lv_ + 1) + b_s; 

			BTN_UPGRADE.SetActive (true);
			BTN_LOCK.SetActive (false);
		} 
		else 
		{
			Label_Infor.color = Color.green;
			Label_Infor.text = string.Empty + f_s + DataBaseScript.instance.GetPlanetData_By_Level(NUMTHIS, lv_) + b_s; 
			
			BTN_UPGRADE.SetActive (false);
			// At the cap, Lock takes the place of the Upgrade button.
			BTN_LOCK.SetActive (true);

		}

	
		Label_Lv.text = "LV." + lv_;
		Label_UpgradePrice.text = string.Empty + upgradeprice;

		Type_Buy = DataBaseScript.instance.GetPlanetType (NUMTHIS);
		
		// Types 0 to 4 pick planet, bluegem, sliver, gold or redgem. Any other type leaves
		// now_have as it was after the previous refresh, which is 0 on the first.
		switch (Type_Buy) 
		{
			case 0:
			now_have = GameScript_Main.instance.planet;
			break;
			
			case 1:
			now_have = GameScript_Main.instance.bluegem;
			break;

			case 2:
			now_have = (int)GameScript_Main.instance.sliver;
			break;
			  
			case 3:
			now_have = (int)GameScript_Main.instance.gold;
			break;
			
			case 4:
			now_have = GameScript_Main.instance.redgem;
			break;
		}

		if (now_have >= upgradeprice) 
		{
			Sprite_Alpha_upgrade.alpha = 1;
		} 
		else 
		{
			Sprite_Alpha_upgrade.alpha = 0.3f;
		}
		

	}
	
	void SendUnderBtnNum ()
	{
		BTN_UPGRADE.SetActive (true);

		BTN_UPGRADE.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
	}

}
