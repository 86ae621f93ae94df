/*
 * Sets up one boss-raid stage button from its NUMTHIS stage number. It passes the number to the
 * BTN_GO child, labels the button, picks both ship sprites from the boss-raid table, and locks or
 * unlocks the button against the hard-mode clear record. CheckData runs from Start and again on
 * each later enable, so the button follows progress each time its panel reappears.
 */
using UnityEngine;

public class Btn_gobossraid : MonoBehaviour {
    public int NUMTHIS;

    public UISprite[] Sprite_Ship;
    public UISprite Sprite_Background;
    public GameObject OB_NOW_GLOW;
    public UILabel Label_Space;
    public GameObject BTN_GO;
    public BoxCollider BTN_GO_boxcollider;
    public GameObject BTN_LOCK;
    public UISprite Sprite_Alpha_go;

    /// <summary>
    /// Set in Start so that OnEnable does nothing on the first enable, which Unity calls before
    /// Start; without it CheckData would run twice when the button is created.
    /// </summary>
    bool Start_Bool;
    // Use this for initialization
    void Start()
    {
        Start_Bool = true;
        CheckData();
    }
    void OnEnable()
    {
        if (Start_Bool)
        {
            CheckData();
        }
    }

    void CheckData()
    {
        SendUnderBtnNum();

        Label_Space.text = DataTableManager.Instance.GetLanguageData(169) + " " + NUMTHIS;
        Sprite_Ship[0].spriteName = "ms_" + DataTableManager.Instance.refBossRaid[NUMTHIS].BR_BOSS_INDEX;
        Sprite_Ship[1].spriteName = "ms_" + DataTableManager.Instance.refBossRaid[NUMTHIS].BR_BOSS_INDEX;

		// Stages up to one past the highest hard clear are playable: with Maxstageclear_hard = 4,
		// stages 1 to 5 unlock and stage 5 also gets the glow.
		if(NUMTHIS<=(Singleton<DataManager>.Instance.gameData.Maxstageclear_hard+1))
        {
            BTN_LOCK.SetActive(false);
            BTN_GO_boxcollider.enabled = true;
        }
        else
        {
            BTN_LOCK.SetActive(true);
            BTN_GO_boxcollider.enabled = false;
        }
		if(NUMTHIS==Singleton<DataManager>.Instance.gameData.Maxstageclear_hard+1)
        {
            OB_NOW_GLOW.SetActive(true);
        }
        else
        {
            OB_NOW_GLOW.SetActive(false);
        }
    }

    void SendUnderBtnNum()
    {
        BTN_GO.SetActive(true);
        BTN_GO.SendMessage("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
    }
}
