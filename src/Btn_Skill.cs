/*
 * Builds one skill-upgrade row, refreshed by Start and on each later OnEnable. The level, name,
 * price and per-level values are looked up by NUMTHIS, while the learned flag is looked up by
 * Skill_Index. An unlearned skill shows a grey value and Lock; a learned skill shows either an
 * upgrade preview or a green maxed value.
 */
using UnityEngine;

public class Btn_Skill : MonoBehaviour {

	public int NUMTHIS;
	/// <summary>
	/// This indexes Skill_Bool, separately from NUMTHIS, which indexes the level and price data.
	/// </summary>
	public int Skill_Index;
	public UISprite Sprite_Item;
	public UILabel Label_Lv;
	public UILabel Label_Name;
	public UILabel Label_Infor;
	public UILabel Label_Value;
	public UILabel Label_UpgradePrice;
	public GameObject BTN_UPGRADE;
	public GameObject BTN_LOCK;
	public GameObject BTN_MAXLV;

	public UISprite Sprite_Alpha;

	
	private bool Start_Bool;

	int now_have;
	int need_price;
	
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


		int lv_ = Singleton<DataManager>.Instance.gameData.SkillLv[NUMTHIS];
		string name_ = string.Empty + DataBaseScript.instance.GetSkillStringData(NUMTHIS)[0];
		int upgradeprice = DataBaseScript.instance.GetSkillPrice(NUMTHIS)[0];



		Label_Lv.text = "LV." + lv_;
		Label_Name.text = name_;
		Label_Infor.text = string.Empty + DataBaseScript.instance.GetSkillStringData(NUMTHIS)[1];
		Label_UpgradePrice.text = string.Empty + upgradeprice;

		// The price is paid in gold, converted to int for the comparison below.
		now_have = (int)GameScript_Main.instance.gold;
		// This is the same lookup as upgradeprice above and is used only for the affordability
		// check.
		need_price = DataBaseScript.instance.GetSkillPrice(NUMTHIS)[0];


		if (Singleton<DataManager>.Instance.gameData.Skill_Bool [Skill_Index]) 
		{
			Label_Infor.color = Color.white;
			Label_Value.color = Color.white;
			BTN_LOCK.SetActive (false);

			// Below SKILL_UPGRADE_MAX_LV, the value label previews the next level, for example "5%
			// -> 6%"; at the cap, it shows the current value alone in [99ff00].
			if ( lv_ < DataBaseScript.instance.SKILL_UPGRADE_MAX_LV) 
			{
				BTN_UPGRADE.SetActive (true);
				BTN_MAXLV.SetActive (false);

				Label_Value.text = DataBaseScript.instance.GetSkillPrice_By_Lv (NUMTHIS, lv_)[1] + "% -> " + "[99ff00]" + DataBaseScript.instance.GetSkillPrice_By_Lv (NUMTHIS, lv_ + 1)[1] + "%";
			} 
			else 
			{
				BTN_UPGRADE.SetActive (false);
				BTN_MAXLV.SetActive (true);

				Label_Value.text = "[99ff00]" + DataBaseScript.instance.GetSkillPrice_By_Lv (NUMTHIS, lv_ )[1] + "%";
			}
		} 
		else 
		{
			Label_Value.text = DataBaseScript.instance.GetSkillPrice_By_Lv (NUMTHIS, lv_)[1] + "%";
			Label_Infor.color = Color.gray;
			Label_Value.color = Color.gray;

			BTN_LOCK.SetActive (true);
			BTN_UPGRADE.SetActive (false);
			BTN_MAXLV.SetActive (false);
		}

		if (now_have >= need_price) 
		{
			Sprite_Alpha.alpha = 1;
		} 
		else 
		{
			Sprite_Alpha.alpha = 0.3f;
		}
		

	}
	
	void SendUnderBtnNum ()
	{
		BTN_UPGRADE.SetActive (true);

		
		BTN_UPGRADE.SendMessage ("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
	}

}
