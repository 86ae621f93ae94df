/*
 * Keeps this object alive across scene loads once its Start has run.
 */
using UnityEngine;

public class Main_DontDes : MonoBehaviour
{
	void Start () 
	{
		DontDestroyOnLoad (this);
	}
	
}
