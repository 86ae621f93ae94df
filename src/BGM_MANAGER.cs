using UnityEngine;

// Music chosen by PlayerPrefs "bgm" (0 loading, 1 game), muted by "bgmoff"; effect source muted by "effectoff".
public class BGM_MANAGER : MonoBehaviour
{
	public static BGM_MANAGER instance;
	public AudioSource Audio_Bgm;
	public AudioSource Audio_Effect;
	public AudioClip[] Bgm_Clip;

	// A new 0_Logo makes this again: the newer one replaces the kept one.
	void Awake()
	{
		if (instance != null)
			Destroy(instance.gameObject);
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	// Btn_BGM only sets "bgmoff" (and refreshes InGameBgm), so the music's mute follows the key here.
	void Update()
	{
		Audio_Bgm.mute = PlayerPrefs.GetInt("bgmoff") != 0;
	}

	public void SetBgm()
	{
		Audio_Bgm.clip = Bgm_Clip[PlayerPrefs.GetInt("bgm")];
		Audio_Bgm.Play();
		Audio_Bgm.mute = PlayerPrefs.GetInt("bgmoff") != 0;
		Audio_Effect.mute = PlayerPrefs.GetInt("effectoff") != 0;
	}
}
