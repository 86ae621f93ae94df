/*
 * Scene scripts drive one shared FullAD_Ingame, which requests, shows and hides AdMob
 * interstitials and banners through the AdMobAndroid plugin. FullAD_Ingame stores itself in the
 * static instance during Awake, and the helper components call it from their Start, so it must be
 * in the loaded scene. Showing an interstitial and creating the banner are skipped once the
 * REMOVE_AD purchase count is nonzero.
 */
using UnityEngine;
using System.Collections;

public class Admob_Main : MonoBehaviour {

	void Start () {
		FullAD_Ingame.instance.MakeBanner();
	}
}

public class Admob_Show : MonoBehaviour {
	public bool Show_Ads;
	
	void Start () {
		if(Show_Ads)
		{
			FullAD_Ingame.instance.ShowAds_Always();
		}	
		else {
			FullAD_Ingame.instance.RequsetAds();
		}
	}
}

public class FullAD_Ingame : MonoBehaviour {
	public static FullAD_Ingame instance;
	
	public int PersentAds;
	public string InterstitalADMOB;
	public string InterstitalADMOB_ios;
	private string AdsUnitId;
	private bool ActiveAds;
	public string BannerAdmob = "YOUR_ADMOB_BANNER_UNIT_ID";
	public string BannerAdmob_IOS ="YOUR_ADMOB_BANNER_UNIT_ID_IOS";
	
	public float StartTimeAds;
	public float StreamTimeAds;
	
	void Awake () {
		instance = this;
		AdsUnitId = InterstitalADMOB; 
	}
	
	private void Start () {RequsetAds();}

	public void RequsetAds () {
		// A request is made only when no interstitial is loaded, so repeated calls do not stack
		// requests.
		if (! AdMobAndroid.isInterstitalReady ()){
			AdMobAndroid.requestInterstital (AdsUnitId);
		}
	}
	
	//---------------------------------
	public void ShowAds_Always()
	{
		if (AdMobAndroid.isInterstitalReady ()){
			// Once REMOVE_AD is bought, a ready ad stays loaded but is never shown.
			if(Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD] == 0)
				AdMobAndroid.displayInterstital ();
		}else{
			RequsetAds ();
		}
	}
	//--------------------
	IEnumerator ReceiveAD()
	{
		while(!AdMobAndroid.isInterstitalReady())
		{
			yield return null;
		}
		
		AdMobAndroid.displayInterstital ();
	}
	//---------------------------------
	public void HideBanner()
	{
		AdMobAndroid.hideBanner(true);
	}
	
	public void OutBanner()
	{
		AdMobAndroid.hideBanner(false);
	}
	//---------------------------------
	public void MakeBanner()
	{
		if(Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD] == 0)
		{
			// GetInt returns 0 for a missing key, so the 320x50 banner is the default; any other
			// stored value picks a smart banner.
			if(PlayerPrefs.GetInt("ad_banner") == 0)
				AdMobAndroid.createBanner(BannerAdmob, AdMobAndroidAd.phone320x50,AdMobAdPlacement.TopCenter);
			else
				AdMobAndroid.createBanner(BannerAdmob, AdMobAndroidAd.smartBanner,AdMobAdPlacement.TopCenter);
		}				
	}
}

public class Hide_Banner : MonoBehaviour {
	void Start()
	{
		AdMobAndroid.hideBanner(true);
	}
}
public class Out_Banner : MonoBehaviour {
	void Start()
	{
		if(PlayerPrefs.GetInt("ad") == 0)
			AdMobAndroid.hideBanner(false);
	}
}
