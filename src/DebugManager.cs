/*
 * Keeps one instance alive across scenes and passes text to Unity's log.
 */
using UnityEngine;

// Shows debug messages.
public class DebugManager : MonoBehaviour
{
	public static DebugManager instance;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void GetData(string text)
	{
		Debug.Log(text);
	}
}
