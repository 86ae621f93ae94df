/*
 * A ship pickup. It is pushed randomly on spawn, always starts homing on "Player" after 2 seconds,
 * and expires after 50 seconds. When it touches TURRET, it grants a ship and destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Item_Ob_ship : MonoBehaviour {
	
	public int Num;
	bool Mag;
	GameObject playerob;
	public GameObject[] Ob_Ship_Icon;
	Vector3 pos=new Vector3(0,0,0);
	// Use this for initialization

	public void GetIndex_(int getnumb_)
	{
		Num=getnumb_;
		for(int a=0;a<Ob_Ship_Icon.Length;a++)
		{
			Ob_Ship_Icon[a].SetActive(false);
		}
		Ob_Ship_Icon[Num].SetActive(true);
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
			// Always grants a count of 1; Num only selects the icon.
			GameScript_Battle_Game.instance.get_mship(1);
			GameScript_Battle_Game.instance.GetItem_FX();
			Destroy (gameObject);
		}
		if(other.tag=="MAG")
		{
			Mag=true;
		}
	}

}
