using UnityEngine;

/// <summary>
/// Builds one shop row for the entry at index NUMTHIS, refreshed by Start and on each later
/// OnEnable. CheckData reads the level, owned flag and selected index from the saved data, and
/// prices, texts and per-level stats from DataBaseScript. It then shows Buy or Lock for entries not
/// owned, and Select or Selected plus Upgrade or Max Level for owned ones. Both prices are paid
/// from a per-entry material count, not from a currency, and each price label is coloured green or
/// red against that count.
/// </summary>
public class Btn_Mship : MonoBehaviour 
{

	public int NUMTHIS;
	public UISprite Sprite_Item;
	public UISprite Sprite_Item_need_mat;
	public UISprite Sprite_Item_need_mat2;
	public UILabel Label_Lv;
	public UILabel Label_Name;

	public UILabel Label_Dam;
	public UILabel Label_AtSpeed;

	public UILabel Label_Tp;
	public UILabel Label_Lp;

	public UILabel Label_BuyPrice;
	public UILabel Label_UpgradePrice;

	public GameObject BTN_BUY;
	public GameObject BTN_UPGRADE;
	public GameObject BTN_LOCK;
	public GameObject BTN_SELECTED;
	public GameObject BTN_SELECT;
	public GameObject BTN_MAXLV;
	public UILabel Label_LockText;

	public UISprite Sprite_Alpha_upgrade;
	public UISprite Sprite_Alpha_buy;
	
	private bool Start_Bool;

	int buyprice;
	int upgradeprice;
	int lv_;
	bool unlocked_;
	/// <summary>
	/// This is the count at material_etc[NUMTHIS], the same index as the row. Both prices below are
	/// compared with it.
	/// </summary>
	int now_mat_numb_ = 0;
	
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
	
	void CheckData ()
	{

		SendUnderBtnNum ();


		lv_ = Singleton<DataManager>.Instance.gameData.shiplv[NUMTHIS];

		buyprice = DataBaseScript.instance.GetMshipPrice (NUMTHIS)[0];
		upgradeprice = DataBaseScript.instance.GetMshipPrice (NUMTHIS)[1];

		unlocked_ = DataBaseScript.instance.CheckMshipActive (NUMTHIS);
		now_mat_numb_ = Singleton<DataManager>.Instance.gameData.material_etc [NUMTHIS];

		Label_Lv.text = "LV." + lv_;

		// Index 2 shows "No.2 " followed by the name from the string data.
		Label_Name.text ="No." + NUMTHIS + " " + DataBaseScript.instance.GetMshipStringData(NUMTHIS)[0];
		Label_LockText.text = string.Empty + DataBaseScript.instance.GetMshipStringData(NUMTHIS)[1];

		Label_Dam.text = "+" + DataBaseScript.instance.GetMshipData_With_Lv(NUMTHIS, lv_)[0] + "%";
		// The int cast drops any fractional part of this value, unlike the damage line above.
		Label_AtSpeed.text = "+" + (int)DataBaseScript.instance.GetMshipData_With_Lv(NUMTHIS, lv_)[1] + "%";

		// With a price of 12 and 5 held, this shows "12 (5)".
		Label_BuyPrice.text = string.Empty + buyprice + " (" + now_mat_numb_ + ")";
		Label_UpgradePrice.text = string.Empty + upgradeprice + " (" + now_mat_numb_ + ")";


		Label_Tp.text = string.Empty + DataTableManager.Instance.refMship[NUMTHIS].ITEM_TP;
		Label_Lp.text = string.Empty  + DataTableManager.Instance.refMship[NUMTHIS].ITEM_LP;

		Label_Dam.color = Color.white;
		Label_AtSpeed.color = Color.gray;

		// All three sprites use the same per-index name, for example "ms_3".
		Sprite_Item.spriteName = "ms_" + NUMTHIS;
		Sprite_Item_need_mat.spriteName = "ms_" + NUMTHIS;
		Sprite_Item_need_mat2.spriteName = "ms_" + NUMTHIS;

		if (Singleton<DataManager>.Instance.gameData.shiphave [NUMTHIS]) 
		{
			BTN_BUY.SetActive (false);
			
			BTN_LOCK.SetActive (false);

			// Only the entry whose index equals NowMShip shows Selected; other owned entries show
			// Select.
			if (NUMTHIS == Singleton<DataManager>.Instance.gameData.NowMShip) 
			{
				BTN_SELECT.SetActive (false);

				BTN_SELECTED.SetActive (true);
			} 
			else 
			{
				BTN_SELECT.SetActive (true);
				
				BTN_SELECTED.SetActive (false);
			}

			// Below the cap, the damage label previews the next level and Upgrade is offered; at
			// the cap, the label turns green and the Max Level marker replaces Upgrade.
			if (lv_ < DataBaseScript.instance.Get_Mship_MaxLv ()) 
			{
				Label_Dam.text = "+" + DataBaseScript.instance.GetMshipData_With_Lv (NUMTHIS, lv_ )[0] + "% -> [99ff00]+" + DataBaseScript.instance.GetMshipData_With_Lv (NUMTHIS, lv_ + 1)[0] + "%";
				BTN_UPGRADE.SetActive (true);
				BTN_MAXLV.SetActive (false);
			} 
			else 
			{
				Label_Dam.color = Color.green;
				BTN_UPGRADE.SetActive (false);
				BTN_MAXLV.SetActive (true);
			}
			
		} 
		else 
		{
			// Entries that are not owned show no level text.
			Label_Lv.text = string.Empty;
			Label_Dam.color = Color.gray;

			BTN_SELECT.SetActive (false);
			BTN_SELECTED.SetActive (false);
			BTN_UPGRADE.SetActive (false);
			
			
			if (unlocked_) 
			{
				BTN_BUY.SetActive (true);
				BTN_LOCK.SetActive (false);
			}
			else 
			{
				BTN_BUY.SetActive (false);
				BTN_LOCK.SetActive (true);
			}
			
			
		}
		// With 5 held and an upgrade price of 8, the upgrade art fades to 0.3 alpha and the price
		// turns red.
		if (now_mat_numb_ >= upgradeprice) 
		{
			Sprite_Alpha_upgrade.alpha = 1;
			Label_UpgradePrice.color = Color.green;
		} 
		else 
		{
			Sprite_Alpha_upgrade.alpha = 0.3f;
			Label_UpgradePrice.color = Color.red;
		}

		if (now_mat_numb_ >= buyprice) 
		{
			Sprite_Alpha_buy.alpha = 1;
			Label_BuyPrice.color = Color.green;
		} 
		else 
		{
			Sprite_Alpha_buy.alpha = 0.3f;
			Label_BuyPrice.color = Color.red;
		}

	}
	
	/// <summary>
	/// Only Buy, Upgrade and Select are activated and numbered here; Lock, Selected and Max Level
	/// are set solely by CheckData.
	/// </summary>
	void SendUnderBtnNum ()
	{
		BTN_BUY.SetActive (true);
		BTN_UPGRADE.SetActive (true);

		BTN_SELECT.SetActive (true);
		
		BTN_BUY.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
		BTN_UPGRADE.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
		BTN_SELECT.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
	}



}
