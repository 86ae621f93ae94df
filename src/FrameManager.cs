using UnityEngine;

// Sets the frame rate, as FPS60 does.
public class FrameManager : MonoBehaviour
{
	public static FrameManager instance;
	public int FrameRate = 60;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void SetFrame()
	{
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = FrameRate;
	}
}
