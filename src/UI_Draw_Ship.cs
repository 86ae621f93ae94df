/*
 * A popup that shows a drawn ship and how many were received. Start blocks the rest of the UI
 * through GameScript_Main.UI_ACTIVE. DesThis runs after 10 seconds or on Escape, and restores
 * UI_ACTIVE before destroying the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Draw_Ship : MonoBehaviour {
    public UISprite[] Sprite_Flames;
    public UISprite Sprite_Ship;
    public UILabel Label_Ship_Get;
    public UILabel Label_No;
    int Ship_Index = 1;
    int Ship_Numb = 1;
    int Ship_Star = 1;
    // Use this for initialization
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

    /// <summary>
    /// The expected layout is [0] ship index (a refMship key) and [1] count: {5, 2} shows "ms_5",
    /// "No.5" and "+2".
    /// </summary>
    public void GetNum_(int[] getintarray_)
    {
        Ship_Index = getintarray_[0];
        Ship_Numb = getintarray_[1];
        Ship_Star = DataTableManager.Instance.refMship[Ship_Index].ITEM_STAR;
        SetUI();
    }
    void SetUI()
    {
        Sprite_Ship.spriteName = "ms_" + Ship_Index;
        Label_Ship_Get.text = "+" + Ship_Numb;
        Label_No.text = "No." + Ship_Index;
        for (int a = 0; a < Sprite_Flames.Length; a++)
        {
            Sprite_Flames[a].color = DataBaseScript.instance.Get_Color_Star(Ship_Star);
        }
        // Set after the colour loop because assigning colour also overwrites alpha; at least three
        // frames are needed.
        Sprite_Flames[2].alpha = 0.3f;
    }

    public void DesThis()
    {
        EffectManager.instance.AudioPlay(0);
        GameScript_Main.instance.UI_ACTIVE = true;
        Destroy(gameObject);

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            DesThis();
        }

    }
}
