/*
 * A boss that descends to a fixed height, waits, then strafes sideways and fires volleys of
 * shootable bullets until it is killed or reaches the planet. SetLv scales Hp and arms the boss by
 * setting visible_this; before that call Update does nothing. Update drives a phase machine in
 * MoveThis: 0 descends, 1 starts the wait coroutine, 2 waits and 3 attacks and strafes. The global
 * Skill_2 flag freezes descent, strafing and the attack timer, and it shows EF_SKILL2. Death drops
 * split red-gem pickups and rolls two material drops.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Boss_BR : MonoBehaviour {
	
	public SpriteRenderer ThisSprite;
	public GameObject OB_UNDEAD;
	public GameObject OB_ACTIVE;
	public GameObject OB_DEATH;
	[HideInInspector]public int Lv = 0;

	public int Bim_Persent;
	public int Hp = 0;
	[HideInInspector]public int nowboss_index = 1;
	[HideInInspector]public int Max_Hp = 0;

	public float Speed_Move= 0.0f;
	public float Speed_Move_RL = 0.0f;
	[HideInInspector]public int Drop_Redgemnumb_ = 0;

	bool end_hit = false;
	bool visible_this = false;

	public GameObject EF_SKILL2;


	/// <summary>
	/// Phase 0 also makes the boss ignore Damaged; OB_UNDEAD, OB_ACTIVE and OB_DEATH are toggled to
	/// show which stage is active.
	/// </summary>
	int Phase = 0; 
	float StopYPos = 0.0f;


	public float at_speed = 2.5f;
	float RL_Time = 3;
	float at_speed_stream = 0.0f;
	public float WaitTime=0.0f;
	[HideInInspector]public int State = 0;
	public GameObject Bim;
	[HideInInspector]public GameObject Bim_Ef;
	public GameObject[] Bim_Pos;
	float Stream_RL_Time = 0.0f;



	
	
	 void Start()
	{
		Stream_RL_Time = 0;
		StopYPos = 2.6f;
	}

	

	public void Set_RedGem(int dropredgem_)
	{
		Drop_Redgemnumb_ = dropredgem_;
	}
	

	public void SetLv(int GetLv_)
	{
		Lv = GetLv_;
		SetEnemyData();
	}

	/// <summary>
	/// The inspector value of Hp is the base that Get_Enemy_Hp_by_Lv scales by Lv; Max_Hp keeps the
	/// result so Shot can size bullet Hp from it.
	/// </summary>
	void SetEnemyData()
	{
	

		Hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Hp,Lv);

		
		
		Max_Hp =Hp;

		visible_this = true;


		OB_UNDEAD.SetActive(true);
		OB_ACTIVE.SetActive(false);
		OB_DEATH.SetActive(false);

		
	}

	public void SetEnemyOb(int boss_index_)
	{
		nowboss_index = boss_index_;
		
	}

	
	void Update () {
		if(GameScript_Battle_Game.instance.GameState == GameState.Act&&visible_this)
		{
			MoveThis();

			if(GameScript_Battle_Game.instance.Skill_2)
			{
				EF_SKILL2.SetActive(true);
			}
			else
			{
				EF_SKILL2.SetActive(false);
			}
		}

	
	}

	void MoveThis()
	{
		if(Phase == 0)
		{
			if(transform.position.y > StopYPos)
			{
				if(!GameScript_Battle_Game.instance.Skill_2)
				{
					transform.Translate(Vector3.down * Speed_Move * Time.deltaTime);
				}
				
			}
			else
			{
				Phase = 1;
				OB_UNDEAD.SetActive(false);
				OB_ACTIVE.SetActive(true);
				OB_DEATH.SetActive(false);
			}
		}
		else if(Phase == 1)
		{
			// WaitNowPos sets Phase to 2 before its first yield, so this branch starts the
			// coroutine only once.
			StartCoroutine("WaitNowPos");
		}
		else if(Phase == 2)
		{
			
		}
		else if(Phase == 3)
		{
			if(!GameScript_Battle_Game.instance.Skill_2)
			{
				Attack_Update();
				MoveThis_Right_Left();
			}
			
		}
		return;
	}

	void MoveThis_Right_Left()
	{
		Stream_RL_Time += Time.deltaTime;
		// Every RL_Time seconds a new State is drawn; int Random.Range excludes its upper bound,
		// so State is 0 (hold), 1 (right) or 2 (left).
		if(Stream_RL_Time >= RL_Time)
		{
			State = Random.Range(0,3);
			Stream_RL_Time = 0.0f;
		}
		
		switch (State)
		{
		case 0:
			break;

		case 1:
			// Movement stops once x passes 1 or -1, keeping the boss near the centre, though one
			// frame's step can carry it slightly past.
			if(transform.position.x < 1)
			{
				transform.Translate(Vector3.right * Speed_Move_RL * Time.deltaTime);
			}
			break;

		case 2:
			if(transform.position.x >- 1)
			{
				transform.Translate(Vector3.left * Speed_Move_RL * Time.deltaTime);
			}
			break;
		}
	}

	void Attack_Update()
	{
		at_speed_stream += Time.deltaTime;
		if(at_speed <= at_speed_stream)
		{
			Shot();
			at_speed_stream = 0.0f;
		}
	}

	void Shot()
	{
		// Integer division: with Max_Hp 5000 and Bim_Persent 50, each bullet gets 100 Hp, which is
		// passed to the spawned object's SetHp.
		int bullethp_ = Max_Hp / Bim_Persent;
		for(int i=0;i<Bim_Pos.Length;i++)
		{
			GameObject Bim_Pc = Instantiate(Bim,Bim_Pos[i].transform.position,Bim_Pos[i].transform.rotation) as GameObject;
			Bim_Pc.SendMessage("SetHp",bullethp_, SendMessageOptions.DontRequireReceiver);
			if(Bim_Ef)
			{
				Instantiate(Bim_Ef,Bim_Pos[i].transform.position,transform.rotation);
			}
		}
	}

	
	

	IEnumerator WaitNowPos()
	{
		Phase = 2;
		yield return new WaitForSeconds(WaitTime);
		Phase = 3;
	}

	

	public void Damaged(int Damage_)
	{
		if(visible_this)
		{
			if(Phase != 0)
			{
				Hp -= Damage_;
				
				
				StartCoroutine("RGBIMG");
				if(Hp <= 0)
				{
					Death_This();
					
		
				}
			}
		
			
		}
		
	}

	void Death_This()
	{
		visible_this = false;
		DropItem();
		Mission_Manager.instance.Die_Monster_Boss();
		OB_UNDEAD.SetActive(false);
		OB_ACTIVE.SetActive(false);
		OB_DEATH.SetActive(true);
	}

	void DropItem()
	{
		// Gems are spread over at most eleven pickups: 7 gems give seven pickups of 1, while 23
		// give ten pickups of 2 plus one of 3.
		int total_gem = Drop_Redgemnumb_;
		if(total_gem < 10)
		{
			for(int i=0;i<total_gem;i++)
			{
				GameObject Ob_Item_Cp = Instantiate(InGameObManager.instance.Ob_Item[6],transform.position,transform.rotation) as GameObject;
				Ob_Item_Cp.SendMessage("GetNum_",1, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			int per_drop = total_gem / 10;
			int rest_gem = total_gem % 10;

			for(int i=0;i<10;i++)
			{
				GameObject Ob_Item_Cp = Instantiate(InGameObManager.instance.Ob_Item[6],transform.position,transform.rotation) as GameObject;
				Ob_Item_Cp.SendMessage("GetNum_",per_drop, SendMessageOptions.DontRequireReceiver);
			}

			if(rest_gem > 0)
			{
				GameObject Ob_Item_Cp = Instantiate(InGameObManager.instance.Ob_Item[6],transform.position,transform.rotation) as GameObject;
				Ob_Item_Cp.SendMessage("GetNum_",rest_gem, SendMessageOptions.DontRequireReceiver);
			}
		}

		int mat_index1 = Mission_Manager.instance.material_1_Index;
		int persent1 = Mission_Manager.instance.material_1_Persent;
		int mat_index2 = Mission_Manager.instance.material_2_Index;
		int persent2 = Mission_Manager.instance.material_2_Persent;

		// Rolls run from 1 to 10000, so chances are in hundredths of a percent; the bonus adds
		// GetPlanetData(9) percent of the base, e.g. base 500 with 20 gives 600, a 6% chance.
		int randompersent1 = Random.Range(1,10001);
		int randompersent2 = Random.Range(1,10001);
		int bonuspersent1 = (int)(persent1 * DataBaseScript.instance.GetPlanetData(9) * 0.01f) ;
		int bonuspersent2 = (int)(persent2 * DataBaseScript.instance.GetPlanetData(9) * 0.01f) ;

		if(randompersent1 <= persent1 + bonuspersent1)
		{
			GameObject Ob_Item_Sp_Cp = Instantiate(InGameObManager.instance.Ob_Item_Ship,transform.position,transform.rotation) as GameObject;
			Ob_Item_Sp_Cp.SendMessage("GetIndex_",mat_index1, SendMessageOptions.DontRequireReceiver);

		}

		if(randompersent2 <= (persent2+bonuspersent2) )
		{
			GameObject Ob_Item_Sp_Cp = Instantiate(InGameObManager.instance.Ob_Item_Ship_0,transform.position,transform.rotation) as GameObject;
			Ob_Item_Sp_Cp.SendMessage("GetNum_",mat_index2, SendMessageOptions.DontRequireReceiver);
		}	

	}

	IEnumerator RGBIMG()
	{
		
		ThisSprite.color=Color.red;
		yield return new WaitForSeconds(0.1f);
		ThisSprite.color=Color.white;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "PLANET")
		{
			// end_hit makes the crash fire once; clearing visible_this stops movement and makes
			// later Damaged calls do nothing.
			if(!end_hit)
			{
				other.gameObject.SendMessage("Damaged_Crash",999, SendMessageOptions.DontRequireReceiver);
				end_hit = true;
				visible_this = false;
				
			}
			
		}
	}
	
	
	
	
}
