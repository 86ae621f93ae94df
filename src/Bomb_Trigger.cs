/*
 * Deals an explosion's damage to enemies. The collider is live only for C_Destime seconds after
 * the object spawns. Each enemy that enters it in that window receives Damage and, when the "GQ"
 * preference is 0, a floating damage number.
 */
using UnityEngine;
using System.Collections;

public class Bomb_Trigger : MonoBehaviour {
	
	[HideInInspector]
	public int Damage;
	public float C_Destime = 0.5F;
	public Collider2D Collider_;
	
	public bool normal_bomb;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("WaitDesCollider");
	}
	
	/// <summary>
	/// With the default 0.5 the blast can hit for half a second, and enemies that enter after that
	/// are unaffected.
	/// </summary>
	IEnumerator WaitDesCollider()
	{
		Collider_.enabled = true;
		
		yield return new WaitForSeconds(C_Destime);
		
		Collider_.enabled = false;
	}
	
	public void setdam(int setdam_)
	{
		Damage = setdam_; 
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		if(other.tag=="ENEMY")
		{
			Vector3 UITextPos = new Vector3( 0 , 0.2F , 0);
			other.gameObject.SendMessage("Damaged",Damage,SendMessageOptions.RequireReceiver);
			
			if(PlayerPrefs.GetInt("GQ")==0)
			{
				if(normal_bomb==false)
				{
					// Bombs that are not normal use text prefab 3 and normal ones use prefab 0,
					// but both branches take their rotation from prefab 0.
					GameObject UI_T = Instantiate(InGameObManager.instance.Ob_Text[3],other.transform.position+UITextPos,InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
					UI_T.SendMessage("SetTextData",Damage,SendMessageOptions.RequireReceiver);
				}
				else
				{
					GameObject UI_T = Instantiate(InGameObManager.instance.Ob_Text[0],other.transform.position+UITextPos,InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
					UI_T.SendMessage("SetTextData",Damage,SendMessageOptions.RequireReceiver);
				}
			}
		}
	}
	
	

}
