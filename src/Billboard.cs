/*
 * Turns this object to face along the main camera's forward direction, either once at start or
 * every frame when ONCE_BILL is off.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
	public bool ONCE_BILL;

	void Start()
	{
		if(ONCE_BILL == true)
		{billboarding();}
	}

	void Update()
	{
		if(ONCE_BILL == false)
		{billboarding();}
	}
	
	void billboarding()
	{
		Vector3 v = Camera.main.transform.forward; transform.rotation = Quaternion.LookRotation(v);
	}
}
