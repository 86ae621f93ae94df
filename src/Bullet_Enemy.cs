/*
 * An enemy projectile that gets one push along its own down direction when it starts and expires
 * after DesTime seconds. It damages a PLANET-tagged object it touches, and it can itself be shot
 * down through its Hp.
 */
using UnityEngine;
using System.Collections;

public class Bullet_Enemy : MonoBehaviour {

	public float DesTime;
	
	public float Speed;
	public int Damage;

	

	public GameObject FX_HIT;
	[HideInInspector]public bool SIZEUP_BOOL;
	public int Hp = 10;

	float SIZEUP = 1;

	public void SetHp(int sethp_)
	{
		Hp = sethp_;
	}

	/// <summary>
	/// Private, so it is reached by name through SendMessage; Hp at or below zero spawns FX_HIT and
	/// destroys the bullet.
	/// </summary>
	void Damaged(int getdam_)
	{
		Hp -= getdam_;
		if(Hp <= 0)
		{
			DesThisOb_With_FX();
		}
	}

	public void SetDamage(int damageget_)
	{
		Damage = damageget_;
	}

	void Start () {

		GetComponent<Rigidbody2D>().AddForce(transform.up * Speed * -1);
		Destroy(gameObject,DesTime);
	}

    
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "PLANET")
		{
				
			other.gameObject.SendMessage("Damaged",Damage, SendMessageOptions.DontRequireReceiver);
			Instantiate(FX_HIT,transform.position,transform.rotation);
			Destroy(gameObject);
		}
	}

	IEnumerator DesThisOb()
	{
		
		Destroy(gameObject);
		return null;
		
	}


	void DesThisOb_With_FX()
	{
		Instantiate(FX_HIT,transform.position,transform.rotation);
		Destroy(gameObject);
	}
}
