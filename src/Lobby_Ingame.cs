/*
 * Lobby screen controller. Start applies the frame setting, fills the version and user ID labels
 * from PlayerPrefs, and issues the offerwall and video ad requests. The private parameterless
 * handlers each play click sound 0 and open a configured URL or a game-services screen. The static
 * instnace is set in Awake.
 */
using UnityEngine;

public class Lobby_Ingame : MonoBehaviour {

    public static Lobby_Ingame instnace;
    public UILabel Label_Version;
    public UILabel Label_UserID;
    public string URL_FACEBOOK;
    public string URL_COMMU;
    public string URL_REVIEW;
    public string URL_DONATE;
    public string URL_CAFE;

    void Awake()
    {
        instnace = this;
    }
    void Start()
    {
        FrameManager.instance.SetFrame();
        SetUI_Once();
        Start_Tapjoy_Request();
    }

    void SetUI_Once()
    {
        Label_Version.text = "" + PlayerPrefs.GetString("VERSION");
        Label_UserID.text = "" + PlayerPrefs.GetString("USERID");
    }

    //method
    void tofacebook()
    {
        EffectManager.instance.AudioPlay(0);
        Application.OpenURL(URL_FACEBOOK);
    }

    void tocommu()
    {
        EffectManager.instance.AudioPlay(0);
        Application.OpenURL(URL_COMMU);
    }

    void toreview()
    {
        EffectManager.instance.AudioPlay(0);
        Application.OpenURL(URL_REVIEW);
    }

    void todonate()
    {
        EffectManager.instance.AudioPlay(0);
        Application.OpenURL(URL_DONATE);
    }

    /// <summary>
    /// When the player is not signed in, this only starts authentication; the achievements screen
    /// opens on a later call once signed in. The click sound plays in both cases.
    /// </summary>
    void toachieve()
    {
        if (!Prime31.PlayGameServices.isSignedIn())
        {
            Prime31.PlayGameServices.authenticate();
        }
        else
        {
            Prime31.PlayGameServices.showAchievements();
        }
        EffectManager.instance.AudioPlay(0);
    }

    /// <summary>
    /// Follows the same sign-in-first pattern as toachieve, but opens the leaderboards.
    /// </summary>
    void toleader()
    {
        if (!Prime31.PlayGameServices.isSignedIn())
        {
            Prime31.PlayGameServices.authenticate();
        }
        else
        {
            Prime31.PlayGameServices.showLeaderboards();
        }
        EffectManager.instance.AudioPlay(0);
    }

    /// <summary>
    /// Same as the other URL handlers, except the sound plays after the URL is opened.
    /// </summary>
    void tocafe()
    {
        Application.OpenURL(URL_CAFE);
        EffectManager.instance.AudioPlay(0);
    }

    void tohelp()
    {
        Lobby_Tutorial.instance.totutorial();
    }


    void ShowTapjoy()
    {
        Tapjoy_Cymelix_Placement.instance.Show_Offectwall();
    }

    void Get_Tapjoy()
    {
        Tapjoy_Cymelix_Placement.instance.Get_Currency_Check();
    }
    /// <summary>
    /// Repeats only the offerwall half of the requests made by Start_Tapjoy_Request.
    /// </summary>
    public void Init_Tapjoy_Offerwall()
    {
        Tapjoy_Cymelix_Placement.instance.Request_Offectwall();
    }
   


    public void Start_Tapjoy_Request()
    {
        Tapjoy_Cymelix_Placement.instance.Request_Offectwall();
        Tapjoy_Cymelix_Placement.instance.Request_Video_Ads();
    }

}
