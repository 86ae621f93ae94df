/*
 * Plays one-shot effect and item-pickup clips, chosen by index, through this object's AudioSource;
 * both methods skip playback when the PlayerPrefs key "effectoff" is nonzero, and an unset key
 * reads as 0.
 */
using UnityEngine;

public class InGameEFManager : MonoBehaviour {
	public static InGameEFManager instance;

	public GameObject[]   EF_HIT;
	public GameObject[]   EF_TEXT;
	public GameObject[]   EF_ETC;

	public AudioClip[] SFX_EF;
	public AudioClip[] SFX_Item_Get;

	void Awake () {
				instance = this;
		}


	public void Play_Sound_Get_Item(int numb_)
		{
		if(PlayerPrefs.GetInt("effectoff")==0)
				gameObject.GetComponent<AudioSource>().PlayOneShot(SFX_Item_Get[numb_]);
		}



	public void PlaySfx(int SFXNUM)
		{
		if(PlayerPrefs.GetInt("effectoff")==0)
				gameObject.GetComponent<AudioSource>().PlayOneShot(SFX_EF[SFXNUM]);
		}

}
