/*
 * Holds prefab and object references for the in-game scene. It exposes them through a static
 * instance that is set in Awake, so other scripts can read it from Start.
 */
using UnityEngine;

public class InGameObManager : MonoBehaviour {
	public static InGameObManager instance;
	public GameObject[] Ob_Item;
	public GameObject Ob_Item_Ship;
	public GameObject Ob_Item_Ship_0;
	public GameObject[] Ob_Skill;
	public GameObject[] Ob_Skill_Click;
	public GameObject[] Ob_Text;
	public GameObject[] Ob_UI;
	public GameObject[] ob_EF_2D;
    public GameObject[] Ob_Enemy_Bim;

	void Awake(){
		instance=this;
	}

}
