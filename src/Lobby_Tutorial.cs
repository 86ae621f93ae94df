/*
 * Pages through a set of tutorial panels. totutorial sets GameScript_Main.State_OC to 9, resets to
 * page 0 and draws it, and toright and toleft then step between pages. toend clears InTutorialing,
 * sets State_OC to 1 and rewinds to page 0. SetUI_Intutorial shows only the current panel, along
 * with the arrow and end buttons that fit its position.
 */
using UnityEngine;
using System.Runtime;

public class Lobby_Tutorial : MonoBehaviour {

    public static Lobby_Tutorial instance;
    public int State_TutorialNumber;
    public UILabel Label_Number;
    public GameObject[] UI_INVEN_TUTORIAL;

    public GameObject BTN_RIGHT;
    public GameObject BTN_LEFT;
    public GameObject BTN_END;

    void Awake()
    {
        instance = this;
        SetUI();
    }
     

    void Start()
    {
        
    }

    public void SetUI()
    {
        
    }
    public void SetUI_Intutorial()
    {
        int Length_ = UI_INVEN_TUTORIAL.Length;

        // The right arrow shows on every page but the last, the left arrow on every page but the
        // first, and the end button only on the last page.
        if (State_TutorialNumber < Length_-1)//last numb
        {
            BTN_RIGHT.SetActive(true);
        }
        else
        {
            BTN_RIGHT.SetActive(false);
        }

        if (State_TutorialNumber > 0)//in play
        {
            BTN_LEFT.SetActive(true);
        }
        else
        {
            BTN_LEFT.SetActive(false);
        }

        if (State_TutorialNumber == Length_-1)
        {
            BTN_END.SetActive(true);
        }
        else
        {
            BTN_END.SetActive(false);
        }

        for (int z = 0; z < UI_INVEN_TUTORIAL.Length; z++)
        {
            UI_INVEN_TUTORIAL[z].SetActive(false);
        }

        // State_TutorialNumber must stay within 0 to Length-1. toright and toleft do no bounds
        // check and depend on the arrows being hidden at each end.
        UI_INVEN_TUTORIAL[State_TutorialNumber].SetActive(true);

        // The page number is shown one-based: index 1 of 5 panels reads ( 2 / 5 ).
        Label_Number.text = "( " + (State_TutorialNumber + 1) + " / "+ Length_ + " )";

    }

    void toright()
    {
        State_TutorialNumber += 1;
        SetUI_Intutorial();
        EffectManager.instance.AudioPlay_Click(0);
    }
    void toleft()
    {
        State_TutorialNumber -= 1;
        SetUI_Intutorial();
        EffectManager.instance.AudioPlay_Click(0);
    }

    public void toend()
    {
        GameScript_Main.instance.InTutorialing = false;
        GameScript_Main.instance.State_OC = 1;
        GameScript_Main.instance.SetUI();
        State_TutorialNumber = 0;
        SetUI();
        EffectManager.instance.AudioPlay_Click(0);
    }

    public void totutorial()
    {
        GameScript_Main.instance.State_OC = 9;
        GameScript_Main.instance.SetUI();
        State_TutorialNumber = 0;
        SetUI();
        SetUI_Intutorial(); 
        EffectManager.instance.AudioPlay_Click(0);
    }
}
