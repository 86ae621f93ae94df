/*
 * A dropped pickup. It gets a random push on spawn, optionally homes on the "Player" object after
 * Mag_Time, and removes itself after 20 seconds. When it touches a collider tagged TURRET, it
 * credits a reward chosen by TYPE_ITEM and Num to the game scripts and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Item_Ob : MonoBehaviour {
	public enum TYPETHIS
	{
		SLIVER,
		GOLD,
		REDGEM,
		BLUEGEM,
		SKILL,
		EARTH,
        SHIP_SOUL,
        SHIP_PIECE
	}
	
	public int Num;
	public TYPETHIS TYPE_ITEM;
	bool Mag;
	GameObject playerob;
	public bool Mag_On;
	public float Mag_Time=2.0f;
	Vector3 pos=new Vector3(0,0,0);
	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its upper bound, so the x force is 10 to 49 and the y
		// force is -30 to 29.
		gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(10,50),Random.Range(-30,30)));
		playerob=GameObject.Find("Player");
		if(Mag_On)
		{
			StartCoroutine("WaitMagOn");
		}
		Destroy (gameObject,20.0f);
	}

	IEnumerator WaitMagOn()
	{
		yield return new WaitForSeconds(Mag_Time);
		Mag=true;
		yield break;
	}

	// Update is called once per frame
	void Update () {
		if(Mag)
		{
			pos=playerob.transform.position;
			// Each frame closes 15% of the remaining distance to the player, so how fast it homes
			// depends on the frame rate.
			transform.position=Vector3.Lerp(gameObject.transform.position,pos,0.15f);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="TURRET")
		{
			// SHIP_SOUL and SHIP_PIECE reach the default case: no reward is given, but the item is
			// still destroyed below. A SKILL item with a Num other than 1 to 3 grants no skill but
			// still plays the effect.
			switch(TYPE_ITEM)
			{
			case TYPETHIS.SKILL:
				switch(Num)
				{
				case 1:
					GameScript_Main.instance.Skillitemget(1);
					break;
				case 2:
					GameScript_Main.instance.Skillitemget(2);
					break;
				case 3:
					GameScript_Main.instance.Skillitemget(3);
					break;
				}
				GameScript_Main.instance.GetItem_FX();
				break;
			case TYPETHIS.BLUEGEM:
				GameScript_Main.instance.bluegem+=Num;
				break;
			case TYPETHIS.REDGEM:
				GameScript_Battle_Game.instance.get_redgem(Num);
				GameScript_Battle_Game.instance.GetItem_FX();
				break;
			case TYPETHIS.GOLD:
				GameScript_Main.instance.get_gold(Num);
				GameScript_Main.instance.GetItem_FX();
				break;
			case TYPETHIS.SLIVER:
				GameScript_Main.instance.get_sliver(Num);
				GameScript_Main.instance.GetItem_FX();
				break;
			case TYPETHIS.EARTH:
				GameScript_Battle_Game.instance.get_planet(Num);
				GameScript_Battle_Game.instance.GetItem_FX();
				break;
			default:
				break;
			}
			Destroy (gameObject);
		}
		// A MAG collider starts homing at once, even when Mag_On is false.
		if(other.tag=="MAG")
		{
			Mag=true;
		}
	}

	public void GetNum_(int getnumb_)
	{
		Num=getnumb_;
	}
}
