/*
 * The player's planet, which forwards hits to the battle game script and flashes red for 0.1
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Planet_Player : MonoBehaviour {
	
	public SpriteRenderer ThisSprite;
	
	private bool undead;
	
	// Use this for initialization
	void Start () {
		undead = false;
	}

	/// <summary>
	/// After a damaging hit, further Damaged calls are ignored for one second.
	/// </summary>
	void Damaged(int dam_)
	{
		if(undead==false)
		{
			GameScript_Battle_Game.instance.Get_Damage(dam_);
		
			StartCoroutine("TOUNDEAD");
			StartCoroutine("RGBIMG");
		}
		else
		{
			
		}
	}
	
	/// <summary>
	/// Crash damage bypasses that one-second window and does not start it.
	/// </summary>
	void Damaged_Crash(int dam_)
	{
		GameScript_Battle_Game.instance.Get_Damage(dam_);
		
		StartCoroutine("RGBIMG");
	}
	
	IEnumerator TOUNDEAD()
	{
		undead = true;
		
		yield return new WaitForSeconds(1F);
		
		undead = false;
	}
	
	IEnumerator RGBIMG()
	{
		ThisSprite.color = Color.red; 
		
		yield return new WaitForSeconds(0.1F);
		
		ThisSprite.color = Color.white;
	}
	
	
}
