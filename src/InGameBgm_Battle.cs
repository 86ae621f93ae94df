/*
 * Battle background music with selectable clips. Awake publishes the static instance so other
 * scripts can pick a track from their own Start.
 */
using UnityEngine;

public class InGameBgm_Battle : MonoBehaviour 
{
	public AudioSource thisaudio;
	public static InGameBgm_Battle instance;
	public AudioClip[] Bgm_Clip;
	// Use this for initialization

	void Awake () {
		instance=this;
	}

	void Start () 
	{

	}

    /// <summary>
    /// numb_ must be a valid index into Bgm_Clip; the new clip starts from the beginning, honouring
    /// the "bgmoff" preference.
    /// </summary>
    public void Set_Bgm_Numb(int numb_)
    {
        thisaudio.clip = Bgm_Clip[numb_];
        SetBgm();
    }
	
	public void OFFBGM()
	{
		thisaudio.mute=true;
	}
	
	public void ONBGM()
	{
		thisaudio.mute=false;
	}
	
	public void SetBgm()
	{
		if(PlayerPrefs.GetInt("bgmoff")==0)
		{
			thisaudio.Play();
			thisaudio.mute=false;
		}
		else
		{
			thisaudio.Play();
			thisaudio.mute=true;
		}
	}
}
