/*
 * Turns vsync off at start so that Application.targetFrameRate caps the frame rate at FrameRate.
 */
using UnityEngine;

public class FPS60 : MonoBehaviour
{
	
	void Start () 
	{
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = FrameRate;
	}
	
	public int FrameRate;
}
