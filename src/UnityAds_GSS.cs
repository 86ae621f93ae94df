/*
 * Plays Unity Ads rewarded videos from one zone and calls the matching Shop_Script reward only
 * when a video is watched to the end: ticket, second ticket or ship material. Each show method
 * binds its own result callback, so a video that does not finish grants nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_GSS : MonoBehaviour {
	public static UnityAds_GSS instance;

	public string zoneId = "rewardedVideo";

	void Awake()
	{
		instance = this;
	}

	public void ViewViedeo_ticket()
	{
		Advertisement.Show(zoneId, new ShowOptions { resultCallback = Result_ticket });
	}

	public void ViewViedeo_ticket2()
	{
		Advertisement.Show(zoneId, new ShowOptions { resultCallback = Result_ticket2 });
	}

	public void ViewViedeo_draw_material()
	{
		Advertisement.Show(zoneId, new ShowOptions { resultCallback = Result_draw_material });
	}

	void Result_ticket(ShowResult result)
	{
		if (result == ShowResult.Finished)
			Shop_Script.instance.BUY_ticket_ads_end();
	}

	void Result_ticket2(ShowResult result)
	{
		if (result == ShowResult.Finished)
			Shop_Script.instance.BUY_ticket_ads_end_2();
	}

	void Result_draw_material(ShowResult result)
	{
		if (result == ShowResult.Finished)
			Shop_Script.instance.BUY_ship_material_ads_end();
	}
}
