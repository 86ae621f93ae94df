using UnityEngine;

/// <summary>
/// Builds one skill-purchase row for Skill_Index, refreshed by Start and on each later OnEnable. It
/// fills the name, learn price, cooldown, duration and attack-speed labels, toggles Buy and Bought
/// from the learned flag, and dims the Buy art when gold is short. Index 4 reuses the three stat
/// labels for its passive figures.
/// </summary>
public class Btn_Skill_Buy : MonoBehaviour {


	public int Skill_Index;
	public UISprite Sprite_Item;
	public UILabel Label_Name;
	public UILabel Label_Price;
	public GameObject BTN_BUY;
	public GameObject BTN_BUYED;

	public UILabel Label_Coldtime;
	public UILabel Label_Duration;
	public UILabel Label_Atspeed;
	
	private bool Start_Bool;

	public UISprite Sprite_Alpha;
	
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
		
		string name_ = string.Empty + DataBaseScript.instance.Get_Skill_Name (Skill_Index);
		int price_ = DataBaseScript.instance.Get_Price_Skill_Learn (Skill_Index);

		Label_Name.text = name_;
		// For index 4, the text of language entry 227 is appended in parentheses after the name.
		if (Skill_Index == 4) {Label_Name.text = name_ + "(" + DataTableManager.Instance.GetLanguageData(227) + ")";}
		Label_Price.text = string.Empty + price_;

		Label_Coldtime.text = string.Empty + DataBaseScript.instance.Get_Data_Skill_Coldtime_Now (Skill_Index);
		Label_Duration.text = string.Empty + DataBaseScript.instance.Get_Data_Skill_Duration_Now (Skill_Index);
		// Only index 3 gets a unit suffix on its duration.
		if (Skill_Index == 3) {Label_Duration.text = string.Empty + DataBaseScript.instance.Get_Data_Skill_Duration_Now (Skill_Index) + " 초";}
		Label_Atspeed.text = "+" + DataBaseScript.instance.Get_Data_Skill_AttackSpeed_Now () + "%";

		// This block runs after the general assignments so that, for index 4, it overwrites all
		// three stat labels.
		if (Skill_Index == 4) 
		{
			Label_Coldtime.text = string.Empty + DataBaseScript.instance.Get_Skill_Passive_Coldtime () + " Sec";
			Label_Duration.text = string.Empty + DataBaseScript.instance.Get_Skill_Passive_Damage_Now () + " (" + DataBaseScript.instance.GetSkillPrice (8)[1] + "%)";
			// A size of 0.5 is shown as "50%".
			Label_Atspeed.text = string.Empty + DataBaseScript.instance.Get_Skill_Passive_Size () * 100 + "%";
		}


		if (Singleton<DataManager>.Instance.gameData.Skill_Bool [Skill_Index]) 
		{
			BTN_BUY.SetActive (false);
			BTN_BUYED.SetActive (true);
		} 
		else 
		{
			BTN_BUY.SetActive (true);
			BTN_BUYED.SetActive (false);
		}
		
		now_have = (int)GameScript_Main.instance.gold;
		need_price = DataBaseScript.instance.Get_Price_Skill_Learn (Skill_Index);
		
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
		BTN_BUY.SetActive (true);
		
		
		// The buy button receives Skill_Index, not a row number, as its index.
		BTN_BUY.SendMessage ("SetNumThisNum", Skill_Index, SendMessageOptions.DontRequireReceiver);
	}
	
}
