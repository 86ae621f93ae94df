/*
 * Gates lobby buttons by player level, using the thresholds on Unlock_Lv_Manager. Check_Btn_Unlock
 * first locks every button in the bottom, tab and inner-tab groups, then unlocks each button whose
 * threshold the saved playerLevel has reached. Start runs it once. Open_New_Lv is a separate path
 * for the moment a level is gained: when that level equals a threshold, it sets the matching state
 * on GameScript_Main and calls selectbot to open that screen.
 */
using UnityEngine;

public class Lobby_Btn_UnlockManager : MonoBehaviour {

    public static Lobby_Btn_UnlockManager instance;

     

    /// <summary>
    /// These are the bottom-bar buttons, unlocked in index order by LV_TURRET_BTN, LV_RESERCH_BTN,
    /// LV_MSHIP_BTN, LV_PLANET_BTN, LV_SHOP_BTN and LV_ISHIP_BTN. Each collider pairs with the lock
    /// image at the same index.
    /// </summary>
    public BoxCollider[] BTN_BOT_COLLIDER;//6
    public GameObject[] BTN_BOT_LOCKIMG;//6

    /// <summary>
    /// These are the tab buttons. Indexes 0 to 10 follow the TAP thresholds in the order
    /// Check_Btn_Unlock tests them, from LV_TURRET_TAP_SIDE to LV_SHOP_ITEM_TAP.
    /// </summary>
    public BoxCollider[] BTN_TAP_COLLIDER;//11
    public GameObject[] BTN_TAP_LOCKIMG;//11

    /// <summary>
    /// These are the inner-tab buttons, tied to LV_SKILL_1_INTAP through LV_SKILL_4_INTAP.
    /// </summary>
    public BoxCollider[] BTN_INTAP_COLLIDER;//4
    public GameObject[] BTN_INTAP_LOCKIMG;//4

