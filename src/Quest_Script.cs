/*
 * Drives the quest red-dot indicators. Update calls Check_Red_Icon about once per second. That
 * method builds one flag per quest slot, Max_Quest_Inven of them (11 by default), then sets the
 * main icon from Check_Main and two inventory icons from groups of those flags.
 */
using UnityEngine;
using System;

public class Quest_Script : MonoBehaviour {

    public static Quest_Script instance;
    public GameObject Red_Icon;
    public GameObject[] Red_Icon_InInven;
    private float Stream_Time = 0.0f;
    private float Time_Repeat = 1.0f;

     
    public int Max_Quest_Inven = 11;

    //Quest Event Img
    public GameObject[] UI_QUEST_ACTIVE_DEACTIVE;
    
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        
    }

    public void SetActive_UI()
    {
        // Turning every panel off and then on again re-runs OnEnable on panels that were already
        // active.
        for (int z = 0; z < UI_QUEST_ACTIVE_DEACTIVE.Length; z++)
        {
            UI_QUEST_ACTIVE_DEACTIVE[z].SetActive(false);
        }
        for (int z = 0; z < UI_QUEST_ACTIVE_DEACTIVE.Length; z++)
        {
            UI_QUEST_ACTIVE_DEACTIVE[z].SetActive(true);
        }
    }

    void Update()
    {
        if (Time_Repeat < Stream_Time)
        {
            Check_Red_Icon();
            Stream_Time = 0.0f;
        }
        else
        {
            Stream_Time += Time.deltaTime;
        }
        
    }


    void Check_Red_Icon()
    {
        Boolean Check_Main = false;
        // The checks below use fixed indexes up to 10, so Check_Each needs at least 11 entries and
        // Max_Quest_Inven must not go below 11.
        Boolean[] Check_Each = new Boolean[Max_Quest_Inven];

        for (int z = 0; z < Max_Quest_Inven; z++)
        {
            
        }

        if (Check_Main)
        {
            Red_Icon.SetActive(true);
        }else
        {
            Red_Icon.SetActive(false);
        }


        // Inventory icon 0 covers slots 0 to 3, and icon 1 covers slots 4 to 10.
        if (Check_Each[0] || Check_Each[1] || Check_Each[2] || Check_Each[3])    
        {
            Red_Icon_InInven[0].SetActive(true);
        }
        else
        {
            Red_Icon_InInven[0].SetActive(false);
        }


        if (Check_Each[4] || Check_Each[5] || Check_Each[6] || Check_Each[7] || Check_Each[8] || Check_Each[9] || Check_Each[10])
        {
            Red_Icon_InInven[1].SetActive(true);
        }
        else
        {
            Red_Icon_InInven[1].SetActive(false);
        }

    }

    void QuestEnd(int q_n)
    {
    }

    void QuestEnd_Video(int q_n)
    {
        
    }


    public void Quest_End_VideoView(int q_numb)
    {
    
    }
}
