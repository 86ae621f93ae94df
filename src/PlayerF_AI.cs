/*
 * A ship that wanders sideways. Every WaitTime seconds it picks a random state: 0 stays still, 1
 * drifts right, 2 drifts left, with x kept inside about ±1.38. It also relays activation and
 * turret settings to each of its Ob_Turret objects by SendMessage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerF_AI : MonoBehaviour {
	public float Speed;
	public float WaitTime;
	
	[HideInInspector]public int State=0;
    public GameObject[] Ob_Turret;
	// Use this for initialization
	void Start () {
		State=0;
		StartCoroutine("WaitNextState");
	}

    public void SetActive_Turret(bool getbool_)
    {
        for (int a = 0; a < Ob_Turret.Length; a++)
        {
            // RequireReceiver makes Unity log an error for any turret without a SetActive_Turret
            // handler.
            Ob_Turret[a].SendMessage("SetActive_Turret", getbool_, SendMessageOptions.RequireReceiver);

        }
    }
    public void SetTurretSetting(float[] getfloatdata_all)
    {
        for (int a = 0; a < Ob_Turret.Length; a++)
        {
            Ob_Turret[a].SendMessage("SetTurretInput", getfloatdata_all, SendMessageOptions.RequireReceiver);

        }
    }

	// Update is called once per frame
	void Update () {
		MoveThis();
	}

	void MoveThis()
	{
		switch(State)
		{
		case 0:
			break;
		case 1:
			// The bound is checked before moving, so one frame's step can carry the ship slightly
			// past 1.38.
			if(transform.position.x<1.38f)
			transform.Translate(Vector3.right*Speed*Time.deltaTime);
			break;
		case 2:
			if(transform.position.x>-1.38f)
			transform.Translate(Vector3.left*Speed*Time.deltaTime);
			break;
		}
	}

	IEnumerator WaitNextState()
	{
		yield return new WaitForSeconds(WaitTime);
		// The integer Random.Range excludes 3, so the state is 0, 1 or 2 with equal chance.
		State=Random.Range(0,3);
		// Restarts itself, so the loop runs for as long as the object keeps its coroutines alive.
		StartCoroutine("WaitNextState");
		yield break;
	}
}
