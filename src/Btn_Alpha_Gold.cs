/*
 * Dims or brightens a button sprite depending on whether the player holds at least Value_Need of
 * the resource chosen by TSA. SetUI reads the current amount from GameScript_Main, or for
 * SHIP_SOUL from slot 0 of the saved material_etc array, and CheckBtn then sets the alpha. The
 * refresh runs once in Start, again on each later enable, and about once a second from Update.
 */
using System;
using UnityEngine;

public class Btn_Alpha_Gold : MonoBehaviour
{
    public enum Type_State_ALPHA
    {
        GOLD = 0,
        BLUEGEM = 1,
        REDGEM = 2,
        PLANET = 3,
        SHIP_SOUL = 4,
        SILVER = 5,
    }
    public Type_State_ALPHA TSA;
    Boolean StartBool;
    public UISprite Sprite_Btn;
    private float Stream_Time = 0.0f;
    private float Time_Repeat = 1.0f;

    public Double Value_Need;
    Double Value_Now;

    void Start()
    {
        if (!StartBool)
        {
            SetUI();
            StartBool = true;
        }
    }

    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so the StartBool flag leaves that
    /// first refresh to Start and lets every later re-enable refresh at once.
    /// </summary>
    void OnEnable()
    {
        if (StartBool)
        {
            SetUI();
        }

    }


    void SetUI()
    {
        switch (TSA)
        {
            case Type_State_ALPHA.SILVER:
                Value_Now = GameScript_Main.instance.Now_Silver();
                break;
            case Type_State_ALPHA.GOLD:
                Value_Now = GameScript_Main.instance.Now_Gold();
                break;
            case Type_State_ALPHA.REDGEM:
                Value_Now = GameScript_Main.instance.Now_Redgem();
                break;
            case Type_State_ALPHA.BLUEGEM:
                Value_Now = GameScript_Main.instance.Now_Bluegem();
                break;
            case Type_State_ALPHA.PLANET:
                Value_Now = GameScript_Main.instance.Now_Planet();
                break;
            case Type_State_ALPHA.SHIP_SOUL:
                Value_Now = Singleton<DataManager>.Instance.gameData.material_etc[0];
                break;
        }

        CheckBtn();
    }

    void Update()
    {
        // The comparison is strict, so a refresh happens on the first frame after more than one
        // second has built up, and the counter then restarts from zero.
        if (Time_Repeat < Stream_Time)
        {
            SetUI();
            Stream_Time = 0.0f;
        }
        else
        {
            Stream_Time += Time.deltaTime;
        }

    }

    void CheckBtn()
    {
        // Example: a need of 100 with 80 held gives 0.35 alpha; holding exactly 100 gives full
        // alpha.
        if(Value_Need <= Value_Now)
        {
            Sprite_Btn.alpha = 1.0f;
        }
        else
        {
            Sprite_Btn.alpha = 0.35f;
        }
    }
}
