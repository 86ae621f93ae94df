/*
 * A lobby singleton that plays a purchase effect at the mouse position. EF_BUY moves POS_EF to the
 * mouse's world position and spawns UI_EF[0] under it at local origin and unit scale.
 */
using UnityEngine;

public class LobbyObManager : MonoBehaviour {
	
	public static LobbyObManager instance;
	
	public GameObject[] UI_EF;
	public GameObject POS_EF;
	
	void Awake()
	{
		instance = this;
	}
	
	public void EF_BUY()
	{
		Vector3 mousepos_ = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
		POS_EF.transform.position = mousepos_;
		GameObject EF = Instantiate(UI_EF[0]) as GameObject;
		EF.transform.parent = POS_EF.transform;
		EF.transform.localPosition = new Vector3(0,0,0);
		EF.transform.localScale = new Vector3(1,1,1);
	}
	

}
