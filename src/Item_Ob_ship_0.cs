/*
 * A ship-reward pickup that passes its Num to the battle script when it touches TURRET. It is
 * pushed on spawn, homes on "Player" after 2 seconds, and expires after 50 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Item_Ob_ship_0 : MonoBehaviour {
	
	public int Num;
	bool Mag;
	GameObject playerob;
	Vector3 pos=new Vector3(0,0,0);
	// Use this for initialization
	
	public void GetNum_(int getnumb_)
	{
		Num=getnumb_;
	}
	
	void Start () {
		gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(10,50),Random.Range(-30,30)));
		playerob=GameObject.Find("Player");
		StartCoroutine("WaitMagOn");
		Destroy (gameObject,50.0f);
	}
	
	IEnumerator WaitMagOn()
	{
		yield return new WaitForSeconds(2.0f);
		Mag=true;
		yield break;
	}
	
	// Update is called once per frame
	void Update () {
		if(Mag)
		{
			pos=playerob.transform.position;
			transform.position=Vector3.Lerp(gameObject.transform.position,pos,0.15f);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="TURRET")
		{		
			// Num is 0 unless GetNum_ has been called before the pickup is collected.
			GameScript_Battle_Game.instance.get_mship_0(Num);
			GameScript_Battle_Game.instance.GetItem_FX();
			Destroy (gameObject);
		}
		if(other.tag=="MAG")
		{
			Mag=true;
		}
	}

}
