/*
 * A level-up popup. GetNum_ takes the old level, and SetUI shows the step to the next level along
 * with three unlock texts for that level. The popup closes after 10 seconds or on Escape. DesThis
 * then restores UI_ACTIVE, plays unlock effects for any lobby button whose unlock level is exactly
 * the new level, notifies the lobby unlock manager, and destroys the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_LV_Up : MonoBehaviour {
	// Use this for initialization
    int Numb_now;
	int Numb_next;
	public UILabel Label_value;
    public UILabel Label_Map_All_Charge;
    public UILabel[] Label_Unlock_Data = new UILabel[3];
    string[] getstring_ = new string[3];

    void Start()
    {
        GameScript_Main.instance.UI_ACTIVE = false;
        StartCoroutine("WaitDelete");
    }
    IEnumerator WaitDelete()
    {
        yield return new WaitForSeconds(10.0f);
        DesThis();
        yield break;
    }
    public void GetNum_(int lv_ins_)
    {
        Numb_now = lv_ins_;
        // The popup works from the new level: GetNum_(3) shows "LV.3 -> LV.4", and all unlock
        // checks use 4.
        Numb_next=lv_ins_+1;
        SetUI();
    }
    void SetUI()
    {
        // [99ff00] is an NGUI inline colour tag that tints the new-level text.
        Label_value.text = "LV." + Numb_now + " ->  [99ff00]LV." + Numb_next;
        Label_Map_All_Charge.gameObject.SetActive(false);
        // Uses >= rather than ==, so this label appears for every level at or above the
        // planet-battle unlock, not only the level that unlocks it.
        if (Numb_next >= Unlock_Lv_Manager.instance.LV_PLANET_BATTLE_TAP)
        {
            Label_Map_All_Charge.gameObject.SetActive(true);
        }
        // The returned array must have at least three entries.
        getstring_ = DataBaseScript.instance.Get_Unlock_String_By_Level(Numb_next);
        Label_Unlock_Data[0].text = "" + getstring_[0];
        Label_Unlock_Data[1].text = "" + getstring_[1];
        Label_Unlock_Data[2].text = "" + getstring_[2];
    }

    public void DesThis()
    {
        EffectManager.instance.AudioPlay(0);
        GameScript_Main.instance.UI_ACTIVE = true;
        Unlock_NguiEF();
        Check_New_Tap(Numb_next);
		Destroy (gameObject);
	}

    public void Check_New_Tap(int nowlv_)
    {
        Lobby_Btn_UnlockManager.instance.Open_New_Lv(nowlv_);
    }

    /// <summary>
    /// Each check is an exact match, so each effect plays only at its own unlock level. Several can
    /// play at once if their unlock levels are the same.
    /// </summary>
    public void Unlock_NguiEF()
    {
        if (Numb_next == Unlock_Lv_Manager.instance.LV_TURRET_BTN)
        {
            UIEF_W_Script.instance.UNLOCK_EF(0);
        }
        if (Numb_next == Unlock_Lv_Manager.instance.LV_RESERCH_BTN)
        {
            UIEF_W_Script.instance.UNLOCK_EF(1);
        }
        if (Numb_next == Unlock_Lv_Manager.instance.LV_MSHIP_BTN)
        {
            UIEF_W_Script.instance.UNLOCK_EF(2);
        }
        if (Numb_next == Unlock_Lv_Manager.instance.LV_PLANET_BTN)
        {
            UIEF_W_Script.instance.UNLOCK_EF(3);
        }
        if (Numb_next == Unlock_Lv_Manager.instance.LV_SHOP_BTN)
        {
            UIEF_W_Script.instance.UNLOCK_EF(4);
        }
        if (Numb_next == Unlock_Lv_Manager.instance.LV_ISHIP_BTN)
        {
            UIEF_W_Script.instance.UNLOCK_EF(5);
        }

    }

    void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			DesThis();
		}
		
	}
}
