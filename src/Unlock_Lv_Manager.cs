/*
 * Holds the player levels at which lobby buttons unlock, as serialized public fields reached
 * through the static instance that Awake assigns. Lobby_Btn_UnlockManager compares the player
 * level against these values with >= when refreshing locks, and with == when a level is gained.
 */
using UnityEngine;

public class Unlock_Lv_Manager : MonoBehaviour {

    public static Unlock_Lv_Manager instance;
    
    public int LV_TURRET_BTN;

    public int LV_MSHIP_BTN;

    public int LV_ISHIP_BTN;

    public int LV_RESERCH_BTN;

    public int LV_SHOP_BTN;

    public int LV_PLANET_BTN;



    public int LV_TURRET_TAP_SIDE;

    public int LV_TURRET_TAP_SUB;

    public int LV_TURRET_TAP_SP;

    

    public int LV_RESERCH_TAP_2;

    public int LV_RESERCH_TAP_3;

    public int LV_RESERCH_TAP_4;
  


    public int LV_SKILL_TAP;

    public int LV_MSHIP_TAP;

    public int LV_PLANET_BATTLE_TAP;

    public int LV_BOSS_RAID_TAP;

    public int LV_SHOP_ITEM_TAP;



    public int LV_SKILL_1_INTAP;

    public int LV_SKILL_2_INTAP;

    public int LV_SKILL_3_INTAP;

    public int LV_SKILL_4_INTAP;



    void Awake()
    {
        instance = this;
    }    

}
