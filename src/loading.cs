using UnityEngine;

public class loading : MonoBehaviour {
	
	private float streamtime;
	public float Time_Next;
	public string NextScene;
	bool boolscene;
	
	void Start()
	{
		Time.timeScale = 1.0f;
		PlayerPrefs.SetInt ("bgm", 0);// 음악
		streamtime = 0;
		boolscene = true;
	}
	
	void Update () {	
		streamtime += Time.deltaTime;
		
		if(streamtime >= Time_Next && boolscene)
		{
			Application.LoadLevel (NextScene);
			boolscene = false;
		}
	}
}
