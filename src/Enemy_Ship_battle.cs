/*
 * A level-scaled enemy ship that descends to a random height, waits, fires once, then fires
 * Ob_Enemy_Bim[0] every at_speed seconds while the Skill_2 freeze is off. SetLv fills Hp, the
 * silver reward and the drop chances from DataBaseScript. Damaged updates an optional Hp bar and
 * flashes the sprite; on death it pays silver, shows a reward popup and destroys the ship.
 * CheckDefault removes the ship whenever the battle UI signals that all enemies should be cleared.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Ship_battle : MonoBehaviour {
	public SpriteRenderer ThisSprite;
	
	public int Lv = 0;
	public int Hp = 0;
	[HideInInspector]public int Max_Hp = 0;
	float hp_float = 0.0f;
	
	
	public float Speed_Down = 0.0f;
	public float WaitTime=0.0f;

	public float at_speed = 2.5f;
	float at_speed_stream = 0.0f;

	[HideInInspector]public int getsliver = 0;
	[HideInInspector]public int getredgem = 0;
	[HideInInspector]public int redgem_persent = 0;
	[HideInInspector]public int getplanet = 0;
	[HideInInspector]public int planet_persent = 0;
	
	public bool BarExist = false;
	
	public GameObject FX_DIE;
	public GameObject Ob_Bar;
	public Transform Bar_Size;

	int Phase = 0; 
	float StopYPos = 0.0f;
	
	public GameObject EF_SKILL2;

	float Speed_Down_N = 0.0f;
	float Speed_Down_Cold = 0.0f;

	public void SetLv(int GetLv_)
	{
		Lv = GetLv_;
		SetEnemyData();
	}


	void SetEnemyData()
	{
		Hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Hp,Lv);
		getsliver = DataBaseScript.instance.Get_Silver_by_Hp(Hp);
		getredgem = 1;
		getplanet = 1;
		redgem_persent = DataBaseScript.instance.Get_Drop_Persent_Redgem_by_enemy();
		planet_persent = DataBaseScript.instance.Get_Drop_Persent_planet_by_enemy();

		Max_Hp = Hp;
		// Integer half bonus: 25 silver becomes 25 + 12 = 37.
		if(GameScript_Battle_Game.instance.GI_ACTIVE[3])
		{
			getsliver += getsliver/2;
		}
		
	}

	void Start()
	{
	
		Phase = 0;
		// Float Random.Range gives each ship its own stop height between 0.8 and 1.3.
		StopYPos = Random.Range(0.8f,1.3f);
		
		Speed_Down_N = Speed_Down;
		Speed_Down_Cold = 0.0f;
	}

	void Update()
	{
		if(GameScript_Battle_Game.instance.GameState == GameState.Act)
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

		// This runs outside the GameState check, so the clear signal removes the ship even when
		// GameState is not Act.
		CheckDefault();
	}

	void CheckDefault()
	{
		if(Game_Battle_UI.instance.cleargame_desall_enemy)
		{
			StartCoroutine("DesThisOb");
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
					transform.Translate(Vector3.down * Speed_Down * Time.deltaTime);
				}
				
			}
			else
			{
				Phase = 1;
			}
		}
		else if(Phase == 1)
		{
			// WaitNowPos switches to Phase 2 before yielding, so it is started once; after
			// WaitTime it fires immediately, so the first shot does not wait for at_speed.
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
			}

		}
		return;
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
		
		Instantiate(InGameObManager.instance.Ob_Enemy_Bim[0],transform.position,transform.rotation);
	}
	
	

	IEnumerator WaitNowPos()
	{
		Phase = 2;
		yield return new WaitForSeconds(WaitTime);
		Shot();
		Phase = 3;
	}

	void SetHpBar()
	{
		if(BarExist)
		{
			// The bar's x scale is the Hp fraction, e.g. 30 of 120 Hp gives 0.25.
			hp_float = (float)Hp / (float)Max_Hp;
			
			Bar_Size.localScale = new Vector3(hp_float,1,1);
		}
		
	}

	void DropItem()
	{
		// The roll is 1 to 100 because int Random.Range excludes 101. MODE 0 compares it with
		// redgem_persent for Ob_Item[1], and MODE 1 compares it with planet_persent for
		// Ob_Item[6]; e.g. a chance of 15 drops on rolls 1 to 15.
		int GetRandomPersent = Random.Range(1,101);
		if(Mission_Manager.instance.MODE == 0)
		{
			if(GetRandomPersent <= redgem_persent)
			{
				GameObject Ob_Item_Cp = Instantiate(InGameObManager.instance.Ob_Item[1],transform.position,transform.rotation) as GameObject;
				Ob_Item_Cp.SendMessage("GetNum_",1, SendMessageOptions.DontRequireReceiver);
					
			}
		}
		else if(Mission_Manager.instance.MODE == 1)
		{
			if(GetRandomPersent <= planet_persent)
			{
				GameObject Ob_Item_Cp = Instantiate(InGameObManager.instance.Ob_Item[6],transform.position,transform.rotation) as GameObject;
				Ob_Item_Cp.SendMessage("GetNum_",1, SendMessageOptions.DontRequireReceiver);
			}
		}
	}


	public void Damaged(int Damage_)
	{
		// Destroy takes effect at the end of the frame, so later hits on a dead ship pay nothing.
		if(Hp <= 0)
			return;
		Hp -= Damage_;

		Ob_Bar.SetActive(true);
		SetHpBar();
		StartCoroutine("RGBIMG");
		if(Hp <= 0)
		{
			Instantiate(FX_DIE,transform.position,transform.rotation);
			GameScript_Battle_Game.instance.get_sliver(getsliver);
			// PlayerPrefs.GetInt returns 0 for a missing key, so the popup shows unless TQ has
			// been stored as nonzero.
			if(PlayerPrefs.GetInt("TQ") == 0)
			{
				GameObject Ob_Text_Pc = Instantiate(InGameObManager.instance.Ob_Text[2],transform.position,InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
				Ob_Text_Pc.SendMessage("SetTextData",getsliver, SendMessageOptions.DontRequireReceiver);
			}
			StartCoroutine("DesThisOb");
		}
	}

	IEnumerator RGBIMG()
	{
		
		ThisSprite.color=Color.red;
		yield return new WaitForSeconds(0.1f);
		ThisSprite.color=Color.white;
	}


	/// <summary>
	/// With no yield this is an ordinary method, so Destroy runs as soon as StartCoroutine calls
	/// it; Unity removes the object at the end of the frame.
	/// </summary>
	IEnumerator DesThisOb()
	{
		
		Destroy(gameObject);
		return null;
		
	}
	
}
