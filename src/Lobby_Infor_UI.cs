using UnityEngine;

// Info panel: player name, level, play time, kills, highest space, DPS, turret and leader points.
public class Lobby_Infor_UI : MonoBehaviour
{
	public static Lobby_Infor_UI instance;
	public UILabel Label_Name;
	public UILabel Label_Lv;
	public UILabel Label_PlayTime;
	public UILabel Label_KillMonster;
	public UILabel Label_MaxSpace;
	public UILabel Label_Dps;
	public UILabel Label_Tp;
	public UILabel Label_Lp;

	void Awake()
	{
		instance = this;
	}

	// Play time and kills are the saved totals plus this session's unsaved part.
	public void SetUI_Infor()
	{
		DataManager.GameData d = Singleton<DataManager>.Instance.gameData;
		Label_Name.text = "" + d.playerName;
		Label_Lv.text = "LV." + GameScript_Main.instance.LV;
		Label_PlayTime.text = DataBaseScript.instance.SecondToTime(d.Infor_PlayTime + (int)GameScript_Main.instance.Infor_Stream_Time);
		Label_KillMonster.text = "" + (d.Infor_KillMonster + GameScript_Main.instance.Infor_KillMonster);
		Label_MaxSpace.text = "" + d.Maxstageclear;
		Label_Dps.text = "" + DataBaseScript.instance.Get_Data_Dps_All_Added();
		Label_Tp.text = DataBaseScript.instance.Get_Turret_Point_Now() + " / " + DataBaseScript.instance.Get_Turret_Point_Max_Now();
		Label_Lp.text = DataBaseScript.instance.Get_Leader_Point_Now() + " / " + DataBaseScript.instance.Get_Leader_Point_Max_Now();
	}
}
