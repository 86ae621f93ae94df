/*
 * Each time the object is enabled, replays Animation_Move from the start on the Animation
 * component at Animation_Speed, with 0 treated as 1. The clip must be in that component's list
 * under its own name.
 */
using UnityEngine;

public class UI_MOVE : MonoBehaviour {
	
	public AnimationClip Animation_Move;
	string Animation_Name;
	public float Animation_Speed;

	void OnEnable()
	{
		StarAnimation();
	}

	void StarAnimation()
	{
		if (Animation_Speed == 0) {
			Animation_Speed = 1;
		}

		Animation_Name = Animation_Move.name;
		GetComponent<Animation>() [Animation_Name].speed = Animation_Speed;
		GetComponent<Animation> ().Play (Animation_Name , PlayMode.StopAll);
	}

}
