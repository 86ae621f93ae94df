/*
 * A level-scaled falling stone that moves straight down while the Skill_2 freeze is off and takes
 * hits through Damaged. It is removed by dying, by touching the PLANET-tagged object or by the
 * battle UI's clear signal. On death it pays silver, may show a popup and rolls one item drop
 * chosen by the mission MODE. Hp starts as the inspector base, which SetLv scales by Lv before the
 * silver reward is derived from it.
 */
using UnityEngine;
using System.Collections;

public class Enemy_stone_battle : MonoBehaviour {
	public SpriteRenderer ThisSprite;
	
	public int Lv = 0;
	public int Hp = 0;
	[HideInInspector]public int Max_Hp = 0;
	float hp_float = 0.0f;
	public int Damage = 1;
	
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
		// Silver is derived from the scaled Hp, so it grows with Lv; unlike the ship, no GI_ACTIVE
		// bonus is added.
		Hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Hp,Lv);
		getsliver = DataBaseScript.instance.Get_Silver_by_Hp(Hp);
		getredgem = 1;
		getplanet = 1;
		redgem_persent = DataBaseScript.instance.Get_Drop_Persent_Redgem_by_enemy();
		planet_persent = DataBaseScript.instance.Get_Drop_Persent_planet_by_enemy();

		Max_Hp = Hp;
		
	}

	void Start()
	{
	
		Phase = 0;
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

		CheckDefault();
	}

	void CheckDefault()
	{
		// This is checked every frame regardless of GameState, so the clear signal removes the
		// stone even when GameState is not Act.
		if(Game_Battle_UI.instance.cleargame_desall_enemy)
		{
			StartCoroutine("DesThisOb");
		}
	}

	void MoveThis()
	{
		// There is no stop height or phase: the stone keeps falling until it reaches the planet.
		if(!GameScript_Battle_Game.instance.Skill_2)
		{
		
			transform.Translate(Vector3.down * Speed_Down * Time.deltaTime);
		}
		
			
	}

	void SetHpBar()
	{
		if(BarExist)
		{
			// Fraction of remaining Hp, e.g. 45 of 60 gives an x scale of 0.75.
			hp_float = (float)Hp / (float)Max_Hp;
			
			Bar_Size.localScale = new Vector3(hp_float,1,1);
		}
		
	}

	void DropItem()
	{
		// The roll is 1 to 100 inclusive; an item drops when the roll is at or below the chance
		// for the current MODE, and other MODE values drop nothing.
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
		// Destroy takes effect at the end of the frame, so later hits on a dead enemy pay nothing.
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

			// A missing TQ key reads as 0, so the silver popup is on by default.
			if(PlayerPrefs.GetInt("TQ") == 0)
			{
				GameObject Ob_Text_Pc = Instantiate(InGameObManager.instance.Ob_Text[2],transform.position,InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
				Ob_Text_Pc.SendMessage("SetTextData",getsliver, SendMessageOptions.DontRequireReceiver);
			}
			// Items drop only on a kill through Damaged, not when the stone hits the planet.
			DropItem();
			StartCoroutine("DesThisOb");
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
			// Contact with the planet deals Damage and removes the enemy without paying silver or
			// dropping items, even for a hit later in this frame.
			other.gameObject.SendMessage("Damaged",Damage, SendMessageOptions.DontRequireReceiver);
			Hp = 0;
			
			Instantiate(FX_DIE,transform.position,transform.rotation);
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// There is no yield, so calling this runs Destroy at once.
	/// </summary>
	IEnumerator DesThisOb()
	{
		
		Destroy(gameObject);
		return null;
		
	}
	
}
