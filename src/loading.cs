/*
 * Waits Time_Next seconds, then loads NextScene once and sets "bgm" to 0. Start resets timeScale
 * to 1 because the scaled deltaTime drives the wait and would never advance at 0.
 */
using UnityEngine;

public class loading : MonoBehaviour {
	
	private float streamtime;
	public float Time_Next;
	public string NextScene;
	bool can_load;
	
	void Start()
	{
		Time.timeScale = 1.0f;
		PlayerPrefs.SetInt ("bgm", 0);// 음악
		streamtime = 0;
		can_load = true;
	}
	
	void Update () {	
		streamtime += Time.deltaTime;
		
		if(streamtime >= Time_Next && can_load)
		{
			Application.LoadLevel (NextScene);
			can_load = false;
		}
	}
}
