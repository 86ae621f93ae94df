/*
 * Runs one battle stage. Awake reads the mode and stage from PlayerPrefs, loads that stage's row
 * from the planet-battle table (mode 0) or the boss-raid table (mode 1), and shows the map. Update
 * then spawns enemies on a jittered timer while the battle game is in its Act state. Once
 * Max_Enemy normal enemies have been spawned, the next spawn is the boss, which opens the boss UI
 * and slows spawning. Die_Monster and Die_Monster_Boss are the callbacks that update the counts
 * and end the stage.
 */
using UnityEngine;

public class Mission_Manager : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake; other scripts reach this manager through it.
	/// </summary>
	public static Mission_Manager instance;
	
	public UILabel Label_Now_Stage;
	public UILabel Label_Now_Stage_end;
	
	public UILabel Label_enemy;
	
	public GameObject[] OB_ENEMY;
	public GameObject OB_BOSS;
	
	public GameObject[] OB_ENEMY_BR;
	public GameObject[] OB_BOSS_BR;
	
	public GameObject[] OB_MAP;
	
	public GameObject[] OB_OBSTACLE;
	
	public bool Start_Hunting;
	public bool In_Making;
	public Transform Pos_Enemy;
	
	public int STAGE_NUMBER;
	public int MODE;
	
	
	
	public int Lv_Map_M;
	public int Lv_Map_Boss;
	
	public int Num_Map;
	
	public float Default_Term;
	private float Default_Term_Plus;
	
	private float Term_Plus;
	/// <summary>
	/// Term_Stream accumulates scaled time and is compared with Term_MakeEnemy, the current gap
	/// between spawns.
	/// </summary>
	private float Term_Stream;
	private float Term_MakeEnemy;
	
	public float Player_X_Speed;
	
	private Vector3 Pos_Make;
	
	public bool BOSS_BOOL;
	public int BOSS_INDEX;
	
	public int[] ENEMY_INDEX_Normal = new int[3];

	public int ENEMY_MaxNumb;
	public int ENEMY_2_Persent;
	public int ENEMY_3_Persent;
	
	public int Obstacle_Index;
	
	public int Bgm_Index;
	
	public int material_1_Index;
	public int material_2_Index;
	public int material_1_Persent;
	public int material_2_Persent;
	
	public int RedGem_Drop;
	
	/// <summary>
	/// Out_Enemy counts spawns including the boss. Remain_Enemy rises with each spawn and falls in
	/// Die_Monster only in mode 0. Killed_Enemy counts kills.
	/// </summary>
	public int Max_Enemy;
	public int Out_Enemy;
	public int Remain_Enemy;
	public int Killed_Enemy;
	
	[HideInInspector]
	public GameObject OB_MON_BOSS;
	
	void Awake()
	{
	    instance = this;
		
		// Modes other than 0 and 1 load no table row and leave the serialized defaults in place.
		MODE=PlayerPrefs.GetInt("MODE");
		STAGE_NUMBER=PlayerPrefs.GetInt("STAGE");
		
		switch(MODE)
		{
			case 0:
				GetMapData_PlanetBattle();
				break;
			
			case 1:
				GetMapData_BossRaid();
				break;
			
			default:
				break;
		}
		
		// These run after the table load, so the label shows the loaded Max_Enemy as (0/Max).
		SetUI_Enemy_now();
		SetUI_Once();
	}
	
	void SetUI_Once()
	{
		switch(MODE)
		{
			case 0:
				// Mode 0 puts language entry 254 before the stage number, and mode 1 puts entry
				// 255.
				Label_Now_Stage.text = DataTableManager.Instance.GetLanguageData(254) + " " + STAGE_NUMBER;
				Label_Now_Stage_end.text = DataTableManager.Instance.GetLanguageData(254) + " " + STAGE_NUMBER;
				break;
			
			case 1:
				Label_Now_Stage.text = DataTableManager.Instance.GetLanguageData(255) + " " + STAGE_NUMBER;
				Label_Now_Stage_end.text = DataTableManager.Instance.GetLanguageData(255) + " " + STAGE_NUMBER;
				break;
			
			default:
				break;
		}
	}
	
	void Start () {
		
		switch(MODE)
		{
			case 0:
				InGameBgm_Battle.instance.Set_Bgm_Numb(0);
				break;
			
			case 1:
				InGameBgm_Battle.instance.Set_Bgm_Numb(1);
				break;
			
			default:
				break;
		}
	}
	
	
	public void SetUI_Enemy_now()
	{
		Label_enemy.text = "(" + Out_Enemy + "/" + Max_Enemy + ")";
	}
	
	void SetMap_Setting()
	{
		for(int i=0; i<OB_MAP.Length; i++)
		{
			OB_MAP[i].SetActive(false);
		}
		
		// Num_Map must be a valid index into OB_MAP; every other map stays hidden.
		OB_MAP[Num_Map].SetActive(true);
	}

	void GetMapData_PlanetBattle()
	{
		// STAGE_NUMBER indexes the table directly, so it must be within the range of
		// refPlanetBattle.
		Lv_Map_M = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_M_LV;
		Lv_Map_Boss = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_B_LV;
		Num_Map = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_MAP;
		Obstacle_Index = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_OBSTACLE;
		
		Bgm_Index = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_BGM;
		
		Default_Term = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_TIME_MAKE;
		
		// The spawn gap varies by up to 10% either way: a Default_Term of 2 gives a
		// Default_Term_Plus of 0.2 and gaps between 1.8 and 2.2.
		Default_Term_Plus = Default_Term * 0.1F;
		Term_MakeEnemy = Default_Term;
		
		material_1_Index = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_MATERIAL_1_INDEX;
		material_2_Index = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_MATERIAL_2_INDEX;
		
		material_1_Persent = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_MATERIAL_1_PERSENT;
		material_2_Persent = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_MATERIAL_2_PERSENT;
		
		RedGem_Drop = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_REDGEM;
		
		BOSS_INDEX = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_BOSS_INDEX;
		BOSS_BOOL = false;
	
		
		ENEMY_INDEX_Normal[0] = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_M1_INDEX;
		ENEMY_INDEX_Normal[1] = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_M2_INDEX;
		ENEMY_INDEX_Normal[2] = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_M3_INDEX;
		
		ENEMY_MaxNumb = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_M_MAX_NUMB;
		ENEMY_2_Persent = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_M2_PERSENT;
		ENEMY_3_Persent = DataTableManager.Instance.refPlanetBattle[STAGE_NUMBER].PB_M3_PERSENT;
		
		Max_Enemy = ENEMY_MaxNumb;
		Out_Enemy = 0;
		Remain_Enemy = 0;
		
		Start_Hunting = true;
		In_Making = true;
		
		SetMap_Setting();
	}
	
	void GetMapData_BossRaid()
	{
		Lv_Map_M = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_M_LV;
		Lv_Map_Boss = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_B_LV;
		Num_Map = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_MAP;
		Obstacle_Index = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_OBSTACLE;
		
		Bgm_Index = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_BGM;
		
		Default_Term = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_TIME_MAKE;
		
		Default_Term_Plus = Default_Term * 0.1F;
		Term_MakeEnemy = Default_Term;
		
		material_1_Index = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_MATERIAL_1_INDEX;
		material_2_Index = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_MATERIAL_2_INDEX;
		
		material_1_Persent = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_MATERIAL_1_PERSENT;
		material_2_Persent = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_MATERIAL_2_PERSENT;
		
		// In this mode the boss's red gem drop comes from BR_PLANET.
		RedGem_Drop = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_PLANET;
		
		BOSS_INDEX = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_BOSS_INDEX;
		BOSS_BOOL = false;
	
		
		ENEMY_INDEX_Normal[0] = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_M1_INDEX;
		ENEMY_INDEX_Normal[1] = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_M2_INDEX;
		ENEMY_INDEX_Normal[2] = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_M3_INDEX;
		
		ENEMY_MaxNumb = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_M_MAX_NUMB;
		ENEMY_2_Persent = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_M2_PERSENT;
		ENEMY_3_Persent = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_M3_PERSENT;
		
		// This writes into the battle game script during Awake, so that script's instance must
		// already be assigned.
		GameScript_Battle_Game.instance.Get_Mship_Index = DataTableManager.Instance.refBossRaid[STAGE_NUMBER].BR_MATERIAL_1_INDEX;
		
		Max_Enemy = ENEMY_MaxNumb;
		Out_Enemy = 0;
		Remain_Enemy = 0;
		
		Start_Hunting = true;
		In_Making = true;
		
		SetMap_Setting();
	}
	
	void Update () {
	
		switch(MODE)
		{
			case 0:
				if(Start_Hunting==true && GameScript_Battle_Game.instance.GameState==GameState.Act)
				{
					if(In_Making==true&&GameScript_Battle_Game.instance.Skill_2==false)
					{
						// Spawning pauses while Skill_2 is active, and Player_X_Speed scales the
						// rate: at 0.5 the timer fills at half speed, which doubles the time
						// between spawns.
						Term_Stream += Time.deltaTime * Player_X_Speed;
						if(Term_Stream>=Term_MakeEnemy)
						{
							// The timer restarts at zero, so any overshoot past Term_MakeEnemy is
							// dropped.
							Term_Stream = 0;
							Make_Enemy();
						}
					}
				}
				break;
			
			case 1:
				if(Start_Hunting==true && GameScript_Battle_Game.instance.GameState==GameState.Act)
				{
					if(In_Making==true&&GameScript_Battle_Game.instance.Skill_2==false)
					{
						Term_Stream += Time.deltaTime * Player_X_Speed;
						if(Term_Stream>=Term_MakeEnemy)
						{
							Term_Stream = 0;
							Make_Enemy_BR();
						}
					}
				}
				break;
			
			default:
				break;
		}
	}
	
	void Make_Enemy()
	{
		int type_;
		
		// Normal enemies spawn while fewer than Max_Enemy have gone out, and the spawn at
		// Out_Enemy == Max_Enemy is the boss. With a Max_Enemy of 20, spawns 1 to 20 are normal
		// and spawn 21 is the boss. After that Out_Enemy exceeds Max_Enemy and normal spawns
		// resume, because In_Making stays true.
		if(Max_Enemy>Out_Enemy)
		{
			type_ = 0;
		}
		else if(Max_Enemy==Out_Enemy)
		{
			type_ = 1;
		}
		else
		{
			type_ = 0;
		}
		
		Build_Enemy(type_);
		
		Out_Enemy++;
		Remain_Enemy++;
		
		// A new random gap is drawn after every spawn.
		Term_Plus = Random.Range(-1F*Default_Term_Plus,Default_Term_Plus);
		
		Term_MakeEnemy = Default_Term + Term_Plus;
	}

	/// <summary>
	/// Works the same as Make_Enemy, except that it builds from the boss-raid prefab arrays.
	/// </summary>
	void Make_Enemy_BR()
	{
		int type_;
		
		if(Max_Enemy>Out_Enemy)
		{
			type_ = 0;
		}
		else if(Max_Enemy==Out_Enemy)
		{
			type_ = 1;
		}
		else
		{
			type_ = 0;
		}
		
		Build_Enemy_BR(type_);
		
		Out_Enemy++;
		Remain_Enemy++;
		
		Term_Plus = Random.Range(-1F*Default_Term_Plus,Default_Term_Plus);
		
		Term_MakeEnemy = Default_Term + Term_Plus;
	}
	
	void Build_Enemy(int type_)
	{
		int randpersent_;
		
		switch(type_)
		{
			case 0:
				// randpersent_ runs from 0 to 100 and is split into bands. With an ENEMY_3_Persent
				// of 10 and an ENEMY_2_Persent of 30, 0 to 10 picks the third enemy type, 11 to 40
				// the second, and 41 to 100 the first.
				randpersent_ = Random.Range(0,101);
				
				// Enemies appear at Pos_Enemy, offset sideways by up to 1.35 units.
				float randomx_ = Random.Range(-1.35F,1.35F);
				Pos_Make = new Vector3(randomx_ , 0, 0);
				
				
				if(randpersent_<=ENEMY_3_Persent)
				{
				  	// ENEMY_INDEX_Normal maps each of the three slots to a prefab in OB_ENEMY, and
				  	// every normal enemy gets the stage's Lv_Map_M level.
				  	GameObject OB_MON = Instantiate(OB_ENEMY[ENEMY_INDEX_Normal[2]],Pos_Enemy.position + Pos_Make, transform.rotation) as GameObject;
					OB_MON.SendMessage("SetLv",Lv_Map_M,SendMessageOptions.RequireReceiver);
				}
				
				else if(ENEMY_3_Persent<randpersent_&&randpersent_<=ENEMY_3_Persent+ENEMY_2_Persent)
				{
					GameObject OB_MON = Instantiate(OB_ENEMY[ENEMY_INDEX_Normal[1]],Pos_Enemy.position + Pos_Make, transform.rotation) as GameObject;
					OB_MON.SendMessage("SetLv",Lv_Map_M,SendMessageOptions.RequireReceiver);
				}
				
				else
				{
					GameObject OB_MON = Instantiate(OB_ENEMY[ENEMY_INDEX_Normal[0]],Pos_Enemy.position + Pos_Make, transform.rotation) as GameObject;
					OB_MON.SendMessage("SetLv",Lv_Map_M,SendMessageOptions.RequireReceiver);
				}
				
				break;
			
			case 1:
				
				Pos_Make = new Vector3(0 , 0, 0);
				
				// Unlike normal enemies, the boss spawns exactly at Pos_Enemy and receives the
				// boss level, the red gem amount and BOSS_INDEX.
				OB_MON_BOSS = Instantiate(OB_BOSS,Pos_Enemy.position, transform.rotation) as GameObject;
				OB_MON_BOSS.SendMessage("SetLv",Lv_Map_Boss,SendMessageOptions.RequireReceiver);
				OB_MON_BOSS.SendMessage("Set_RedGem",RedGem_Drop,SendMessageOptions.RequireReceiver);
				OB_MON_BOSS.SendMessage("SetEnemyOb",BOSS_INDEX,SendMessageOptions.RequireReceiver);
				
				In_Making = true;
				BOSS_BOOL=true;
				
				GameScript_Battle_Game.instance.Open_Boss_UI();
				Instantiate(InGameObManager.instance.Ob_UI[4]);
				
				// Halves the spawn rate for the rest of the stage.
				Player_X_Speed = 0.5F;
				
				break;
		}
		
		// The label is refreshed before the caller increments Out_Enemy, so it shows the count
		// from before this spawn.
		SetUI_Enemy_now();
	}
	
	
	void Build_Enemy_BR(int type_)
	{
		int randpersent_;
		
		switch(type_)
		{
			case 0:
				randpersent_ = Random.Range(0,101);
				
				float randomx_ = Random.Range(-1.35F,1.35F);
				Pos_Make = new Vector3(randomx_ , 0, 0);
				
				
				if(randpersent_<=ENEMY_3_Persent)
				{
				  	GameObject OB_MON = Instantiate(OB_ENEMY_BR[ENEMY_INDEX_Normal[2]],Pos_Enemy.position + Pos_Make, transform.rotation) as GameObject;
					OB_MON.SendMessage("SetLv",Lv_Map_M,SendMessageOptions.RequireReceiver);
				}
				
				else if(ENEMY_3_Persent<randpersent_&&randpersent_<=ENEMY_3_Persent+ENEMY_2_Persent)
				{
					GameObject OB_MON = Instantiate(OB_ENEMY_BR[ENEMY_INDEX_Normal[1]],Pos_Enemy.position + Pos_Make, transform.rotation) as GameObject;
					OB_MON.SendMessage("SetLv",Lv_Map_M,SendMessageOptions.RequireReceiver);
				}
				
				else
				{
					GameObject OB_MON = Instantiate(OB_ENEMY_BR[ENEMY_INDEX_Normal[0]],Pos_Enemy.position + Pos_Make, transform.rotation) as GameObject;
					OB_MON.SendMessage("SetLv",Lv_Map_M,SendMessageOptions.RequireReceiver);
				}
				
				break;
			
			case 1:
				
				Pos_Make = new Vector3(0 , 0, 0);
				
				// In boss raids BOSS_INDEX chooses the boss prefab, and SetEnemyOb receives
				// material_1_Index instead.
				OB_MON_BOSS = Instantiate(OB_BOSS_BR[BOSS_INDEX],Pos_Enemy.position, transform.rotation) as GameObject;
				OB_MON_BOSS.SendMessage("SetLv",Lv_Map_Boss,SendMessageOptions.RequireReceiver);
				OB_MON_BOSS.SendMessage("Set_RedGem",RedGem_Drop,SendMessageOptions.RequireReceiver);
				OB_MON_BOSS.SendMessage("SetEnemyOb",material_1_Index,SendMessageOptions.RequireReceiver);
				
				In_Making = true;
				BOSS_BOOL=true;
				
				GameScript_Battle_Game.instance.Open_Boss_UI();
				Instantiate(InGameObManager.instance.Ob_UI[4]);
				
				Player_X_Speed = 0.5F;
				
				break;
		}
		
		SetUI_Enemy_now();
	}
	
	public void Die_Monster()
	{
		// Only mode 0 updates the counters; in any other mode this call changes nothing.
		switch(MODE)
		{
			case 0:
				Remain_Enemy--;
				Killed_Enemy++;
			
				break;
			
			case 1:
				break;
			
			case 2:
				break;
			
			case 3:
				break;
		}
	}
	
	
	public void Die_Monster_Boss()
	{
		switch(MODE)
		{
			case 0:
				
				BOSS_BOOL = false;
				
				GameScript_Battle_Game.instance.Close_Boss_UI();
				
				Game_Battle_UI.instance.Game_Clear();
				
				break;
			
			case 1:
				
				BOSS_BOOL = false;
				
				GameScript_Battle_Game.instance.Close_Boss_UI();
				
				Game_Battle_UI.instance.Game_Clear();
				break;
			
			case 2:
				break;
			
			case 3:
				break;
		}
		
		// The music stops on every boss death, whatever the mode.
		InGameBgm_Battle.instance.OFFBGM();
	}
	
	
}
