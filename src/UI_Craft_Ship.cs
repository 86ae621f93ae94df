/*
 * A popup that shows a crafted ship. Start clears GameScript_Main.UI_ACTIVE while the popup is
 * open. GetNum_ fills in the ship's sprite, number and star-coloured frames. DesThis runs after 10
 * seconds or on Escape; it plays a sound, restores UI_ACTIVE and destroys the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Craft_Ship : MonoBehaviour {

    public UISprite[] Sprite_Flames;
    public UISprite Sprite_Ship;
    public UILabel Label_Ship_Get;
    public UILabel Label_No;
    int Ship_Index = 1;
    int Ship_Numb = 1;
    int Ship_Star = 1;
	// Use this for initialization
	void Start () {
        GameScript_Main.instance.UI_ACTIVE = false;
        StartCoroutine("WaitDelete");
	}
    IEnumerator WaitDelete()
    {
        yield return new WaitForSeconds(10.0f);
        DesThis();
        yield break;
    }

    public void GetNum_(int getint)
    {
        Ship_Index = getint;
        // getint must be a key in refMship; the star value from that entry picks the frame colour.
        Ship_Star = DataTableManager.Instance.refMship[Ship_Index].ITEM_STAR;
        SetUI();
    }
    void SetUI()
    {
        Sprite_Ship.spriteName = "ms_" + Ship_Index;
        Label_No.text = "No." + Ship_Index;
        for(int a = 0; a < Sprite_Flames.Length; a++)
        {
            Sprite_Flames[a].color = DataBaseScript.instance.Get_Color_Star(Ship_Star);
        }
        // Set after the colour loop, because assigning an NGUI colour also sets its alpha.
        // Sprite_Flames needs at least three entries.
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
