using UnityEngine;

// Music chosen by PlayerPrefs "bgm" (0 loading, 1 game), muted by "bgmoff"; effect source muted by "effectoff".
public class BGM_MANAGER : MonoBehaviour
{
	public static BGM_MANAGER instance;
	public AudioSource Audio_Bgm;
	public AudioSource Audio_Effect;
	public AudioClip[] Bgm_Clip;
	int Now_Bgm = -1;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	// loading.cs only sets the "bgm" key, so a change of it is picked up here.
	void Update()
	{
		if (PlayerPrefs.GetInt("bgm") != Now_Bgm)
			SetBgm();
	}

	public void SetBgm()
	{
		Now_Bgm = PlayerPrefs.GetInt("bgm");
		Audio_Bgm.clip = Bgm_Clip[Now_Bgm];
		Audio_Bgm.Play();
		Audio_Bgm.mute = PlayerPrefs.GetInt("bgmoff") != 0;
		Audio_Effect.mute = PlayerPrefs.GetInt("effectoff") != 0;
	}
}
