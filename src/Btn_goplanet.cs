/*
 * Sets up one planet-battle stage button from NUMTHIS. It passes the number to BTN_GO, shows the
 * planet sprite of that stage's boss, and unlocks stages up to one past the normal-mode clear
 * record; locked stages are dimmed and cannot be clicked. As with the other stage buttons, it
 * refreshes on Start and on every later enable.
 */
using UnityEngine;

public class Btn_goplanet : MonoBehaviour {

    public int NUMTHIS;

    public UISprite Sprite_Planet;
    public GameObject OB_NOW_GLOW;
    public UILabel Label_Space;
    public GameObject BTN_GO;
    public BoxCollider BTN_GO_boxcollider;
    public GameObject BTN_LOCK;
    public UISprite Sprite_Alpha_go;

    bool Start_Bool;
	// Use this for initialization
	void Start () {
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
        // NUMTHIS indexes refPlanetBattle directly, so it must be a key present in that table.
        int getindex = DataTableManager.Instance.refPlanetBattle[NUMTHIS].PB_BOSS_INDEX;
        Sprite_Planet.spriteName = "p_" + getindex;
        Label_Space.text = "" + NUMTHIS;
        // With Maxstageclear_normal = 7, stages up to 8 are enabled at full alpha, 9 and above are
        // dimmed to 0.3 with the lock shown, and 8 alone glows as the next stage.
        if (NUMTHIS <= Singleton<DataManager>.Instance.gameData.Maxstageclear_normal + 1)
        {
            Sprite_Alpha_go.alpha = 1;
            BTN_LOCK.SetActive(false);
            BTN_GO_boxcollider.enabled = true;
        }
        else
        {
            Sprite_Alpha_go.alpha = 0.3f;
            BTN_LOCK.SetActive(true);
            BTN_GO_boxcollider.enabled = false;
        }
        if (NUMTHIS == Singleton<DataManager>.Instance.gameData.Maxstageclear_normal + 1)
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
