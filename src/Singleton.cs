/*
 * Gives lazy global access to a single component of type T. Instance returns the cached one, or
 * else finds one in the scene, or else creates a persistent GameObject named "_" plus the type
 * name, such as "_DataManager".
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;
 
	public static T Instance {	
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(T)) as T;
				if (instance == null) {
					GameObject obj = new GameObject();
					instance = obj.AddComponent<T>();
					obj.name = "_" + typeof(T).ToString();
					DontDestroyOnLoad(obj);
				}
			}
			return instance;
		}
	}
 
	private void OnApplicationQuit() {
		instance = null;
	}
}
