// Stand-in for Prime31's AdMob Android plugin (AdMobAndroid): records requests, no ads.
public enum AdMobAndroidAd { phone320x50, smartBanner }
public enum AdMobAdPlacement { TopCenter }

public static class AdMobAndroid
{
	public static bool interstitialReady;
	public static AdMobAndroidAd? banner;
	public static bool bannerHidden;

	public static bool isInterstitalReady() { return interstitialReady; }
	/// <summary>
	/// The interstitial is ready at once here, while the real plugin first loads the ad.
	/// </summary>
	public static void requestInterstital(string unitId) { interstitialReady = true; }
	public static void displayInterstital() { interstitialReady = false; }
	public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement) { banner = type; bannerHidden = false; }
	public static void hideBanner(bool hide) { bannerHidden = hide; }
}
