/*
 * On wake, mutes this object's AudioSource when the saved "effectoff" preference is nonzero; an
 * unset key reads as 0, so sound plays by default.
 */
using UnityEngine;

public class EFFECT_GAME : MonoBehaviour {

    AudioSource thisaudio;
	// Use this for initialization
	void Awake () {
        thisaudio = GetComponent<AudioSource>();
        if (PlayerPrefs.GetInt("effectoff") == 0)
            thisaudio.mute = false;
        else
            thisaudio.mute = true;
	}
}
