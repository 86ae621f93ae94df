/*
 * Central point for UI feedback. Spawns message prefabs picked by index and hands them their
 * content through SendMessage, and plays one-shot sounds from indexed clip arrays on this object's
 * AudioSource. Start stores the static instance and keeps the object across scenes, so callers can
 * use EffectManager.instance only after that Start has run. All sounds are skipped while the
 * "effectoff" preference is non-zero; an unset preference reads as 0, so sound is on by default.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour
{
	public static EffectManager instance;

	public AudioClip[] AudioSound_;
	public AudioClip[] AudioSound_Click;
	public AudioClip[] AudioSound_Success;
	public AudioClip[] AudioSound_Error;
	public GameObject[] SystemMessageOb;
	public GameObject[] SystemMessageOb_Glow;
	public GameObject[] SystemMessageOb_Error;
	public GameObject SystemMessageOb_GetGem;
	public GameObject SystemMessageOb_Lvup;
	public GameObject[] SystemMessageOb_BuyInapp_Package;
	//==========================
	public GameObject SMG_TP_NEED;
	public GameObject SMG_LP_NEED;
	//==========================
	public GameObject UIEF_CRAFT_MSHIP;
	public GameObject UIEF_GET_MSHIP_1;
	//=================================================================
	void Start () 
	{
		DontDestroyOnLoad(this);
		
		instance = this;
	}

	/// <summary>
	/// colornum picks the prefab. Each prefab must have a receiver for SetLabelMessage(string),
	/// such as Label_Message, because RequireReceiver logs an error when none exists.
	/// </summary>
	public void SystemMessage(string S_M_String,int colornum)
	{
		GameObject msg_ = Instantiate(SystemMessageOb[colornum]) as GameObject;
		
		msg_.SendMessage("SetLabelMessage",S_M_String,SendMessageOptions.RequireReceiver);
	}
	
	public void SystemMessage_Error(string S_M_String,int colornum)
	{
		GameObject msg_ = Instantiate(SystemMessageOb_Error[colornum]) as GameObject;
		
		msg_.SendMessage("SetLabelMessage",S_M_String,SendMessageOptions.RequireReceiver);
	}	
	
	public void SystemMessage_Glow(string S_M_String,int colornum)
	{
		GameObject msg_ = Instantiate(SystemMessageOb_Glow[colornum]) as GameObject;
		
		msg_.SendMessage("SetLabelMessage",S_M_String,SendMessageOptions.RequireReceiver);
	}
	
	/// <summary>
	/// Shows the gem count with a leading plus, so 25 becomes "+25".
	/// </summary>
	public void SystemMessage_Gem_Get(int get_gem_)
	{
		GameObject msg_ = Instantiate(SystemMessageOb_GetGem) as GameObject;
		
		msg_.SendMessage("SetLabelMessage","+"+get_gem_,SendMessageOptions.RequireReceiver);
	}
	
	/// <summary>
	/// Package prefabs are spawned without any text.
	/// </summary>
	public void SystemMessage_Buy_Inapp_Package(int numb_)
	{
		Instantiate(SystemMessageOb_BuyInapp_Package[numb_]);
	}
	
	/// <summary>
	/// The level-up prefab receives the number itself through GetNum_, not a string.
	/// </summary>
	public void SystemMessage_Lv_Up(int nowlv_)
	{
		GameObject msg_ = Instantiate(SystemMessageOb_Lvup) as GameObject;
		
		msg_.SendMessage("GetNum_",nowlv_,SendMessageOptions.RequireReceiver);
	}
	
	/// <summary>
	/// AN indexes the clip array and must be within its length.
	/// </summary>
	public void AudioPlay (int AN) {
		if (PlayerPrefs.GetInt("effectoff") == 0) {
			GetComponent<AudioSource>().PlayOneShot (AudioSound_ [AN]);
		}
	}

	public void AudioPlay_Click (int AN) {
		if (PlayerPrefs.GetInt("effectoff") == 0) {
			GetComponent<AudioSource>().PlayOneShot(AudioSound_Click [AN]);
		}
	}

	public void AudioPlay_Success (int AN) {
		if (PlayerPrefs.GetInt("effectoff") == 0) {
			GetComponent<AudioSource> ().PlayOneShot (AudioSound_Success [AN]);
		}
	}

	public void AudioPlay_Error (int AN) {
		if (PlayerPrefs.GetInt("effectoff") == 0) {
			GetComponent<AudioSource> ().PlayOneShot (AudioSound_Error [AN]);
		}
	}
}
