/*
 * A level-scaled boss that moves straight down without stopping and can be damaged from the moment
 * SetLv arms it. It drops red-gem pickups on death and crashes into the planet on contact.
 * SetEnemyOb picks which of the ThisSprite children is shown, and the sprite at that same index is
 * the one flashed red on hits, so the index must be in range.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Boss_Planet : MonoBehaviour {
	
	public SpriteRenderer[] ThisSprite;
	public GameObject OB_ACTIVE;
	public GameObject OB_DEATH;
	public int Lv = 0;

	public int Hp = 0;
	[HideInInspector]public int Max_Hp = 0;

	public float Speed_Move= 0.0f;
	public int Drop_Redgemnumb_ = 0;

	bool end_hit = false;
	bool visible_this = false;

	public GameObject EF_SKILL2;
	public int nowboss_index = 1;
	
	
	
	
	 void Start()
	{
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

	public void SetEnemyOb(int boss_index_)
	{
		nowboss_index = boss_index_;
		// Hides every variant first so that only the chosen one stays visible.
		for(int i=0;i< ThisSprite.Length;i++)
		{
			ThisSprite[i].gameObject.SetActive(false);
		}
		ThisSprite[nowboss_index].gameObject.SetActive(true);

		
	}

	void SetEnemyData()
	{
	

		Hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Hp,Lv);
		
		
		Max_Hp =Hp;

		visible_this = true;


	
		OB_ACTIVE.SetActive(true);
		OB_DEATH.SetActive(false);

		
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
		
		if(!GameScript_Battle_Game.instance.Skill_2)
		{
			transform.Translate(Vector3.down * Speed_Move * Time.deltaTime);
		}
		
	}

	public void Damaged(int Damage_)
	{
		// Unlike the strafing boss, there is no phase here, so damage counts as soon as
		// visible_this is set.
		if(visible_this)
		{
			Hp -= Damage_;
			
			
			StartCoroutine("RGBIMG");
			if(Hp <= 0)
			{
				Death_This();
				

			}
			
			
		}
		
	}

	void Death_This()
	{
		visible_this = false;
		DropItem();
		Mission_Manager.instance.Die_Monster_Boss();
		OB_ACTIVE.SetActive(false);
		OB_DEATH.SetActive(true);
	}

	void DropItem()
	{
		int total_gem = Drop_Redgemnumb_;
		// This uses the same split as the other boss but with Ob_Item[1]: below 10 gems there is
		// one pickup each, otherwise ten pickups of total/10 plus one holding the remainder, e.g.
		// 34 gives ten of 3 and one of 4.
		if(total_gem < 10)
		{
			for(int i=0;i<total_gem;i++)
			{
				GameObject Ob_Item_Cp = Instantiate(InGameObManager.instance.Ob_Item[1],transform.position,transform.rotation) as GameObject;
				Ob_Item_Cp.SendMessage("GetNum_",1, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			int per_drop = total_gem / 10;
			int rest_gem = total_gem % 10;

			for(int i=0;i<10;i++)
			{
				GameObject Ob_Item_Cp = Instantiate(InGameObManager.instance.Ob_Item[1],transform.position,transform.rotation) as GameObject;
				Ob_Item_Cp.SendMessage("GetNum_",per_drop, SendMessageOptions.DontRequireReceiver);
			}

			if(rest_gem > 0)
			{
				GameObject Ob_Item_Cp = Instantiate(InGameObManager.instance.Ob_Item[1],transform.position,transform.rotation) as GameObject;
				Ob_Item_Cp.SendMessage("GetNum_",rest_gem, SendMessageOptions.DontRequireReceiver);
			}
		}

	}

	IEnumerator RGBIMG()
	{
		
		ThisSprite[nowboss_index].color=Color.red;
		yield return new WaitForSeconds(0.1f);
		ThisSprite[nowboss_index].color=Color.white;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "PLANET")
		{
			// Sends 999 through Damaged_Crash once; setting visible_this to false stops the
			// descent and ignores further damage.
			if(!end_hit)
			{
				other.gameObject.SendMessage("Damaged_Crash",999, SendMessageOptions.DontRequireReceiver);
				end_hit = true;
				visible_this = false;
			}
			
		}
	}
	
	
	
	
}
