/*
 * Keeps one instance alive across scenes and plays Unity Ads rewarded videos. A reward is granted
 * only when a video finishes. Each show method binds its own callback into GameScript_Main, or
 * into Game_Battle_UI for the doubled battle save.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_PELDERIX : MonoBehaviour {
	public static UnityAds_PELDERIX instance;

	public string zoneId = "rewardedVideo";
	private int itemnum;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void VideVideo_Item(int itemnum_)
	{
		// Result_Item reads this field when the video ends, so it holds the number from the most
		// recent VideVideo_Item call.
		itemnum = itemnum_;
		Advertisement.Show(zoneId, new ShowOptions { resultCallback = Result_Item });
	}

	public void VideVideo_Buff()
	{
		Advertisement.Show(zoneId, new ShowOptions { resultCallback = Result_Buff });
	}

	public void VideVideo_Sliver()
	{
		Advertisement.Show(zoneId, new ShowOptions { resultCallback = Result_Sliver });
	}

	public void VideVideo_Gold()
	{
		Advertisement.Show(zoneId, new ShowOptions { resultCallback = Result_Gold });
	}

	public void ViewViedeo_reward2x()
	{
		Advertisement.Show(zoneId, new ShowOptions { resultCallback = Result_reward2x });
	}

	void Result_Item(ShowResult result)
	{
		if (result == ShowResult.Finished)
			GameScript_Main.instance.Get_Free_View_End(itemnum);
	}

	void Result_Buff(ShowResult result)
	{
		if (result == ShowResult.Finished)
			GameScript_Main.instance.BuyGI_Video();
	}

	void Result_Sliver(ShowResult result)
	{
		if (result == ShowResult.Finished)
			GameScript_Main.instance.GetUnityAds();
	}

	void Result_Gold(ShowResult result)
	{
		if (result == ShowResult.Finished)
			GameScript_Main.instance.GetUnityAds_GOLD();
	}

	void Result_reward2x(ShowResult result)
	{
		if (result == ShowResult.Finished)
			Game_Battle_UI.instance.Save_Data_2x();
	}
}
