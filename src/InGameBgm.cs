/*
 * Runs the scene's background music. Start publishes the static instance and begins playback muted
 * or unmuted from the "bgmoff" preference.
 */
using UnityEngine;

public class InGameBgm : MonoBehaviour {
	
	public AudioSource thisaudio;
	public static InGameBgm instance;
	// Use this for initialization
	void Start () {
		instance=this;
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
        // Playback starts in both branches, so OFFBGM and ONBGM only toggle mute on a track that
        // keeps running.
        if (PlayerPrefs.GetInt("bgmoff") == 0)
        {
            thisaudio.Play();
            thisaudio.mute = false;
        }
        else
        {
            thisaudio.Play();
            thisaudio.mute = true;
        }
    }
}
