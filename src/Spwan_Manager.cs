/*
 * Runs the battle's stage loop: enemy and boss spawning, background scrolling and the boss status
 * panel. Start loads the stage number Nowspace, and SetCsvDataDown maps it onto a stage-table row
 * from 1 to 100, which supplies the monster ids, boss id, kill target, level, interval and map
 * speed. Each frame outside the tutorial, EnemyMaker spawns on a timer and releases the boss once
 * KillMonster reaches the target. DeathBoss or DefaultBoss then clears the boss state, and
 * WaitNext pauses spawning while the background changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Spwan_Manager : MonoBehaviour {

	public static Spwan_Manager instance;

	public Transform[] 		EnemyPos;
	public int				golden_enemy_persent;
	
	
	/// <summary>
	/// Intervel and MapSpeed are the copies that the timer and the scroll read; they change only
	/// when SetStage_Etc runs, in Start and DeathBoss.
	/// </summary>
	[HideInInspector]public float		Intervel;
	[HideInInspector]float		StreamTime;
	public Transform[]		MapOb;
	[HideInInspector]public float		MapSpeed;
	[HideInInspector]public int			Nowspace;
	[HideInInspector]public int 			KillMonster;
	public bool 			Working_;
	bool 			BossOut;



	public GameObject[] 		ENEMY;
	public GameObject[] 		ENEMY_GOLD;
	public GameObject[] 		ENEMYOB_BOSS;

	public int 					nowbgnum;

	public GameObject[] 		BG_1;
	public GameObject[] 		BG_2;
	public GameObject[] 		BG_3;



	int nowspace_;  // 1 2 3 4 5 ~~ 100 까지 
	int nowlv_;
	public int killmonster_;


	int m1_;
	int m2_;
	int m3_;
	int m4_;
	int m5_;
	int b1_;
	int g1_;
	int g2_;
	float movespeed_;
	float interval_;


	int addlv_;
	int addlv_persent;


	[HideInInspector]public GameObject bossob_ins_;


	public 		GameObject 	Boss_UI_OB;
	public UILabel 	Label_Boss_Hp;
	public UILabel 	Label_Boss_Time;
	public UISlider Bar_Boss_Hp;
	public UISlider Bar_Boss_Time;



	float 			boss_hp_max;
	float 			boss_hp_now;
	float 			boss_hp_bar;

	float 			boss_time_max;
	float 			boss_time_now;
	float 			boss_time_bar;


	public void SetCsvDataDown()
		{
		// 스테이지 테이블 
		if(instance.Nowspace % 100 != 0)
			{
			// Stage 250 maps to row 50, and stage 200 maps to row 100 rather than 0.
			nowspace_ = instance.Nowspace - (instance.Nowspace / 100 *100);
			}
		else
			{
			nowspace_ = 100;
			}

		// Each full hundred adds 200 levels and one more STAGE_LV multiple, from the row after
		// row 100. For example, Nowspace 250 gives STAGE_LV*3+400, and 200 still uses *2+200.
		addlv_ = ((((instance.Nowspace - 1) / 100) * 200));
		addlv_persent = ((instance.Nowspace - 1) / 100) +1;

		if(nowspace_ == 0)
				nowspace_ = 1;

		// Every field is reloaded on each call, and EnemyMaker calls this every frame.
		nowlv_ = DataTableManager.Instance.refStage[nowspace_].STAGE_LV * addlv_persent + addlv_;
		killmonster_ = DataTableManager.Instance.refStage[nowspace_].STAGE_KILLMONSTER;
		m1_ = DataTableManager.Instance.refStage[nowspace_].STAGE_M1;
		m2_ = DataTableManager.Instance.refStage[nowspace_].STAGE_M2;
		m3_ = DataTableManager.Instance.refStage[nowspace_].STAGE_M3;
		m4_ = DataTableManager.Instance.refStage[nowspace_].STAGE_M4;
		m5_ = DataTableManager.Instance.refStage[nowspace_].STAGE_M5;
		b1_ = DataTableManager.Instance.refStage[nowspace_].STAGE_BOSS;
		g1_ = DataTableManager.Instance.refStage[nowspace_].STAGE_G1;
		g2_ = DataTableManager.Instance.refStage[nowspace_].STAGE_G2;
		movespeed_ = DataTableManager.Instance.refStage[nowspace_].STAGE_MOVERSPEED;
		interval_ = DataTableManager.Instance.refStage[nowspace_].STAGE_INTERVAL;
		}


	void Awake()
		{
		instance = this;
		BossOut = false;
		Working_ = true;
		}



	void Start()
		{
		StreamTime = 0;


		
		Nowspace = DataManager.Instance.gameData.NowSpace;

			// A saved 0 starts at stage 1.
			if(Nowspace == 0)
				Nowspace = 1;		




		KillMonster = 0;
		SetStage_Etc();
		SetMap();

		}

	void Update () 
		{
			if(!GameScript_Main.instance.InTutorialing)
			{

			EnemyMaker();
			StreamMap();
			SetUI_Stream_Boss();
			}
		}



	void SetUI_Stream_Boss()
		{
		// The panel shows only while a boss is out, its object still exists and it is not undead.
		// The bars show current over maximum, and the time label is truncated to whole seconds.
		if(BossOut)
			{
				if(bossob_ins_)
					{
						if(!(bossob_ins_.GetComponent("Enemy_Ship_Boss") as Enemy_Ship_Boss).undead)
							{
					Boss_UI_OB.SetActive(true);

					boss_hp_max =  (bossob_ins_.GetComponent("Enemy_Ship_Boss") as Enemy_Ship_Boss).Max_Hp;
					boss_hp_now =  (bossob_ins_.GetComponent("Enemy_Ship_Boss") as Enemy_Ship_Boss).Hp;

					boss_hp_bar = (boss_hp_now / boss_hp_max);

					boss_time_max =  (bossob_ins_.GetComponent("Enemy_Ship_Boss") as Enemy_Ship_Boss).MAX_WaitTime;
					boss_time_now =  (bossob_ins_.GetComponent("Enemy_Ship_Boss") as Enemy_Ship_Boss).lasttime;
					boss_time_bar = (boss_time_now / boss_time_max);

					Bar_Boss_Hp.value =boss_hp_bar;
					Bar_Boss_Time.value = boss_time_bar;

					Label_Boss_Hp.text =""+ boss_hp_now+" / "+boss_hp_max;
					Label_Boss_Time.text = ""+((int)boss_time_now);
							}
						else
						{
							Boss_UI_OB.SetActive(false);
						}

					}
				else
					{
					Boss_UI_OB.SetActive(false);
					}
			}
		else
			{
			Boss_UI_OB.SetActive(false);
			}
		}


	
	void StreamMap()
		{

			// Three tiles 6.9 units tall form a cycle. A tile at y -6.9 or lower is placed 6.9
			// above the one before it (0 above 2, 1 above 0, 2 above 1), then all three move down
			// by MapSpeed per second.
			if(MapOb[0].position.y <= -6.9f)
					MapOb[0].position = MapOb[2].position+new Vector3(0,6.9f,0);
			if(MapOb[1].position.y <= -6.9f)
					MapOb[1].position = MapOb[0].position+new Vector3(0,6.9f,0);
			if(MapOb[2].position.y <= -6.9f)
					MapOb[2].position = MapOb[1].position+new Vector3(0,6.9f,0);


			MapOb[0].Translate(Vector3.down*MapSpeed*Time.deltaTime);
			MapOb[1].Translate(Vector3.down*MapSpeed*Time.deltaTime);
			MapOb[2].Translate(Vector3.down*MapSpeed*Time.deltaTime);
		}





	
	

	void EnemyMaker()
		{

		SetCsvDataDown();

		// Working_ only freezes the spawn timer; the boss check below still runs. Skill_1 halves
		// the interval.
		if(Working_) StreamTime += Time.deltaTime;	
		if(GameScript_Main.instance.Skill_1)
			{
				if(Intervel/2 <= StreamTime)
					{
					Spwan_Enemy();
					StreamTime = 0;
					}
			}
		else
			{
				if(Intervel <= StreamTime)
						{
						Spwan_Enemy();
						StreamTime = 0;
						}
			}

			// BossOut stops the boss from spawning again until DeathBoss or DefaultBoss clears it;
			// normal spawns continue while the boss is out.
			if(KillMonster >= killmonster_ && !BossOut)
					{
						bossob_ins_ = Instantiate(ENEMYOB_BOSS[b1_],EnemyPos[0].position,transform.rotation) as GameObject;
						bossob_ins_.SendMessage("SetLv",nowlv_,SendMessageOptions.RequireReceiver);
						Instantiate(InGameObManager.instance.Ob_UI[4]);
						BossOut = true;
					}
		}


	void Spwan_Enemy()
		{
		SetCsvDataDown();


		// The int overload of Random.Range excludes its maximum, so values 0 to 4 pick the five
		// monster columns evenly.
		int randomNum_ = Random.Range(0,5);
		int getmonsternum_ = 0;
		
		switch(randomNum_)
			{
			case 0:
					getmonsternum_ = m1_;
				break;
			case 1:
					getmonsternum_ = m2_;
				break;
			case 2:
					getmonsternum_ = m3_;
				break;
			case 3:
					getmonsternum_ = m4_;
				break;
			case 4:
					getmonsternum_ = m5_;
				break;
			}


			GameObject enemyob_ins_ = Instantiate(ENEMY[getmonsternum_],EnemyPos[Random.Range(0,EnemyPos.Length)].position,transform.rotation) as GameObject;
			

			enemyob_ins_.SendMessage("SetLv",nowlv_,SendMessageOptions.RequireReceiver);

			int getpersent_ = Random.Range(0,100);
			// The roll is 0 to 99, so the chance is the percent plus one: 10 matches rolls 0
			// through 10, which is 11%.
			if(golden_enemy_persent >=getpersent_)
				{
				GameObject enemyob_gold_ = Instantiate(ENEMY_GOLD[g1_],EnemyPos[Random.Range(0,EnemyPos.Length)].position,transform.rotation) as GameObject;

				enemyob_gold_.SendMessage("SetLv",nowlv_,SendMessageOptions.RequireReceiver);
				}
		}

	/// <summary>
	/// Advances the stage and reloads interval and speed; the background only changes later, in
	/// SetMap, when WaitNextWave runs. It then calls SaveAllData_InDataManager and RankEnd with 3
	/// and the new stage.
	/// </summary>
	public void DeathBoss()
		{
		Instantiate(InGameObManager.instance.Ob_UI[0],transform.position,transform.rotation);

		instance.Nowspace++;
		KillMonster = 0;
		BossOut = false;


		SetStage_Etc();
		GameScript_Main.instance.SaveAllData_InDataManager();
		SocialManager.instance.RankEnd(3,instance.Nowspace);
		}

	/// <summary>
	/// Resets the kill count without advancing the stage, so the same boss returns after another
	/// full kill target.
	/// </summary>
	public void DefaultBoss()
		{
		Instantiate(InGameObManager.instance.Ob_UI[1],transform.position,transform.rotation);
		KillMonster = 0;
		BossOut = false;
		}

	public void WaitNext()
		{
		StartCoroutine("WaitNextWave");
		}

	/// <summary>
	/// The spawn timer stays frozen for 8 s in total: garbage collection at 3 s, the new background
	/// and stage message at 5 s, and resumption at 8 s.
	/// </summary>
	IEnumerator WaitNextWave()
		{
		Working_ = false;

		yield return new WaitForSeconds(3f);

		System.GC.Collect();

		yield return new WaitForSeconds(2.0f);


		SetMap();

		EffectManager.instance.SystemMessage_Glow(GameScript_Main.instance.Space_String+" "+instance.Nowspace,2);

		yield return new WaitForSeconds(2f);
		yield return new WaitForSeconds(1f);
		Working_ = true;
		}


	IEnumerator StartWaitUI()
		{
		yield return new WaitForSeconds(6f);
		}



	void SetStage_Etc()
		{
			// 스테이지 테이블 
		SetCsvDataDown();

		Intervel = interval_;
		MapSpeed = movespeed_;
		}






	void SetMap()
		{

		int checkspace_ = 1;

		// Uses the same row mapping as SetCsvDataDown.
		if(Spwan_Manager.instance.Nowspace % 100 != 0)
			{
			checkspace_ = Spwan_Manager.instance.Nowspace - (Spwan_Manager.instance.Nowspace / 100 *100);
			}
		else
			{
			checkspace_ = 100;
			}

		nowbgnum = DataTableManager.Instance.refStage[checkspace_].STAGE_BG_NUM;

		// BG_2 and BG_3 are indexed up to BG_1's length, so they need at least as many entries;
		// afterwards only the row's background index stays active.
		for(int i=0;i<BG_1.Length;i++)
			{
			BG_1[i].SetActive(false);
			BG_2[i].SetActive(false);
			BG_3[i].SetActive(false);
			}

		BG_1[nowbgnum].SetActive(true);
		BG_2[nowbgnum].SetActive(true);
		BG_3[nowbgnum].SetActive(true);
		}
}
