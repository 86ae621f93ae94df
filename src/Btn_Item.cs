/*
 * Builds one shop row for the entry at index NUMTHIS, in the same refresh pattern as the other
 * rows: Start runs the first CheckData, and OnEnable re-runs it on later activations. CheckData
 * numbers and activates the child buttons, loads level, prices and per-level stats, and then
 * chooses between Buy, Lock, Upgrade and On/Off from the owned flag, the active check and the
 * level cap. Stat labels show the current-level values and, while upgrades remain, a preview of
 * the next level.
 */
using UnityEngine;

public class Btn_Item : MonoBehaviour {

	public int NUMTHIS;
	public UISprite Sprite_Item;
	public UILabel Label_Tp;
	public UILabel Label_Plus;

	public GameObject BTN_INFOR;

	public UILabel Label_Lv;
	public UILabel Label_Name;
	public UILabel Label_Dam;
	public UILabel Label_AtSpeed;

	public UILabel Label_BuyPrice;
	public UILabel Label_UpgradePrice;
	public UILabel Label_LockText;

	public GameObject BTN_BUY;
	public GameObject BTN_UPGRADE;
	public GameObject BTN_LOCK;
	public GameObject BTN_ONOFF;
	public UISprite ONOFF_SPRITE;

	public UISprite Sprite_Alpha_1;
	public UISprite Sprite_Alpha_Buy;

	int PriceThis_Upgrade = 0;
	int buyprice = 0;
	int lv_;

	private bool Start_Bool;

	private int tp_;
	private int plus_;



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

		// Kept as a field because the per-level lookups below need the same level for both the
		// current and the next-level values.
		lv_ = Singleton<DataManager>.Instance.gameData.Item_Lv[NUMTHIS];


		buyprice = DataBaseScript.instance.GetItemPrice (NUMTHIS)[0];
		PriceThis_Upgrade = DataBaseScript.instance.GetItemPrice (NUMTHIS)[1];



		Label_Lv.text = "LV." + lv_;

		Label_Name.text = string.Empty + DataBaseScript.instance.GetItemStringData(NUMTHIS)[0];
		// These are the current-level values; for owned entries below the cap, Label_Dam is
		// rewritten further down with a next-level preview.
		Label_Dam.text = string.Empty + DataBaseScript.instance.GetItemData_With_Lv(NUMTHIS, lv_)[0];
		Label_AtSpeed.text = string.Empty + DataBaseScript.instance.GetItemData_With_Lv(NUMTHIS, lv_)[1];


		plus_ = Singleton<DataManager>.Instance.gameData.Item_plus [NUMTHIS];
		if (plus_ != 0) 
		{
			Label_Plus.text = "+" + plus_;
		} 
		else
		{
			Label_Plus.text = string.Empty;
		}
		
		tp_ = DataTableManager.Instance.refItem [NUMTHIS].ITEM_TP;
		
		Label_Tp.text = "TP : " + tp_;
		// The colours are reset on every refresh because a re-enabled row keeps whatever colour
		// the previous state gave it.
		Label_Dam.color = Color.white;
		Label_AtSpeed.color = Color.gray;

		if (Singleton<DataManager>.Instance.gameData.Item_Have [NUMTHIS]) 
		{
			BTN_BUY.SetActive (false);

			BTN_LOCK.SetActive (false);

			// At level 4 below a cap of 10, Label_Dam reads the level-4 value, then " -> " and the
			// level-5 value in NGUI's [99ff00] colour markup. At the cap, the Upgrade button is
			// hidden and the value turns green.
			if (lv_ < DataBaseScript.instance.Get_Turret_Sp_MaxLv ()) 
			{
				Label_Dam.text = string.Empty + DataBaseScript.instance.GetItemData_With_Lv (NUMTHIS, lv_)[0] + " -> [99ff00]" + DataBaseScript.instance.GetItemData_With_Lv (NUMTHIS, lv_ + 1)[0];
				BTN_UPGRADE.SetActive (true);
			} 
			else 
			{
				Label_Dam.color = Color.green;
				BTN_UPGRADE.SetActive (false);
			}
			BTN_ONOFF.SetActive (true);

			if (Singleton<DataManager>.Instance.gameData.Item_onoff [NUMTHIS]) 
			{
				ONOFF_SPRITE.spriteName = "Btn_On";
			} 
			else 
			{
				ONOFF_SPRITE.spriteName = "Btn_Off";
			}

		} 
		else 
		{
			
			Label_Dam.color = Color.gray;
			BTN_UPGRADE.SetActive (false);

			if (DataBaseScript.instance.CheckItemActive(NUMTHIS)) 
			{
				BTN_BUY.SetActive (true);
				BTN_LOCK.SetActive (false);
			}
			else 
			{
				BTN_BUY.SetActive (false);
				BTN_LOCK.SetActive (true);
			}

			BTN_ONOFF.SetActive (false);
		}






		Label_BuyPrice.text = string.Empty + buyprice;
		Label_UpgradePrice.text = string.Empty + PriceThis_Upgrade;

		Label_LockText.text = string.Empty + DataBaseScript.instance.GetItemStringData(NUMTHIS)[1];


		// Upgrade is compared against sliver and purchase against planet; unaffordable art here
		// fades to 0.5 alpha rather than 0.3.
		if (GameScript_Main.instance.sliver >= PriceThis_Upgrade) 
		{
			Sprite_Alpha_1.alpha = 1;
		} 
		else 
		{
			Sprite_Alpha_1.alpha = 0.5f;
		}

		if (GameScript_Main.instance.planet >= buyprice) 
		{
			Sprite_Alpha_Buy.alpha = 1;
		} 
		else 
		{
			Sprite_Alpha_Buy.alpha = 0.5f;
		}

	}


	void SendUnderBtnNum ()
	{
		BTN_BUY.SetActive (true);
		BTN_UPGRADE.SetActive (true);
		BTN_ONOFF.SetActive (true);
		BTN_INFOR.SetActive (true);

		BTN_BUY.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
		BTN_UPGRADE.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
		BTN_ONOFF.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
		BTN_INFOR.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);

	}




}
