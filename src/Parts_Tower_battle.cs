/*
 * Fires one turret's projectiles during battle. SetTurretInput loads the damage, the seconds
 * between shots and a projectile prefab, and derives an attack-speed multiplier. Each frame, while
 * GameScript_Battle_Game is in the Act state and Active_This is set, Update calls Shot. Shot
 * advances a timer and, once it passes the interval, runs one of four spawn routines that clone
 * Ob_Bim at Pos_Bim and send it the damage and main-turret messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Parts_Tower_battle : MonoBehaviour {

	float CorWaitTime = 0.01f;

	public bool Laser;
	
	public int Damage;
	public float at_speed;

	float at_speed_Stream;

	public GameObject Ob_Bim;

	public GameObject[] 	Ob_Bim_All;

	public Transform Pos_Bim;

	public bool Active_This = true;
	
	public bool Main_Turret;
	public bool Main_Turret_Battle;

	float AS_PLUS = 1f;

	void Start()
		{
		at_speed_Stream = 0;
		}
	
	

	void SetActive_Turret(bool onoff_)
		{
		Active_This = onoff_;

		if(Active_This)
			{
			Pos_Bim.gameObject.SetActive(true);
			}
		else
					{
			Pos_Bim.gameObject.SetActive(false);
					}

		}


						

	/// <summary>
	/// Element 0 is the damage, truncated to int, and element 1 the interval. Element 2 indexes
	/// Ob_Bim_All, clamped to the last entry: with four prefabs, an input of 5 selects index 3.
	/// </summary>
	public void SetTurretInput(float[] getfloatdata_)
		{
		//0 0 = damage 0 1 = at_speed
		//0 2 = Ob_Bim;

		Damage = (int)getfloatdata_[0];
		at_speed = getfloatdata_[1];
		int maxbim_ = Ob_Bim_All.Length-1;
		int nowbim_ = 0;

		if(maxbim_ <= (int)getfloatdata_[2])
			{
			nowbim_ = maxbim_;
			}
		else
			{
			nowbim_ = (int)getfloatdata_[2];
			}

		Ob_Bim = Ob_Bim_All[nowbim_];

		// The attack-speed percent becomes a timer multiplier: 20 gives 1.2, so a 1.0 s interval
		// fires after about 0.83 s.
		AS_PLUS = 1f+(1f*DataBaseScript.instance.Get_Attack_Speed_Persent_All()*0.01f);
		}
	
	// Update is called once per frame
	void Update () 
		{
				// The muzzle is shown only while GameState is 0 and the turret is active. Parented
				// lasers are hidden with it.
				if(GameScript_Battle_Game.instance.GameState == GameState.Act)
					{
					// Reapplied every frame, so the muzzle always follows Active_This while in the
					// Act state.
					Pos_Bim.gameObject.SetActive(Active_This);
		
						if(Active_This)
							{
									Shot();
							}
						else
							{
						
							}
					}
				else
					{
					Pos_Bim.gameObject.SetActive(false);
					}
		}

	void Shot()
		{
		// The timer drops back to 0 after each shot, discarding any overshoot. With Skill_1
		// active, the threshold is divided by S1_FIRERATE and the 2X routines spawn projectiles at
		// 1.5 scale.
		at_speed_Stream += Time.deltaTime * AS_PLUS;

		if(GameScript_Battle_Game.instance.Skill_1)
			{
			if(at_speed_Stream >= at_speed/GameScript_Battle_Game.instance.S1_FIRERATE)
				{
				if(!Laser) StartCoroutine("Shot_2X_Normal");
				else StartCoroutine("Shot_2X_Laser");


				at_speed_Stream = 0;
				}

			}
		else
			{
			if(at_speed_Stream >= at_speed)
				{

				if(!Laser) StartCoroutine("Shot_Normal");
				else StartCoroutine("Shot_Laser");


				at_speed_Stream = 0;
				}

			}
		}


	IEnumerator Shot_2X_Laser()
		{
		GameObject bullet_ = Instantiate(Ob_Bim,Pos_Bim.position,transform.rotation) as GameObject;
		


		// DontRequireReceiver lets prefabs without these handlers ignore the messages;
		// main_shot_battle goes out only when Main_Turret is also set.
		bullet_.SendMessage("SetDamage",Damage,SendMessageOptions.DontRequireReceiver);

		


		if(Main_Turret)
			{
			bullet_.SendMessage("main_shot",SendMessageOptions.DontRequireReceiver);

			if(Main_Turret_Battle)
				bullet_.SendMessage("main_shot_battle",SendMessageOptions.DontRequireReceiver);
			}

		bullet_.transform.localScale = new Vector3(1.5f,1.5f,1.5f);

		// Parenting keeps the laser on the muzzle, so it is hidden whenever Update deactivates
		// Pos_Bim.
		bullet_.transform.parent = Pos_Bim.transform;

		return null;
		}

	IEnumerator Shot_2X_Normal()
		{
		GameObject bullet_ = Instantiate(Ob_Bim,Pos_Bim.position,transform.rotation) as GameObject;
		


		bullet_.SendMessage("SetDamage",Damage,SendMessageOptions.DontRequireReceiver);

		

		if(Main_Turret)
			{
			bullet_.SendMessage("main_shot",SendMessageOptions.DontRequireReceiver);

			if(Main_Turret_Battle)
				bullet_.SendMessage("main_shot_battle",SendMessageOptions.DontRequireReceiver);
			}

		bullet_.transform.localScale = new Vector3(1.5f,1.5f,1.5f);

		return null;
		}
	
	
	
	

	
	IEnumerator Shot_Laser()
		{
		GameObject bullet_ = Instantiate(Ob_Bim,Pos_Bim.position,transform.rotation) as GameObject;
		


		bullet_.SendMessage("SetDamage",Damage,SendMessageOptions.DontRequireReceiver);

		


		if(Main_Turret)
			{
			bullet_.SendMessage("main_shot",SendMessageOptions.DontRequireReceiver);
			
			
			if(Main_Turret_Battle)
				bullet_.SendMessage("main_shot_battle",SendMessageOptions.DontRequireReceiver);
			}
		
		bullet_.transform.parent = Pos_Bim.transform;
		
		return null;
		}
	
	IEnumerator Shot_Normal()
		{
		GameObject bullet_ = Instantiate(Ob_Bim,Pos_Bim.position,transform.rotation) as GameObject;

		bullet_.SendMessage("SetDamage",Damage,SendMessageOptions.DontRequireReceiver);

		if(Main_Turret)
			{
			bullet_.SendMessage("main_shot",SendMessageOptions.DontRequireReceiver);

			if(Main_Turret_Battle)
				bullet_.SendMessage("main_shot_battle",SendMessageOptions.DontRequireReceiver);
			}
		
		return null;

		}
	

}
