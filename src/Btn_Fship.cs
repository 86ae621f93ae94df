/*
 * Builds one shop row for the entry at index NUMTHIS. It reads level, owned, on/off and bonus
 * values from the saved game data, and prices and texts from DataBaseScript, then writes them into
 * NGUI labels, sprites and button visibility. Start does the first refresh, and OnEnable repeats
 * it each time the row is shown again, so the row reflects purchases made while it was hidden.
 * Each refresh first switches on the child buttons and sends them the row index, then hides the
 * ones the current state does not allow.
 */
using UnityEngine;

public class Btn_Fship : MonoBehaviour {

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
	public UISprite Sprite_Alpha_buy;

	int PriceThis_Upgrade = 0;
	int buyprice = 0;

	/// <summary>
	/// Unity calls OnEnable before Start on the first activation. This flag makes OnEnable skip
	/// that first call and leaves the first refresh to Start, while later re-enables do refresh.
	/// </summary>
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

		// This must come first: it turns every child button on so that it can receive the index,
		// and the branches below then turn off the unwanted ones.
		SendUnderBtnNum ();

		int lv_ = Singleton<DataManager>.Instance.gameData.fshiplv[NUMTHIS];


		// Index 0 of the price pair is used as the buy price and index 1 as the upgrade price.
		buyprice = DataBaseScript.instance.GetFshipPrice (NUMTHIS)[0];
		PriceThis_Upgrade = DataBaseScript.instance.GetFshipPrice (NUMTHIS)[1];


		if (Singleton<DataManager>.Instance.gameData.fshiphave [NUMTHIS]) 
		{
			BTN_BUY.SetActive (false);
			BTN_UPGRADE.SetActive (true);
			BTN_LOCK.SetActive (false);
			BTN_ONOFF.SetActive (true);

			if (Singleton<DataManager>.Instance.gameData.fship_onoff [NUMTHIS]) 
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
			
			BTN_ONOFF.SetActive (false);
			BTN_UPGRADE.SetActive (false);

			// Entries that are not owned show either Buy or Lock, depending on the active check.
			if (DataBaseScript.instance.CheckFshipActive(NUMTHIS)) 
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





		Label_Lv.text = "LV." + lv_;

		Label_Name.text = string.Empty + DataBaseScript.instance.GetFshipStringData(NUMTHIS)[0];
		Label_Dam.text = string.Empty + DataBaseScript.instance.GetFshipData(NUMTHIS)[0];
		Label_AtSpeed.text = string.Empty + DataBaseScript.instance.GetFshipData(NUMTHIS)[1];

		Label_BuyPrice.text = string.Empty + buyprice;
		Label_UpgradePrice.text = string.Empty + PriceThis_Upgrade;

		Label_LockText.text = string.Empty + DataBaseScript.instance.GetFshipStringData(NUMTHIS)[1];



		plus_ = Singleton<DataManager>.Instance.gameData.fship_plus [NUMTHIS];
		// A bonus of 3 shows "+3", and a bonus of zero shows nothing.
		if (plus_ != 0) 
		{
			Label_Plus.text = "+" + plus_;
		} 
		else
		{
			Label_Plus.text = string.Empty;
		}

		tp_ = DataTableManager.Instance.refFship [NUMTHIS].ITEM_TP;

		Label_Tp.text = "LP : " + tp_;




		// Upgrade affordability is checked against sliver and purchase against redgem. For
		// example, sliver 500 against an upgrade price of 600 dims the upgrade art to 0.3 alpha.
		if (GameScript_Main.instance.sliver >= PriceThis_Upgrade) 
		{
			Sprite_Alpha_1.alpha = 1;
		} 
		else 
		{
			Sprite_Alpha_1.alpha = 0.3f;
		}

		if (GameScript_Main.instance.redgem >= buyprice) 
		{
			Sprite_Alpha_buy.alpha = 1;
		} 
		else 
		{
			Sprite_Alpha_buy.alpha = 0.3f;
		}



	}


	void SendUnderBtnNum ()
	{
		BTN_BUY.SetActive (true);
		BTN_UPGRADE.SetActive (true);
		BTN_ONOFF.SetActive (true);
		BTN_INFOR.SetActive (true);

		// With DontRequireReceiver, a button that has no SetNumThisNum handler ignores the message
		// instead of raising an error.
		BTN_BUY.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
		BTN_UPGRADE.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
		BTN_ONOFF.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
		BTN_INFOR.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);


	}




}
