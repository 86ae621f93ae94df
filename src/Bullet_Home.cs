/*
 * A container projectile that destroys itself after DesTime and passes its damage and a size
 * factor on to the objects in bim_in_ob.
 */
using UnityEngine;
using System.Collections;

public class Bullet_Home : MonoBehaviour {
	
	private float SIZEUP = 1F;
	
	public GameObject[] bim_in_ob;
	
	public float DesTime;
	
	public int Damage;
	
	public bool Laser;
	
	public void SetDamage(int damageget_)
	{
		Damage = damageget_;
	}
	
	public void SetDamage_Skill(int damageget_)
	{
		Damage = damageget_;
	}
	
	public void Set_Sizeup(float getsize_)
	{
		SIZEUP = getsize_;
		
		// Each child gets the Damage held at this moment, so SetDamage must run before Set_Sizeup
		// for the children to receive it.
		for(int i=0; i<bim_in_ob.Length;i++)
		{
			bim_in_ob[i].SendMessage("SetDamage_Skill",Damage,SendMessageOptions.RequireReceiver);
			bim_in_ob[i].SendMessage("Set_Sizeup",SIZEUP,SendMessageOptions.RequireReceiver);
		}
	}
	
	// Use this for initialization
	void Start () {
		Destroy(gameObject,DesTime);
	}
	
	IEnumerator DesThisOb()
	{
		
		Destroy(gameObject);
		
		return null;


	}
	
	
}