    /// <summary>
    /// Both plus buttons are shown only once LV_RESERCH_TAP_2 is reached.
    /// </summary>
    public GameObject BTN_PLUS_TP;
    public GameObject BTN_PLUS_LP;



    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // This runs in Start rather than Awake, so Unlock_Lv_Manager.instance, which that
        // component assigns in its own Awake, is already set for objects present at scene load.
        Check_Btn_Unlock();
    }

    /// <summary>
    /// The exact equality checks mean this reacts only to the level that hits a threshold, not to
    /// any later level. The checks are independent ifs, so if two thresholds share one level each
    /// runs in turn, and the last selectbot call decides which screen is shown.
    /// </summary>
    public void Open_New_Lv(int lv_)
    {
        // The turret thresholds set State_Turret to 0 through 3 and open bottom screen 0.
        if (lv_ == Unlock_Lv_Manager.instance.LV_TURRET_BTN)
        {
            GameScript_Main.instance.State_Turret = 0;
            GameScript_Main.instance.selectbot(0);
        }
        if (lv_ == Unlock_Lv_Manager.instance.LV_TURRET_TAP_SIDE)
        {                    
            GameScript_Main.instance.State_Turret = 1;
            GameScript_Main.instance.selectbot(0);
        }
        if (lv_ == Unlock_Lv_Manager.instance.LV_TURRET_TAP_SUB)
        {
            GameScript_Main.instance.State_Turret = 2;
            GameScript_Main.instance.selectbot(0);
        }
        if (lv_ == Unlock_Lv_Manager.instance.LV_TURRET_TAP_SP)
        {
            GameScript_Main.instance.State_Turret = 3;
            GameScript_Main.instance.selectbot(0);
        }
        // The skill inner-tab thresholds set State_Mship to 1, pick the sub-tab through
        // State_Middle_3_2, and open screen 2.
        if (lv_ == Unlock_Lv_Manager.instance.LV_SKILL_1_INTAP)
        {
            GameScript_Main.instance.State_Mship = 1;
            GameScript_Main.instance.State_Middle_3_2 = 0;
            GameScript_Main.instance.selectbot(2);
        }
        if (lv_ == Unlock_Lv_Manager.instance.LV_SKILL_2_INTAP)
        {
            GameScript_Main.instance.State_Mship = 1;
            GameScript_Main.instance.State_Middle_3_2 = 1;
            GameScript_Main.instance.selectbot(2);
        }
        if (lv_ == Unlock_Lv_Manager.instance.LV_SKILL_3_INTAP)
        {
            GameScript_Main.instance.State_Mship = 1;
            GameScript_Main.instance.State_Middle_3_2 = 2;
            GameScript_Main.instance.selectbot(2);
        }
        if (lv_ == Unlock_Lv_Manager.instance.LV_ISHIP_BTN)
        {
            GameScript_Main.instance.selectbot(6);
        }
        // Research opens screen 1 with State_Reserch 0, while planet battle and boss raid set
        // State_Planet to 1 or 2 and open screen 3.
        if (lv_ == Unlock_Lv_Manager.instance.LV_RESERCH_BTN)
        {
            GameScript_Main.instance.State_Reserch = 0;
            GameScript_Main.instance.selectbot(1);
        }
        if (lv_ == Unlock_Lv_Manager.instance.LV_PLANET_BATTLE_TAP)
        {
            GameScript_Main.instance.State_Planet = 1;
            GameScript_Main.instance.selectbot(3);
        }
        if (lv_ == Unlock_Lv_Manager.instance.LV_BOSS_RAID_TAP)
        {
            GameScript_Main.instance.State_Planet = 2;
            GameScript_Main.instance.selectbot(3);
        }
    }

    public void Check_Btn_Unlock()
    {

        // Within this class only Start calls this method, so after a level change it must be
        // called again for the buttons to match the new level.
        int PlayerLevel = Singleton<DataManager>.Instance.gameData.playerLevel;
        BTN_PLUS_TP.SetActive(false);
        BTN_PLUS_LP.SetActive(false);

        // Locking everything first means each call reflects only the current level, with nothing
        // left over from an earlier call. The loops run over the lock-image arrays and index the
        // collider arrays in parallel, so each collider array must be at least as long as its
        // image array.
        for (int i = 0; i < BTN_BOT_LOCKIMG.Length; i++)
        {
            BTN_BOT_LOCKIMG[i].SetActive(true);
            BTN_BOT_COLLIDER[i].enabled = false;
        }

        for (int i = 0; i < BTN_TAP_LOCKIMG.Length; i++)
        {
            BTN_TAP_LOCKIMG[i].SetActive(true);
            BTN_TAP_COLLIDER[i].enabled = false;
        }

        for (int i = 0; i < BTN_INTAP_LOCKIMG.Length; i++)
        {
            BTN_INTAP_LOCKIMG[i].SetActive(true);
            BTN_INTAP_COLLIDER[i].enabled = false;
        }


        //BOT
        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_TURRET_BTN)
        {
            // Each check uses >=, so a level past several thresholds opens all of them; for
            // example, level 10 with LV_TURRET_BTN at 1 and LV_RESERCH_BTN at 5 opens bottom
            // buttons 0 and 1.
            BTN_BOT_LOCKIMG[0].SetActive(false);
            BTN_BOT_COLLIDER[0].enabled = true;
            
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_RESERCH_BTN)
        {
            BTN_BOT_LOCKIMG[1].SetActive(false);
            BTN_BOT_COLLIDER[1].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_MSHIP_BTN)
        {
            BTN_BOT_LOCKIMG[2].SetActive(false);
            BTN_BOT_COLLIDER[2].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_PLANET_BTN)
        {
            BTN_BOT_LOCKIMG[3].SetActive(false);
            BTN_BOT_COLLIDER[3].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_SHOP_BTN)
        {
            BTN_BOT_LOCKIMG[4].SetActive(false);
            BTN_BOT_COLLIDER[4].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_ISHIP_BTN)
        {
            BTN_BOT_LOCKIMG[5].SetActive(false);
            BTN_BOT_COLLIDER[5].enabled = true;
        }

        //TAP
        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_TURRET_TAP_SIDE)
        {
            BTN_TAP_LOCKIMG[0].SetActive(false);
            BTN_TAP_COLLIDER[0].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_TURRET_TAP_SUB)
        {
            BTN_TAP_LOCKIMG[1].SetActive(false);
            BTN_TAP_COLLIDER[1].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_TURRET_TAP_SP)
        {
            BTN_TAP_LOCKIMG[2].SetActive(false);
            BTN_TAP_COLLIDER[2].enabled = true;
        }


        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_RESERCH_TAP_2)
        {
            BTN_TAP_LOCKIMG[3].SetActive(false);
            BTN_TAP_COLLIDER[3].enabled = true;
            // The two plus buttons share the second research tab's threshold, and every call hides
            // them again before this check.
            BTN_PLUS_LP.SetActive(true);
            BTN_PLUS_TP.SetActive(true);
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_RESERCH_TAP_3)
        {
            BTN_TAP_LOCKIMG[4].SetActive(false);
            BTN_TAP_COLLIDER[4].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_RESERCH_TAP_4)
        {
            BTN_TAP_LOCKIMG[5].SetActive(false);
            BTN_TAP_COLLIDER[5].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_SKILL_TAP)
        {
            BTN_TAP_LOCKIMG[6].SetActive(false);
            BTN_TAP_COLLIDER[6].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_MSHIP_TAP)
        {
            BTN_TAP_LOCKIMG[7].SetActive(false);
            BTN_TAP_COLLIDER[7].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_PLANET_BATTLE_TAP)
        {
            BTN_TAP_LOCKIMG[8].SetActive(false);
            BTN_TAP_COLLIDER[8].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_BOSS_RAID_TAP)
        {
            BTN_TAP_LOCKIMG[9].SetActive(false);
            BTN_TAP_COLLIDER[9].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_SHOP_ITEM_TAP)
        {
            BTN_TAP_LOCKIMG[10].SetActive(false);
            BTN_TAP_COLLIDER[10].enabled = true;
        }

        //INTAP
        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_SKILL_1_INTAP)
        {
            BTN_INTAP_LOCKIMG[0].SetActive(false);
            BTN_INTAP_COLLIDER[0].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_SKILL_2_INTAP)
        {
            BTN_INTAP_LOCKIMG[1].SetActive(false);
            BTN_INTAP_COLLIDER[1].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_SKILL_3_INTAP)
        {
            BTN_INTAP_LOCKIMG[2].SetActive(false);
            BTN_INTAP_COLLIDER[2].enabled = true;
        }

        if (PlayerLevel >= Unlock_Lv_Manager.instance.LV_SKILL_4_INTAP)
        {
            BTN_INTAP_LOCKIMG[3].SetActive(false);
            BTN_INTAP_COLLIDER[3].enabled = true;
        }
    }

}
