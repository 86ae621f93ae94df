/*
 * Sets up a space stage button in one of two modes. With Now_Bool set, it always shows and sends
 * the current Maxstageclear and stays unlocked. Otherwise it shows NUMTHIS and unlocks only if
 * that stage is at or below the clear record. It refreshes on Start and on every later enable.
 */
using UnityEngine;

public class Btn_gospace : MonoBehaviour {

    public bool Now_Bool;
    public int NUMTHIS;

    public UILabel Label_Space;
    public GameObject BTN_GO;
    public BoxCollider BTN_GO_boxcollider;
    public GameObject BTN_ACTIVE;
    public GameObject BTN_LOCK;
    public UISprite Sprite_Alpha_go;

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
        if (Now_Bool)
        {
            Label_Space.text = "" + Singleton<DataManager>.Instance.gameData.Maxstageclear;

            Sprite_Alpha_go.alpha = 1;
            BTN_ACTIVE.SetActive(true);
            BTN_LOCK.SetActive(false);
            BTN_GO_boxcollider.enabled = true;
        }
        else
        {
            Label_Space.text = "" + NUMTHIS;
            // Unlike the planet and boss-raid buttons there is no +1 here: with Maxstageclear =
            // 10, stage 10 is open and stage 11 is locked.
            if (NUMTHIS <= Singleton<DataManager>.Instance.gameData.Maxstageclear)
            {
                Sprite_Alpha_go.alpha = 1;
                BTN_ACTIVE.SetActive(true);
                BTN_LOCK.SetActive(false);
                BTN_GO_boxcollider.enabled = true;
            }
            else
            {
                Sprite_Alpha_go.alpha = 0.3f;
                BTN_ACTIVE.SetActive(false);
                BTN_LOCK.SetActive(true);
                BTN_GO_boxcollider.enabled = false;
            }
        }

    }

    void SendUnderBtnNum()
    {
        BTN_GO.SetActive(true);
        // The number sent to BTN_GO matches the label chosen in CheckData, so the child receives
        // the same stage the button displays.
        if(!Now_Bool)
            BTN_GO.SendMessage("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
        else
            BTN_GO.SendMessage("SetNumThisNum", Singleton<DataManager>.Instance.gameData.Maxstageclear, SendMessageOptions.DontRequireReceiver);
    }
}
