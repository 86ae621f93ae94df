/*
 * A player projectile. SetDamage rolls a critical hit and fixes Damage and the text style, Start
 * launches the shot, and OnTriggerEnter2D applies the hit when it meets an enemy. Ordinary shots
 * deal damage and may pierce, bomb shots spawn FX_HIT as an explosion carrying Damage, and lasers
 * deal damage without being removed. Skill_3 shots take their damage from skill data and are
 * removed only by their DesTime timer.
 */
using UnityEngine;
using System.Collections;

public class Bullet_S : MonoBehaviour {
	
	public float DesTime;
	public float Speed;
	
	public bool Bomb_Type;
	public bool Laser;
	public bool Skill_3;
	
	[HideInInspector]
	public bool Main_Turret;
	[HideInInspector]
	public bool Main_Turret_InBattle;
	
	private float SIZEUP = 1F;
	
	private int Cri_Index;
	private int Cri_Randomnumb;
	
	[HideInInspector]
	public bool SIZEUP_BOOL;
	
	private int randnumb_;
	
	public int Pentra_Persent;
	
	public int Damage;
	
	private int Damage_Max;
	
	public GameObject FX_HIT;
	
	public float Wait_Time_Shot;
	
	private int pluscri_skill_;
	
	public void Set_Pentra(int penpersent_)
	{
		Pentra_Persent = penpersent_;
	}
	
	public void Set_Sizeup(float getsize_)
	{
		SIZEUP_BOOL = true;
		
		SIZEUP = getsize_;
		
		if(Laser==true)
		{
			transform.localScale = new Vector3(SIZEUP,SIZEUP,1F);
		}
		
	}
	
	public void main_shot()
	{
		Main_Turret = true;
	}
	
	public void main_shot_battle()
	{
		Main_Turret_InBattle = true;
	}
	
	public void SetDamage(int damageget_)
	{
		if(DataBaseScript.instance.STATE_GAME==1)
		{
			if(GameScript_Main.instance.Skill_1==true)
			{
				pluscri_skill_ = 10000;
			}
		}
		else if(DataBaseScript.instance.STATE_GAME==2)
		{
			if(GameScript_Battle_Game.instance.Skill_1==true)
			{
				pluscri_skill_ = 10000;
			}
		}
		
		// The roll runs from 1 to 10000, so a crit chance given in percent is scaled by 100: for
		// 25 the threshold is 2500, which 2500 of the 10000 rolls reach. The Skill_1 bonus of
		// 10000 makes every roll pass.
		Cri_Randomnumb = Random.Range(1,10001);
		
		Damage_Max = DataBaseScript.instance.Get_Dam_Plus_Persent(damageget_);
		if(Cri_Randomnumb<=DataBaseScript.instance.Get_Cri_Persent_All()*100F + pluscri_skill_)
		{
			// Crit damage adds Get_Cri_Damage_All percent of the base: a base of 200 with 50 gives
			// 200 + 10000/100 = 300.
			Damage = Damage_Max + Damage_Max*DataBaseScript.instance.Get_Cri_Damage_All()/100;
			// Cri_Index also indexes Ob_Text, so 1 selects the crit text prefab and 0 the normal
			// one.
			Cri_Index = 1;
		}
		else
		{
			Damage = Damage_Max;
			Cri_Index = 0;
		}
	}
	
	public void SetDamage_Skill(int damageget_)
	{
		Damage = damageget_;
		Cri_Index = 0;
	}
	
	// Use this for initialization
	void Start () {
	
		if(Skill_3==true)
		{
			Damage = DataBaseScript.instance.Get_Data_Skill_Duration_Now(3);
		}
		
		// Non-laser shots are pushed along their up axis, either at once or after Wait_Time_Shot
		// seconds. Lasers are not pushed.
		if(Laser==false)
		{
			if(Wait_Time_Shot==0)
			{
				GetComponent<Rigidbody2D>().AddForce(transform.up * Speed);
			}
			else
			{
				StartCoroutine("Wait_Shot");	
			}
		}
		
		// The timed destroy removes every variant, including lasers and Skill_3 shots, which hits
		// never remove.
		Destroy(gameObject,DesTime);
		
	}
	
	IEnumerator Wait_Shot()
	{
		yield return new WaitForSeconds(Wait_Time_Shot);
		
		GetComponent<Rigidbody2D>().AddForce(transform.up * Speed);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		if(other.tag=="ENEMY")
		{
			Vector3 UITextPos = new Vector3( 0 , 0.2F , 0);
			
			// Main-turret shots report each enemy hit to either the main game script or the battle
			// game script, chosen by Main_Turret_InBattle.
			if(Main_Turret==true)
			{
				if(Main_Turret_InBattle==false)
				{
					GameScript_Main.instance.Skill_Stream_Hit();
				}
				else
				{
					GameScript_Battle_Game.instance.Skill_Stream_Hit();
				}
			}
			
			if(Laser==false)
			{
				if(Bomb_Type==false)
				{
					other.gameObject.SendMessage("Damaged",Damage,SendMessageOptions.RequireReceiver);
					Instantiate(FX_HIT,transform.position,transform.rotation);
					
					if(PlayerPrefs.GetInt("GQ")==0)
					{
						GameObject UI_T = Instantiate(InGameObManager.instance.Ob_Text[Cri_Index],transform.position+UITextPos,InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
						UI_T.SendMessage("SetTextData",Damage,SendMessageOptions.RequireReceiver);
					}
				}
				else
				{
					GameObject FX = Instantiate(FX_HIT,transform.position,transform.rotation) as GameObject;
					// The explosion object receives Damage through setdam, and it is scaled only
					// after Set_Sizeup has run.
					FX.gameObject.SendMessage("setdam",Damage,SendMessageOptions.RequireReceiver);
					
					if(SIZEUP_BOOL==true)
					{
						FX.transform.localScale = new Vector3(SIZEUP,SIZEUP,1F);
					}
				}
				
				Pentra_This();
				
			}
			else
			{
				other.gameObject.SendMessage("Damaged",Damage,SendMessageOptions.RequireReceiver);
				
				if(PlayerPrefs.GetInt("GQ")==0)
				{
					// Laser damage text is placed at the enemy's position rather than the shot's.
					GameObject UI_T = Instantiate(InGameObManager.instance.Ob_Text[Cri_Index],other.transform.position+UITextPos,InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
					UI_T.SendMessage("SetTextData",Damage,SendMessageOptions.RequireReceiver);
				}
			}
			
		}
		else if(other.tag=="DESBOX")
		{
			// Objects tagged DESBOX or ENEMY_SD remove ordinary shots but not lasers or Skill_3
			// shots.
			if(Laser==false)
			{
				if(Skill_3==false)
				{
					StartCoroutine("DesThisOb");
				}
			}
		}
		else if(other.tag=="ENEMY_SD")
		{
			if(Laser==false)
			{
				if(Skill_3==false)
				{
					StartCoroutine("DesThisOb");
				}
			}
		}

	}
	
	private void Pentra_This()
	{
		if(Skill_3==false)
		{
			// The roll runs from 1 to 100, so Pentra_Persent is the chance to pass through: with
			// 30, rolls 1 to 30 keep the shot and rolls 31 to 100 destroy it.
			randnumb_ = Random.Range(1,101);
			
			if(randnumb_<=Pentra_Persent)
			{
			}
			else
			{
				StartCoroutine("DesThisOb");
			}
		}
		else
		{

		}
	}
	
	IEnumerator DesThisOb()
	{
		
		Destroy(gameObject);
		
		return null;


	}
	
	
}
