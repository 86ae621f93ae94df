/*
 * Runs the main game screen as a singleton MonoBehaviour. It keeps live copies of the player's
 * currencies, level, tickets, skill charge and buff timers, copies them in from
 * Singleton<DataManager>.gameData in Start, and writes them back in SaveAllData_InDataManager.
 * Screen layout is driven by integer state fields: SetUI rebuilds every panel from them, so a
 * handler changes a field and then calls SetUI. Purchase and upgrade handlers check the balance,
 * deduct it, change gameData, save, re-apply equipped objects and skill values, then refresh the
 * UI. Update redraws labels each frame, charges the passive skill, counts down the four buff slots
 * and maps Escape onto the open, close and pause states.
 */
using JsonFx.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity calls Awake before Start, so instance and the equipped objects exist before Start loads
/// currencies and draws the UI.
/// </summary>
public class GameScript_Main : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake. If a second copy of this component wakes, it overwrites the reference
    /// with itself.
    /// </summary>
    public static GameScript_Main instance;
    public Animator Cam_2D;
    public GameObject PlayerOb;
    //UI STATE//
    [HideInInspector]
    public int GameState;      //0 : INGAME    1 : PAUSE//
    /// <summary>
    /// Top-level panel state read by SetUI, SetCamPos and the Escape handler: 0 open, 1 closed, 2
    /// pause, 3 loading, 4 save panel, 5 load panel, 9 tutorial. Any other value leaves the panels
    /// as they were.
    /// </summary>
    [HideInInspector]
    public int State_OC;       //0 : OPEN      1 : CLOSE //

    /// <summary>
    /// Index into UI_OPEN_INVEN and Sprite_B_Tap. Value 2 refreshes the info panel when selected,
    /// and values 3 and 4 make SetUI_CheckGoldGem rebuild the ticket labels each frame.
    /// </summary>
    [HideInInspector]
    public int State_Open;     //0 : OPEN TURRET    1 : OPEN SHOP//

    /// <summary>
    /// This and the following State_ fields each select one page in a pair of arrays in SetUI. Each
    /// must stay below its array's length, or SetUI throws an index error.
    /// </summary>
    [HideInInspector]
    public int State_Turret;   //TURRET STATE//
    [HideInInspector]
    public int State_Shop;     //SHOP STATE//
    [HideInInspector]
    public int State_Opiton;   //OPTION STATE//
    /// <summary>
    /// Start sets this to 2, and SelectMShipInven refreshes the info panel whenever page 2 is
    /// chosen.
    /// </summary>
    [HideInInspector]
    public int State_Mship;    //MSHIP STATE//
    [HideInInspector]
    public int State_Planet;   //PLANET STATE//
    [HideInInspector]
    public int State_Iship;    //CSHIP STATE//
    [HideInInspector]
    public int State_Book;     //BOOK STATE//
    [HideInInspector]
    public int State_Reserch;  //RESERCH STATE//

    //MONEYS//
    [HideInInspector]
    public double sliver;
    /// <summary>
    /// The currency fields are the live balances between saves: sliver and gold are doubles, the
    /// gems and planet are ints. LoadAllData_InDataManager fills them from gameData and
    /// SaveAllData_InDataManager copies them back.
    /// </summary>
    [HideInInspector]
    public double gold;
    [HideInInspector]
    public int redgem;
    [HideInInspector]
    public int bluegem;
    [HideInInspector]
    public int planet;
    /// <summary>
    /// GetExp adds to this and subtracts one level's requirement at a time, keeping the surplus.
    /// </summary>
    public double EXP;
    public int LV;

    //TCKETS//
    public int Ticket_1;
    /// <summary>
    /// Ticket_1 to Ticket_4 are saved as NormalTicket, RaidTicket, DefenseTicket and EventTicket.
    /// go_planet spends Ticket_1 and go_bossraid spends Ticket_2.
    /// </summary>
    public int Ticket_2;
    public int Ticket_3;
    public int Ticket_4;

    //UILABELS//
    [Header("UI_LABEL")]
    public UILabel Label_Sliver;
    /// <summary>
    /// The currency labels are rewritten every frame by SetUI_CheckGoldGem, so any text set
    /// elsewhere is replaced on the next frame.
    /// </summary>
    public UILabel Label_Gold;
    public UILabel Label_RedGem;
    public UILabel Label_BlueGem;
    public UILabel Label_Planet;
    /// <summary>
    /// The DPS and point labels change only when SetUI runs, so they go stale until some handler
    /// calls it.
    /// </summary>
    public UILabel Label_Dps;
    public UILabel Label_Dps_fship;
    public UILabel Label_Tp;
    public UILabel Label_Lp;
    //TEST//
    public UILabel Label_Dps_TOTAL;
    /// <summary>
    /// Written at the end of SetUI from the same DataBaseScript getters as the labels above,
    /// without the percentage text.
    /// </summary>
    public UILabel Label_Tp_MAX;
    public UILabel Label_Lp_MAX;

    //SKILL//
    public bool Skill_1;
    /// <summary>
    /// Skill_1 and Skill_2 are true while those skills are running. While true, Skill_Stream_Hit
    /// does not add charge to that skill, and skill1 or skill2 refuse to start it again.
    /// </summary>
    public bool Skill_2;
    public UISprite Sprite_Skill1;
    public UISprite Sprite_Skill2;
    public UISprite Sprite_Skill3;
    public UISlider Bar_SK_1;
    public UISlider Bar_SK_2;
    public UISlider Bar_SK_3;
    public UILabel Label_Skill1;
    public UILabel Label_Skill2;
    public UILabel Label_Skill3;
    /// <summary>
    /// The EF_SKILLON_ objects are switched on once a skill's charge has reached its cooldown, both
    /// in SetUI_Skill each frame and in Skill_Stream_Hit.
    /// </summary>
    public GameObject EF_SKILLON_1;
    public GameObject EF_SKILLON_2;
    public GameObject EF_SKILLON_3;

    //SKILL PASSIVE//
    public UISlider Bar_SK_0;
    public UISprite Sprite_Skill0;
    public UILabel Label_Skill0;
    /// <summary>
    /// Set at the start of SkillStream, half a second before Skill_1 becomes true. It blocks a
    /// second launch during that lead-in, when Skill_1 is still false.
    /// </summary>
    bool Skill1_Bool;
    /// <summary>
    /// Seconds the passive skill needs to charge. S0_CT_Stream grows by frame time in SetUI_Skill
    /// and is clamped to this value once full.
    /// </summary>
    public float S0_CT;
    public float S0_CT_Stream;
    /// <summary>
    /// Ensures ElectShot_Charged is sent to the player only once per charge. skill0 clears it when
    /// the charge is spent.
    /// </summary>
    public bool S0_Charged;
    public bool S0_Laser;

    /// <summary>
    /// Cooldown thresholds for the three active skills. Their streams grow by hits and pickups, not
    /// by time.
    /// </summary>
    public float S1_CT;
    public float S2_CT;
    public float S3_CT;
    /// <summary>
    /// The stream values are stored in PlayerPrefs as ints, so any fractional charge is dropped on
    /// save and reload.
    /// </summary>
    public float S1_CT_Stream;
    public float S2_CT_Stream;
    public float S3_CT_Stream;
    /// <summary>
    /// S1_DR and S2_DR are the seconds SkillStream and SkillStream2 keep their skill active after
    /// the lead-in. S3_DAM takes the duration getter's value for index 3.
    /// </summary>
    public float S1_DR;
    public float S2_DR;
    public int S3_DAM;

    /// <summary>
    /// Attack-speed percentage turned into a multiplier: a stored 150 becomes 1.5.
    /// </summary>
    public float S1_FIRERATE;

    //SKILL_ONOFF//
    private float s0;
    /// <summary>
    /// s0 to s3 are charge fractions, stream divided by cooldown, recomputed every frame for the
    /// bars and fill sprites.
    /// </summary>
    private float s1;
    private float s2;
    private float s3;
    public GameObject Skill_1_EF;

    //EFFECT//
    public GameObject EF_SD;

    //MAG//
    public GameObject EF_MAG;

    //MIDDLE INFOR FOR UI//
    public UILabel Label_Space;         //현재 필드 스테이지//
    /// <summary>
    /// Shows the kill count against the target in the form (killed/needed), and turns red once the
    /// target is reached.
    /// </summary>
    public UILabel Label_KillMonster;   //몬스터 킬수//
    public UILabel Label_max_Space;     //최대 클리어 스테이지//
    [HideInInspector]
    public string Space_String;
    [HideInInspector]
    public string SpaceMax_String;
    /// <summary>
    /// Seconds of play since the last save. SaveAllData_InDataManager adds the whole-second part to
    /// Infor_PlayTime and then resets it.
    /// </summary>
    public float Infor_Stream_Time;
    /// <summary>
    /// Kills since the last save, added to the saved total and reset on each save.
    /// </summary>
    public int Infor_KillMonster;


    //TURRET INVEN//
    public UISprite[] Sprite_T_Turret;
    public GameObject[] UI_T_Inven_Turret;
    /// <summary>
    /// DataSettingTurretShip starts its loops at index 1, so element 0 of TurretOb, ShipOb and
    /// OB_ITEM_ETC is never toggled there.
    /// </summary>
    public GameObject[] TurretOb;
    public GameObject[] ShipOb;
    /// <summary>
    /// DataSettingTurretShip disables every main ship and then enables only the one at
    /// gameData.NowMShip.
    /// </summary>
    public GameObject[] MShipOb;

    //UI OBJECT//
    [Header("UI_")]
    public GameObject[] TurretUI;
    public GameObject[] ShipUI;
    public GameObject[] MShipUI;

    //SHOP INVEN//
    public UISprite[] Sprite_T_Shop;
    public GameObject[] UI_T_Inven_Shop;

    //OPTION INVEN//
    public UISprite[] Sprite_T_Option;
    public GameObject[] UI_T_Inven_Option;

    //UI OB//
    [Header("UI_OB")]
    public GameObject UI_OPEN;
    /// <summary>
    /// UI_OPEN through UI_TUTORIAL are the top-level panels. SetUI activates exactly one
    /// combination of them per State_OC value.
    /// </summary>
    public GameObject UI_CLOSE;
    public GameObject UI_PAUSE;
    public GameObject UI_ALL;
    public GameObject UI_LOADING;
    public GameObject UI_SAVE;
    public GameObject UI_LOAD;
    public GameObject UI_TUTORIAL;

    /// <summary>
    /// Ani_Sliver, Ani_Gold and Ani_RedGem play UI_GOLD_SCALE when get_sliver, get_gold or
    /// get_redgem adds currency.
    /// </summary>
    public Animation Ani_Sliver;
    public Animation Ani_Gold;
    public Animation Ani_RedGem;
    public Animation Ani_BlueGem;
    public Animation Ani_Earth;

    //MSHIP INVEN//
    public UISprite[] Sprite_T_MShip;
    public GameObject[] UI_T_Inven_MShip;

    //PLANET INVEN//
    public UISprite[] Sprite_T_Planet;
    public GameObject[] UI_T_Inven_Planet;

    //RESERCH INVEN//
    public UISprite[] Sprite_T_Reserch;
    public GameObject[] UI_T_Inven_Reserch;

    //IShipI INVEN//
    public UISprite[] Sprite_T_Iship;
    public GameObject[] UI_T_Inven_Iship;

    //BOOK INVEN//
    public UISprite[] Sprite_T_Book;
    public GameObject[] UI_T_Inven_Book;

    //OPEN //
    public UISprite[] Sprite_B_Tap;
    /// <summary>
    /// Parallel to Sprite_B_Tap. SetUI loops over UI_OPEN_INVEN.Length and indexes both arrays, so
    /// Sprite_B_Tap needs at least as many entries.
    /// </summary>
    public GameObject[] UI_OPEN_INVEN;
    /// <summary>
    /// Its pitch is raised to 1.5 while skill 1 runs and set back to 1 when it ends.
    /// </summary>
    public AudioSource SFX_BGM;

    //UI OPTION//
    public UISprite Sprite_O_DamageText;
    /// <summary>
    /// The option sprites show Btn_On or Btn_Off, or a color for the banner, according to
    /// PlayerPrefs values read in SetUI_Option.
    /// </summary>
    public UISprite Sprite_O_GoldText;
    public UISprite Sprite_O_Banner_Type;
    public UILabel Label_O_Banner;
    public UISprite Sprite_O_Bgm;
    public UISprite Sprite_O_EffectSound;

    //UI LOBBY//
    public UISprite[] Sprite_UI_Middle_3_1;
    /// <summary>
    /// Each Ob_UI_Middle_ array pairs with the Sprite_UI_Middle_ array of the same suffix, and its
    /// State_Middle_ field picks the one visible page. Start sets State_Middle_3_2 to 3, so that
    /// pair needs at least four entries.
    /// </summary>
    public GameObject[] Ob_UI_Middle_3_1;
    [HideInInspector]
    public int State_Middle_3_1;

    public UISprite[] Sprite_UI_Middle_3_2;
    public GameObject[] Ob_UI_Middle_3_2;
    [HideInInspector]
    public int State_Middle_3_2;

    public UISprite[] Sprite_UI_Middle_5_1;
    public GameObject[] Ob_UI_Middle_5_1;
    [HideInInspector]
    public int State_Middle_5_1;

    public UISprite[] Sprite_UI_Middle_5_2;
    public GameObject[] Ob_UI_Middle_5_2;
    [HideInInspector]
    public int State_Middle_5_2;

    public GameObject BTN_PLANET_RETURN;
    public GameObject BTN_PLANET_RETURN_LOCK;
    public UILabel Label_ReturnGet;

    public UISprite[] Sprite_UI_Middle_8_1;
    public GameObject[] Ob_UI_Middle_8_1;
    [HideInInspector]
    public int State_Middle_8_1;

    public UILabel Label_PlanetBattle;
    public UILabel Label_BossRaid;
    /// <summary>
    /// Rebuilt each frame only while State_Open is 3 or 4. The value depends on which of the two
    /// tabs last wrote it.
    /// </summary>
    string string_PlanetBattle_timetext;
    string string_BossRaid_timetext;

    public UILabel Label_PlanetBattle_inshop;
    public UILabel Label_BossRaid_inshop;

    //MAGNET//
    public GameObject BTN_MAG_BUY;
    /// <summary>
    /// SetMagUI shows either the buy button or the equipped button, according to
    /// gameData.Item_Have[0].
    /// </summary>
    public GameObject BTN_MAG_EQUIPED;
    public UISprite Sprite_Mag_Onoff;

    //ITEM(ETC) SHIP//
    public GameObject[] OB_ITEM_ETC;

    //SKILL//
    public GameObject UI_START_MOVETOMOVE;

    //BUFF ICON & VIDEO_STREAM : MAG/RAIDSUIT/RAIDSUIT2/RAIDBUFF/// //
    public UISprite[] Sprite_GI_ALPHA = new UISprite[4];
    /// <summary>
    /// Remaining seconds for each of the four buff slots. Loaded from and saved to
    /// LastTime_GI_1..4, and a loaded value above 0 marks the slot active.
    /// </summary>
    float[] Lasttime_GI = new float[4];
    /// <summary>
    /// Check_GI counts a slot down only while its flag is true, and clears the flag when the time
    /// runs out.
    /// </summary>
    public bool[] GI_ACTIVE = new bool[4];
    public UILabel[] Label_GI_TIME = new UILabel[4];
    public GameObject[] BTN_GI_BUY = new GameObject[4];
    public GameObject[] BTN_GI_STREAM = new GameObject[4];

    /// <summary>
    /// SetSkill_Check reads Skill_Bool[0..3] and shows or hides these, so four entries are needed.
    /// </summary>
    public GameObject[] UI_OB_SKILL;

    /// <summary>
    /// Gates both selectbot and the Escape key. Set true in Awake, and not changed anywhere in this
    /// class.
    /// </summary>
    public bool UI_ACTIVE;

    [HideInInspector]
    public bool InTutorialing;

    public GameObject EF_BUFFSTREAM;

    //VALUES_MAG//
    int Price_Mag = 500;

    /// <summary>
    /// Publishes instance and sets game state 1 on DataBaseScript. It loads two label prefixes,
    /// places equipped turrets, ships and items straight from gameData, reads skill values, and
    /// shows only learned skill buttons. This works before Start because these steps read gameData
    /// or DataBaseScript, not the currency fields that Start fills.
    /// </summary>
    void Awake()
    {
        DataBaseScript.instance.STATE_GAME = 1;
        instance = this;
        UI_ACTIVE = true;
        // Language entries 182 and 243 become the prefixes for the current-space and max-space
        // labels in SetUI_CheckGoldGem.
        Space_String = DataTableManager.Instance.GetLanguageData(182);
        SpaceMax_String = DataTableManager.Instance.GetLanguageData(243);
        UI_START_MOVETOMOVE.SetActive(true);

        // Writes the bgm pref as 1 on every scene load, before SetBgm runs.
        PlayerPrefs.SetInt("bgm", 1);
        BGM_MANAGER.instance.SetBgm();

        //스킬 기본값 세팅//
        Skill_1 = false;
        Skill_2 = false;

        //웨이브에 따라 비행기 나오도록 셋팅//
        DataSettingTurretShip();

        DataSettingSkill();
        SetSkill_Check();
        // Time.timeScale is global across scenes, so this restores normal speed whatever value was
        // left behind before this scene loaded.
        Time.timeScale = 1;
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts the tutorial. The
    /// flag is written as 1 before the tutorial opens, so it runs at most once even if it is left
    /// early.
    /// </summary>
    void First_Tutorial()
    {
        if (PlayerPrefs.GetInt("tutorial") == 0)
        {
            InTutorialing = true;
            PlayerPrefs.SetInt("tutorial", 1);
            Lobby_Tutorial.instance.totutorial();
        }
    }

    void SetSkill_Check()
    {
        // Fixed at four slots. A learned skill's button is shown and an unlearned one hidden;
        // SK_BUY calls this again after learning.
        for (int i = 0; i < 4; i++)
        {
            if (Singleton<DataManager>.Instance.gameData.Skill_Bool[i])
                UI_OB_SKILL[i].SetActive(true);
            else
                UI_OB_SKILL[i].SetActive(false);
        }
    }

    /// <summary>
    /// The state fields are set first because SetUI indexes arrays with them. Data is then loaded
    /// so the labels SetUI draws have values, and options, magnet UI and tutorial are set up last.
    /// </summary>
    void Start()
    {
        // Keeps the device screen from dimming or sleeping while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        //초기 상태값//
        GameState = 0;      //INGAME//
        State_Mship = 2;    //STATE MSHIP COMBAT//
        State_OC = 1;       //STATE CLOSE//
        State_Open = 0;     //OPEN TURRET//
        State_Turret = 0;
        State_Shop = 0;
        State_Opiton = 0;
        State_Planet = 0;
        State_Reserch = 0;
        State_Iship = 0;
        State_Book = 0;

        State_Middle_3_1 = 0;
        // Opens the 3_2 group on its fourth page, index 3, instead of the first.
        State_Middle_3_2 = 3;
        State_Middle_5_1 = 0;
        State_Middle_8_1 = 0;

        //SKILL AWAKE//
        Skill1_Bool = false;

        //INFOR//
        Infor_Stream_Time = 0f;
        Infor_KillMonster = 0;

        LoadAllData_InDataManager();
        SetUI();

        SetUI_Option();
        SetMagUI();
        First_Tutorial();
    }

    /// <summary>
    /// Copies balances, level, experience and tickets from gameData. Skill 1–3 charge comes from
    /// PlayerPrefs, so a missing key gives 0. The passive charge always restarts at 0. Each loaded
    /// buff slot with time left is marked active. The lobby level display and red icons are
    /// refreshed afterwards.
    /// </summary>
    void LoadAllData_InDataManager()
    {
        sliver = Singleton<DataManager>.Instance.gameData.sliver;
        gold = Singleton<DataManager>.Instance.gameData.gold;
        redgem = Singleton<DataManager>.Instance.gameData.gem_red;
        bluegem = Singleton<DataManager>.Instance.gameData.gem_blue;
        planet = Singleton<DataManager>.Instance.gameData.planet;
        LV = Singleton<DataManager>.Instance.gameData.playerLevel;
        EXP = Singleton<DataManager>.Instance.gameData.playerExp;

        Ticket_1 = Singleton<DataManager>.Instance.gameData.NormalTicket;
        Ticket_2 = Singleton<DataManager>.Instance.gameData.RaidTicket;
        Ticket_3 = Singleton<DataManager>.Instance.gameData.DefenseTicket;
        Ticket_4 = Singleton<DataManager>.Instance.gameData.EventTicket;

        S0_CT_Stream = 0;
        S1_CT_Stream = PlayerPrefs.GetInt("skill_1_stream");
        S2_CT_Stream = PlayerPrefs.GetInt("skill_2_stream");
        S3_CT_Stream = PlayerPrefs.GetInt("skill_3_stream");

        Lasttime_GI[0] = Singleton<DataManager>.Instance.gameData.LastTime_GI_1;
        Lasttime_GI[1] = Singleton<DataManager>.Instance.gameData.LastTime_GI_2;
        Lasttime_GI[2] = Singleton<DataManager>.Instance.gameData.LastTime_GI_3;
        Lasttime_GI[3] = Singleton<DataManager>.Instance.gameData.LastTime_GI_4;

        // Only slots with time left are switched on. A slot saved as 0 keeps whatever GI_ACTIVE
        // already holds, which is false for a fresh array.
        for (int i = 0; i < 4; i++)
        {
            if (Lasttime_GI[i] > 0)
                GI_ACTIVE[i] = true;
        }

        GameScript_UI_Lobby.instance.SetUI_Lv();
        GameScript_UI_Lobby.instance.Check_Red_Icon();
    }

    /// <summary>
    /// Writes every live value back to gameData, including the ticket timers and buff times from
    /// DataStreamManager and the current space. It adds the session play time and kills, persists
    /// through DataManager.SaveData, then reports achievements. Purchase, upgrade and scene-change
    /// handlers call it before reloading equipment or leaving the scene.
    /// </summary>
    public void SaveAllData_InDataManager()
    {
        Singleton<DataManager>.Instance.gameData.sliver = sliver;
        Singleton<DataManager>.Instance.gameData.gold = gold;
        Singleton<DataManager>.Instance.gameData.gem_red = redgem;
        Singleton<DataManager>.Instance.gameData.gem_blue = bluegem;
        Singleton<DataManager>.Instance.gameData.planet = planet;
        Singleton<DataManager>.Instance.gameData.playerLevel = LV;
        Singleton<DataManager>.Instance.gameData.playerExp = EXP;

        Singleton<DataManager>.Instance.gameData.NormalTicket = Ticket_1;
        Singleton<DataManager>.Instance.gameData.RaidTicket = Ticket_2;
        Singleton<DataManager>.Instance.gameData.DefenseTicket = Ticket_3;
        Singleton<DataManager>.Instance.gameData.EventTicket = Ticket_4;

        // Ticket refill timers live in DataStreamManager, so they are read from there rather than
        // from this class.
        Singleton<DataManager>.Instance.gameData.NormalTime = DataStreamManager.instance.Time_occupation_T;
        Singleton<DataManager>.Instance.gameData.RaidTime = DataStreamManager.instance.Time_raid_T;
        Singleton<DataManager>.Instance.gameData.DefenseTime = DataStreamManager.instance.Time_defense_T;
        Singleton<DataManager>.Instance.gameData.EventTime = DataStreamManager.instance.Time_event_T;

        // Casting truncates: a charge of 12.7 is saved as 12.
        PlayerPrefs.SetInt("skill_1_stream", (int)S1_CT_Stream);
        PlayerPrefs.SetInt("skill_2_stream", (int)S2_CT_Stream);
        PlayerPrefs.SetInt("skill_3_stream", (int)S3_CT_Stream);

        Singleton<DataManager>.Instance.gameData.LastTime_GI_1 = Lasttime_GI[0];
        Singleton<DataManager>.Instance.gameData.LastTime_GI_2 = Lasttime_GI[1];
        Singleton<DataManager>.Instance.gameData.LastTime_GI_3 = Lasttime_GI[2];
        Singleton<DataManager>.Instance.gameData.LastTime_GI_4 = Lasttime_GI[3];

        // The loop is bounded by the saved array, so DataStreamManager.TimeBuff must have at least
        // that many entries.
        for (int i = 0; i < Singleton<DataManager>.Instance.gameData.LastTime_Buff.Length; i++)
        {
            Singleton<DataManager>.Instance.gameData.LastTime_Buff[i] = DataStreamManager.instance.TimeBuff[i];
        }

        // NowSpace always follows the current space, while Maxstageclear only rises: space 40 with
        // a record of 55 leaves 55.
        Singleton<DataManager>.Instance.gameData.NowSpace = Spwan_Manager.instance.Nowspace;
        if (Spwan_Manager.instance.Nowspace > Singleton<DataManager>.Instance.gameData.Maxstageclear)
            Singleton<DataManager>.Instance.gameData.Maxstageclear = Spwan_Manager.instance.Nowspace;

        //infor//
        Singleton<DataManager>.Instance.gameData.Infor_PlayTime += (int)Infor_Stream_Time;
        // The int cast drops the fraction: 59.8 seconds adds 59, and resetting to 0 discards the
        // remaining 0.8.
        Infor_Stream_Time = 0;

        Singleton<DataManager>.Instance.gameData.Infor_KillMonster += Infor_KillMonster;
        Infor_KillMonster = 0;

        // Data is persisted before achievements are reported, so the save happens even if the
        // reporting call stops the method.
        Singleton<DataManager>.Instance.SaveData();
        SaveRankData();
    }

    /// <summary>
    /// Re-reads cooldowns, durations and fire rate for the current levels. Upgrade handlers call it
    /// after saving so a new level takes effect at once. It does not touch the charge streams, so
    /// current charge is kept against the new cooldown.
    /// </summary>
    public void DataSettingSkill()
    {
        S0_CT = DataBaseScript.instance.Get_Skill_Passive_Coldtime();
        S1_CT = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(1);
        S2_CT = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(2);
        S3_CT = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(3);
        S1_DR = DataBaseScript.instance.Get_Data_Skill_Duration_Now(1);
        S2_DR = DataBaseScript.instance.Get_Data_Skill_Duration_Now(2);
        S3_DAM = DataBaseScript.instance.Get_Data_Skill_Duration_Now(3);

        // The getter's percentage is scaled to a multiplier: 120 gives 1.2.
        S1_FIRERATE = DataBaseScript.instance.Get_Data_Skill_AttackSpeed_Now() * 0.01f;
    }

    /// <summary>
    /// Places turrets, escort ships and items from gameData: an owned and switched-on entry is
    /// activated and sent float[3] settings, while all others are deactivated. Then exactly one
    /// main ship is made active. Handlers call it after every ownership, level or on/off change.
    /// </summary>
    void DataSettingTurretShip()
    {
        for (int i = 1; i < TurretOb.Length; i++)
        {

            if (Singleton<DataManager>.Instance.gameData.turrethave[i])
            {
                if (Singleton<DataManager>.Instance.gameData.turret_onoff[i])
                {
                    TurretOb[i].SetActive(true);

                    float[] Data = new float[3];
                    Data[0] = DataBaseScript.instance.GetTurretData(i)[0];
                    Data[1] = DataBaseScript.instance.GetTurretData(i)[1];
                    // turretlv is divided as an int before being stored as a float: level 7 gives
                    // 1, level 4 gives 0.
                    Data[2] = Singleton<DataManager>.Instance.gameData.turretlv[i] / 5;
                    // Without SendMessageOptions, Unity logs an error if no component on the
                    // turret handles SetTurretInput.
                    TurretOb[i].SendMessage("SetTurretInput", Data);
                }
                else
                {
                    TurretOb[i].SetActive(false);

                }
            }
            else
            {
                TurretOb[i].SetActive(false);
            }
        }

        for (int i = 1; i < ShipOb.Length; i++)
        {
            if (Singleton<DataManager>.Instance.gameData.fshiphave[i])
            {
                if (Singleton<DataManager>.Instance.gameData.fship_onoff[i])
                {
                    ShipOb[i].SetActive(true);

                    float[] Data = new float[3];
                    Data[0] = DataBaseScript.instance.GetFshipData(i)[0];
                    Data[1] = DataBaseScript.instance.GetFshipData(i)[1];
                    Data[2] = Singleton<DataManager>.Instance.gameData.fshiplv[i] / 5;
                    // Escort ships receive the same three values under the message name
                    // SetTurretSetting.
                    ShipOb[i].SendMessage("SetTurretSetting", Data);
                }
                else
                {
                    ShipOb[i].SetActive(false);
                }

            }
            else
            {
                ShipOb[i].SetActive(false);
            }
        }

        for (int i = 0; i < MShipOb.Length; i++)
        {
            MShipOb[i].SetActive(false);
        }
        // NowMShip must be a valid index into MShipOb, or this throws after all ships were already
        // disabled.
        MShipOb[Singleton<DataManager>.Instance.gameData.NowMShip].SetActive(true);



        for (int i = 1; i < OB_ITEM_ETC.Length; i++)
        {
            if (Singleton<DataManager>.Instance.gameData.Item_Have[i])
            {
                if (Singleton<DataManager>.Instance.gameData.Item_onoff[i])
                {
                    OB_ITEM_ETC[i].SetActive(true);

                    float[] Data = new float[3];
                    Data[0] = DataBaseScript.instance.GetItemData(i)[0];
                    Data[1] = DataBaseScript.instance.GetItemData(i)[1];
                    Data[2] = Singleton<DataManager>.Instance.gameData.Item_Lv[i] / 5;
                    // Items reuse the turret message name SetTurretInput for their settings.
                    OB_ITEM_ETC[i].SendMessage("SetTurretInput", Data);
                }
                else
                {
                    OB_ITEM_ETC[i].SetActive(false);
                }
            }
            else
            {
                OB_ITEM_ETC[i].SetActive(false);
            }
        }
    }

    //#####MAG#####//
    void Buy_mag()
    {
        // Costs Price_Mag blue gems; with fewer, nothing happens. Buying marks item slot 0 as
        // owned and turns the Magnet pref on, so the effect shows immediately. The item loop in
        // DataSettingTurretShip starts at 1, so the magnet is handled only through SetMagUI.
        if (bluegem >= Price_Mag)
        {
            bluegem -= Price_Mag;

            Singleton<DataManager>.Instance.gameData.Item_Have[0] = true;
            PlayerPrefs.SetInt("Magnet", 1);
            // Saving before SetMagUI means the ownership flag it reads is already updated.
            SaveAllData_InDataManager();
            SetMagUI();
            LobbyObManager.instance.EF_BUY();
            Instantiate(InGameObManager.instance.ob_EF_2D[2], PlayerOb.transform.position, transform.rotation);
            EffectManager.instance.AudioPlay_Success(0);
        }
    }

    /// <summary>
    /// Owned: the equipped button shows, and the pref decides the sprite and effect. Not owned: the
    /// buy button shows and the effect is hidden whatever the pref says.
    /// </summary>
    void SetMagUI()
    {
        if (Singleton<DataManager>.Instance.gameData.Item_Have[0])
        {
            BTN_MAG_BUY.SetActive(false);
            BTN_MAG_EQUIPED.SetActive(true);
            // A missing Magnet key reads as 0, so an owned magnet with no stored pref shows as
            // off.
            if (PlayerPrefs.GetInt("Magnet") == 0)
            {
                Sprite_Mag_Onoff.spriteName = "Btn_Off";
                EF_MAG.SetActive(false);
            }
            else
            {
                Sprite_Mag_Onoff.spriteName = "Btn_On";
                EF_MAG.SetActive(true);
            }
        }
        else
        {
            BTN_MAG_BUY.SetActive(true);
            BTN_MAG_EQUIPED.SetActive(false);
            EF_MAG.SetActive(false);
        }
    }

    /// <summary>
    /// Flips the Magnet pref between 0 and 1 and redraws. Without ownership, SetMagUI still keeps
    /// the effect hidden.
    /// </summary>
    void mag_onoff()
    {
        if (PlayerPrefs.GetInt("Magnet") == 0)
        {
            PlayerPrefs.SetInt("Magnet", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Magnet", 0);
        }
        SetMagUI();
        EffectManager.instance.AudioPlay_Click(1);
    }

    //#####AD BUFF#####//
    void Buy_GI_Video(int ginum_)
    {
        // Without REMOVE_AD, an ad must be watched first. Otherwise the reward is granted
        // immediately.
        if (Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD] == 0)
        {
            UnityAds_PELDERIX.instance.VideVideo_Item(ginum_);
        }
        else
        {
            Get_Free_View_End(ginum_);
        }
    }
    /// <summary>
    /// Slots 0–2 each set 600 seconds of buff and add a bonus: slot 0 gives 10 blue gems, slot 1
    /// gives 10 red gems, slot 2 gives 3 planets. The timer is replaced, not extended, so watching
    /// again at 200 seconds left resets it to 600. Any other slot number only closes the UI and
    /// plays the sound.
    /// </summary>
    public void Get_Free_View_End(int ginum_)
    {
        switch (ginum_)
        {
            case 0:
                {
                GI_ACTIVE[ginum_] = true;
                Lasttime_GI[ginum_] = 600f;
                bluegem += 10;
                SaveAllData_InDataManager();
                break;
                }
            case 1:
                {
                GI_ACTIVE[ginum_] = true;
                Lasttime_GI[ginum_] = 600f;
                redgem += 10;
                SaveAllData_InDataManager();
                break;
                }
            case 2:
                {
                GI_ACTIVE[ginum_] = true;
                Lasttime_GI[ginum_] = 600f;
                planet += 3;
                SaveAllData_InDataManager();
                break;
                }
        }

        CloseUI();
        EffectManager.instance.AudioPlay_Success(0);

    }

    /// <summary>
    /// Buff slot 3: with the remove-ad flag set it grants 6000 seconds through BuyGI_Video_INAPP4;
    /// otherwise an ad is requested.
    /// </summary>
    void Buy_Buff_Video()
    {
        if (Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD] == 0)
        {
            UnityAds_PELDERIX.instance.VideVideo_Buff();
        }
        else
        {
            BuyGI_Video_INAPP4();
        }

    }
    /// <summary>
    /// Sets slot 3 to 6000 seconds, replacing any remaining time, and saves.
    /// </summary>
    public void BuyGI_Video_INAPP4()
    {
        GI_ACTIVE[3] = true;
        Lasttime_GI[3] = 6000f;
        SaveAllData_InDataManager();
        EffectManager.instance.AudioPlay_Success(0);
    }
    /// <summary>
    /// Sets slot 3 to 300 seconds, replacing any remaining time, and saves.
    /// </summary>
    public void BuyGI_Video()
    {
        GI_ACTIVE[3] = true;
        Lasttime_GI[3] = 300f;
        SaveAllData_InDataManager();
        EffectManager.instance.AudioPlay_Success(0);
    }

    /// <summary>
    /// Runs every frame. An active slot loses frame time; when it drops below 0 it is clamped to 0
    /// and deactivated. It still shows the countdown button for the rest of that frame, and the
    /// next frame switches to the buy button. Inactive slots are drawn at 0.4 alpha.
    /// </summary>
    void Check_GI()
    {
        for (int i = 0; i < 4; i++)
        {
            if (GI_ACTIVE[i])
            {
                Sprite_GI_ALPHA[i].alpha = 1f;
                Lasttime_GI[i] -= Time.deltaTime;
                if (Lasttime_GI[i] < 0)
                {
                    Lasttime_GI[i] = 0;
                    GI_ACTIVE[i] = false;
                }
                BTN_GI_BUY[i].SetActive(false);
                BTN_GI_STREAM[i].SetActive(true);
                // Remaining time is truncated to whole seconds before formatting, so 9.9 displays
                // as 9.
                Label_GI_TIME[i].text = string.Empty + DataBaseScript.instance.SecondToTime((int)Lasttime_GI[i]);
            }
            else
            {
                Sprite_GI_ALPHA[i].alpha = 0.4f;
                BTN_GI_BUY[i].SetActive(true);
                BTN_GI_STREAM[i].SetActive(false);
            }
        }
    }



    //UI SETTING//
    public void selectbot(int getbotnum_)
    {
        // Ignored while UI_ACTIVE is false. The test passes unless the requested tab is already
        // the open one: with tab 1 open, pressing 1 again does nothing, but pressing 1 while
        // closed or pressing 2 opens that tab.
        if (UI_ACTIVE)
        {
            if (getbotnum_ != State_Open || (getbotnum_ == State_Open && State_OC != 0))
            {
                if (getbotnum_ == 2)
                {
                    // Tab 2 refreshes the info panel before it is shown.
                    Lobby_Infor_UI.instance.SetUI_Infor();
                }
                // OpenUI redraws with the old tab and plays a click, then the new tab is stored
                // and SetUI runs again with a second click.
                OpenUI();
                State_Open = getbotnum_;
                SetUI();
                EffectManager.instance.AudioPlay(0);
            }
        }

    }
    /// <summary>
    /// The select_middle_ handlers store the page for their group and redraw. An index beyond that
    /// group's arrays makes SetUI throw.
    /// </summary>
    void select_middle_3_2(int numb_)
    {
        State_Middle_3_2 = numb_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    } void select_middle_3_1(int numb_)
    {
        State_Middle_3_1 = numb_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    } void select_middle_5_1(int numb_)
    {
        State_Middle_5_1 = numb_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
        // Page 2 of group 5_1 also starts the offerwall, after the page has been drawn.
        if (numb_ == 2)
        {
            Lobby_Ingame.instnace.Init_Tapjoy_Offerwall();
        }
    }  void select_middle_5_2(int numb_)
    {
        // Page 2 of group 5_2 checks the ticket maximum before the page is stored and drawn.
        if (numb_ == 2)
        {
            Shop_Script.instance.Check_Ticket_Max_Have();
        }
        State_Middle_5_2 = numb_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    } void select_middle_8_1(int numb_)
    {
        State_Middle_8_1 = numb_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }

    /// <summary>
    /// Labels, skill charge and buff timers update before input, so the Escape handler sees this
    /// frame's values.
    /// </summary>
    void Update()
    {
        SetUI_CheckGoldGem();
        SetUI_Skill();
        Check_GI();
        if (UI_ACTIVE)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Escape closes when open, pauses when closed, closes again when paused, and
                // leaves the tutorial state by going to closed. States 3, 4 and 5 ignore it.
                switch (State_OC)
                {
                    case 0:
                        CloseUI();
                        break;
                    case 1:
                        PauseUI();
                        break;
                    case 2:
                        CloseUI();
                        break;
                    case 9:
                        InTutorialing = false;
                        State_OC = 1;
                        SetUI();
                        break;
                }
            }
        }
        // Adds scaled frame time, also while the pause panel shows, since PauseUI does not change
        // Time.timeScale.
        Infor_Stream_Time += Time.deltaTime;
    }

    /// <summary>
    /// Rebuilds the whole screen from the state fields. It sets the top-level panels, moves the
    /// camera, and for every tab group hides all pages and whites all tabs before showing the
    /// selected page with a green tab. It then recomputes the DPS and point labels.
    /// </summary>
    public void SetUI()
    {

        //상단설정//
        switch (State_OC)
        {
            // Each case activates one panel set: 0 open, 1 closed, 2 pause, 3 loading, 4 save, 5
            // load, 9 tutorial.
            case 0:
                {
                    UI_OPEN.SetActive(true);
                    UI_CLOSE.SetActive(false);
                    EF_SD.SetActive(true);
                    UI_PAUSE.SetActive(false);
                    UI_ALL.SetActive(true);
                    UI_LOADING.SetActive(false);
                    UI_SAVE.SetActive(false);
                    UI_LOAD.SetActive(false);
                    UI_TUTORIAL.SetActive(false);
                    break;
                }
            case 1:
                {
                    UI_OPEN.SetActive(false);
                    UI_CLOSE.SetActive(true);
                    EF_SD.SetActive(false);
                    UI_PAUSE.SetActive(false);
                    UI_ALL.SetActive(true);
                    UI_LOADING.SetActive(false);
                    UI_SAVE.SetActive(false);
                    UI_LOAD.SetActive(false);
                    UI_TUTORIAL.SetActive(false);
                    break;
                }
            case 2:
                {
                    UI_OPEN.SetActive(false);
                    UI_CLOSE.SetActive(false);
                    EF_SD.SetActive(false);
                    UI_PAUSE.SetActive(true);
                    UI_ALL.SetActive(false);
                    UI_LOADING.SetActive(false);
                    UI_SAVE.SetActive(false);
                    UI_LOAD.SetActive(false);
                    UI_TUTORIAL.SetActive(false);
                    break;
                }
            case 3:
                {
                    UI_OPEN.SetActive(false);
                    UI_CLOSE.SetActive(false);
                    EF_SD.SetActive(false);
                    UI_PAUSE.SetActive(false);
                    UI_ALL.SetActive(false);
                    UI_LOADING.SetActive(true);
                    UI_SAVE.SetActive(false);
                    UI_LOAD.SetActive(false);
                    UI_TUTORIAL.SetActive(false);
                    break;
                }
            case 4:
                {
                    UI_OPEN.SetActive(false);
                    UI_CLOSE.SetActive(false);
                    EF_SD.SetActive(false);
                    UI_PAUSE.SetActive(false);
                    UI_ALL.SetActive(false);
                    UI_LOADING.SetActive(false);
                    UI_SAVE.SetActive(true);
                    UI_LOAD.SetActive(false);
                    UI_TUTORIAL.SetActive(false);
                    break;
                }
            case 5:
                {
                    UI_OPEN.SetActive(false);
                    UI_CLOSE.SetActive(false);
                    EF_SD.SetActive(false);
                    UI_PAUSE.SetActive(false);
                    UI_ALL.SetActive(false);
                    UI_LOADING.SetActive(false);
                    UI_SAVE.SetActive(false);
                    UI_LOAD.SetActive(true);
                    UI_TUTORIAL.SetActive(false);
                    break;
                } case 9:
                {
                    UI_OPEN.SetActive(false);
                    UI_CLOSE.SetActive(false);
                    EF_SD.SetActive(false);
                    UI_PAUSE.SetActive(false);
                    UI_ALL.SetActive(false);
                    UI_LOADING.SetActive(false);
                    UI_SAVE.SetActive(false);
                    UI_LOAD.SetActive(false);
                    UI_TUTORIAL.SetActive(true);
                    break;
                }
        }

        //카메라의 세팅 2가지 형태//
        SetCamPos();

        //OPEN 인벤 설정//

        for (int i = 0; i < UI_OPEN_INVEN.Length; i++)
        {
            // Every bottom tab is reset to the list_on_b sprite and white before one is
            // highlighted.
            UI_OPEN_INVEN[i].SetActive(false);
            Sprite_B_Tap[i].spriteName = string.Empty + "list_on_b";
            Sprite_B_Tap[i].color = Color.white;
        }
        // The selected page is activated even when closed, but its tab is highlighted only when
        // State_OC is 0.
        UI_OPEN_INVEN[State_Open].SetActive(true);
        if (State_OC == 0)
        {
            Sprite_B_Tap[State_Open].spriteName = string.Empty + "list_off_b";
            Sprite_B_Tap[State_Open].color = Color.green;
        }
        //TERRET 인벤 설정//

        for (int i = 0; i < UI_T_Inven_Turret.Length; i++)
        {
            // The same reset-then-select pattern repeats for each group below. Each state value
            // must be within its array's bounds.
            UI_T_Inven_Turret[i].SetActive(false);
            Sprite_T_Turret[i].color = Color.white;
        }
        UI_T_Inven_Turret[State_Turret].SetActive(true);
        Sprite_T_Turret[State_Turret].color = Color.green;

        //RESERCH 인벤 설정
        for (int i = 0; i < UI_T_Inven_Reserch.Length; i++)
        {
            UI_T_Inven_Reserch[i].SetActive(false);
            Sprite_T_Reserch[i].color = Color.white;
        }
        UI_T_Inven_Reserch[State_Reserch].SetActive(true);
        Sprite_T_Reserch[State_Reserch].color = Color.green;

        //SHOP 인벤 설정//
        for (int i = 0; i < UI_T_Inven_Shop.Length; i++)
        {
            UI_T_Inven_Shop[i].SetActive(false);
            Sprite_T_Shop[i].color = Color.white;
        }
        UI_T_Inven_Shop[State_Shop].SetActive(true);
        Sprite_T_Shop[State_Shop].color = Color.green;

        //OPTION 인벤 설정//
        for (int i = 0; i < UI_T_Inven_Option.Length; i++)
        {
            UI_T_Inven_Option[i].SetActive(false);
            Sprite_T_Option[i].color = Color.white;
        }
        UI_T_Inven_Option[State_Opiton].SetActive(true);
        Sprite_T_Option[State_Opiton].color = Color.green;

        //SHIP 인벤 설정//
        for (int i = 0; i < UI_T_Inven_MShip.Length; i++)
        {
            UI_T_Inven_MShip[i].SetActive(false);
            Sprite_T_MShip[i].color = Color.white;
        }
        UI_T_Inven_MShip[State_Mship].SetActive(true);
        Sprite_T_MShip[State_Mship].color = Color.green;

        //PLANET 인벤 설정//
        for (int i = 0; i < UI_T_Inven_Planet.Length; i++)
        {
            UI_T_Inven_Planet[i].SetActive(false);
            Sprite_T_Planet[i].color = Color.white;
        }
        UI_T_Inven_Planet[State_Planet].SetActive(true);
        Sprite_T_Planet[State_Planet].color = Color.green;

        //CSHIP 인벤 설정//
        for (int i = 0; i < UI_T_Inven_Iship.Length; i++)
        {
            UI_T_Inven_Iship[i].SetActive(false);
            Sprite_T_Iship[i].color = Color.white;
        }
        UI_T_Inven_Iship[State_Iship].SetActive(true);
        Sprite_T_Iship[State_Iship].color = Color.green;

        //BOOK 인벤 설정//
        for (int i = 0; i < UI_T_Inven_Book.Length; i++)
        {
            UI_T_Inven_Book[i].SetActive(false);
            Sprite_T_Book[i].color = Color.white;
        }
        UI_T_Inven_Book[State_Book].SetActive(true);
        Sprite_T_Book[State_Book].color = Color.green;

        for (int i = 0; i < Ob_UI_Middle_3_1.Length; i++)
        {
            Ob_UI_Middle_3_1[i].SetActive(false);
            Sprite_UI_Middle_3_1[i].color = Color.white;
        }
        Ob_UI_Middle_3_1[State_Middle_3_1].SetActive(true);
        Sprite_UI_Middle_3_1[State_Middle_3_1].color = Color.green;
        for (int i = 0; i < Ob_UI_Middle_3_2.Length; i++)
        {
            Ob_UI_Middle_3_2[i].SetActive(false);
            Sprite_UI_Middle_3_2[i].color = Color.white;
        }
        Ob_UI_Middle_3_2[State_Middle_3_2].SetActive(true);
        Sprite_UI_Middle_3_2[State_Middle_3_2].color = Color.green;
        for (int i = 0; i < Ob_UI_Middle_5_1.Length; i++)
        {
            Ob_UI_Middle_5_1[i].SetActive(false);
            Sprite_UI_Middle_5_1[i].color = Color.white;
        }
        Ob_UI_Middle_5_1[State_Middle_5_1].SetActive(true);
        Sprite_UI_Middle_5_1[State_Middle_5_1].color = Color.green;
        for (int i = 0; i < Ob_UI_Middle_5_2.Length; i++)
        {
            Ob_UI_Middle_5_2[i].SetActive(false);
            Sprite_UI_Middle_5_2[i].color = Color.white;
        }
        Ob_UI_Middle_5_2[State_Middle_5_2].SetActive(true);
        Sprite_UI_Middle_5_2[State_Middle_5_2].color = Color.green;

        for (int i = 0; i < Ob_UI_Middle_8_1.Length; i++)
        {
            Ob_UI_Middle_8_1[i].SetActive(false);
            Sprite_UI_Middle_8_1[i].color = Color.white;
        }
        Ob_UI_Middle_8_1[State_Middle_8_1].SetActive(true);
        Sprite_UI_Middle_8_1[State_Middle_8_1].color = Color.green;
        // Shows turret DPS followed by the total damage bonus in brackets, for example 1200
        // (+15%).
        Label_Dps.text = string.Empty + DataBaseScript.instance.Get_Dps_Turret() + " (+" + DataBaseScript.instance.Get_Dam_Persent_All() + "%)";
        Label_Dps_fship.text = string.Empty + DataBaseScript.instance.Get_Dps_Fship();
        Label_Tp.text = string.Empty + DataBaseScript.instance.Get_Turret_Point_Now() + " / " + DataBaseScript.instance.Get_Turret_Point_Max_Now();
        Label_Lp.text = string.Empty + DataBaseScript.instance.Get_Leader_Point_Now() + " / " + DataBaseScript.instance.Get_Leader_Point_Max_Now();


        //TEST//
        Label_Dps_TOTAL.text = string.Empty + DataBaseScript.instance.Get_Data_Dps_All_Added();
        Label_Tp_MAX.text = string.Empty + DataBaseScript.instance.Get_Turret_Point_Max_Now();
        Label_Lp_MAX.text = string.Empty + DataBaseScript.instance.Get_Leader_Point_Max_Now();
    }

    /// <summary>
    /// Only the passive skill charges by time here. The three active skills are only displayed, and
    /// their charge comes from Skill_Stream_Hit and Skillitemget. Example: S0_CT 10 and stream 2.5
    /// give s0 0.25 and the label 25%.
    /// </summary>
    void SetUI_Skill()
    {
        if (S0_CT_Stream < S0_CT)
        {
            S0_CT_Stream = S0_CT_Stream + Time.deltaTime;
        }
        else
        {
            if(!S0_Charged)
            {
                // DontRequireReceiver means no error if the player object has no handler for the
                // message.
                PlayerOb.SendMessage("ElectShot_Charged",SendMessageOptions.DontRequireReceiver);
                S0_Charged = true;
            }
            // Clamps the overshoot from the last frame's addition so the fraction stays at 1.
            S0_CT_Stream = S0_CT;
        }
        if (S1_CT_Stream < S1_CT)
        {
            EF_SKILLON_1.SetActive(false);
        }
        else
        {
            EF_SKILLON_1.SetActive(true);
        }
        if (S2_CT_Stream < S2_CT)
        {
            EF_SKILLON_2.SetActive(false);
        }
        else
        {
            EF_SKILLON_2.SetActive(true);
        }
        if (S3_CT_Stream < S3_CT)
        {
            EF_SKILLON_3.SetActive(false);
        }
        else
        {
            EF_SKILLON_3.SetActive(true);
        }

        s0 = S0_CT_Stream / S0_CT;
        s1 = S1_CT_Stream / S1_CT;
        s2 = S2_CT_Stream / S2_CT;
        s3 = S3_CT_Stream / S3_CT;

        Label_Skill0.text = ((int)(s0 * 100)) + "%";
        // The active skill labels show raw values such as 12 / 30, without percentages.
        Label_Skill1.text = S1_CT_Stream + " / " + S1_CT;
        Label_Skill2.text = S2_CT_Stream + " / " + S2_CT;
        Label_Skill3.text = S3_CT_Stream + " / " + S3_CT;
        Sprite_Skill0.fillAmount = s0;
        Sprite_Skill1.fillAmount = s1;
        Sprite_Skill2.fillAmount = s2;
        Sprite_Skill3.fillAmount = s3;
        Bar_SK_0.value = s0;
        Bar_SK_1.value = s1;
        Bar_SK_2.value = s2;
        Bar_SK_3.value = s3;
    }

    /// <summary>
    /// Runs every frame, rewriting balances and the space and kill labels. The ticket labels are
    /// rebuilt only for the tab that shows them.
    /// </summary>
    void SetUI_CheckGoldGem()
    {
        Label_Sliver.text = string.Empty + sliver;
        Label_Gold.text = string.Empty + gold;
        Label_RedGem.text = string.Empty + redgem;
        Label_BlueGem.text = string.Empty + bluegem;
        Label_Planet.text = string.Empty + planet;
        Label_Space.text = Space_String + string.Empty + Spwan_Manager.instance.Nowspace;
        Label_max_Space.text = SpaceMax_String + " : " + Singleton<DataManager>.Instance.gameData.Maxstageclear;
        Label_KillMonster.text = "(" + Spwan_Manager.instance.KillMonster + "/" + Spwan_Manager.instance.killmonster_ + ")";
        // Turns red once kills reach the target, so reaching it exactly already counts.
        if (Spwan_Manager.instance.KillMonster >= Spwan_Manager.instance.killmonster_)
        {
            Label_KillMonster.color = Color.red;
        }
        else
        {
            Label_KillMonster.color = Color.white;
        }
        // Tab 3 shows each ticket count against its maximum with the refill timer, for example 2 /
        // 5 (03:20). A count of 0 is shown in red.
        if (State_Open == 3)
        {
            string_PlanetBattle_timetext = string.Empty + Ticket_1 + " / " + DataStreamManager.instance.max_ticket_1_ins +
                " (" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.Time_occupation_T) + ")";
            string_BossRaid_timetext = string.Empty + Ticket_2 + " / " + DataStreamManager.instance.max_ticket_2_ins +
                " (" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.Time_raid_T) + ")";

            Label_PlanetBattle.text = string_PlanetBattle_timetext;
            Label_BossRaid.text = string_BossRaid_timetext;
            if (Ticket_1 == 0)
            {
                Label_PlanetBattle.color = Color.red;
            }
            else
            {
                Label_PlanetBattle.color = Color.green;
            }
            if (Ticket_2 == 0)
            {
                Label_BossRaid.color = Color.red;
            }
            else
            {
                Label_BossRaid.color = Color.green;
            }
        }
        // Tab 4 shows the same counts without a timer, prefixed with NOW.
        if (State_Open == 4)
        {
            string_PlanetBattle_timetext = "NOW (" + Ticket_1 + " / " + DataStreamManager.instance.max_ticket_1_ins + ")";
            string_BossRaid_timetext = "NOW (" + Ticket_2 + " / " + DataStreamManager.instance.max_ticket_2_ins + ")";

            Label_PlanetBattle_inshop.text = string_PlanetBattle_timetext;
            Label_BossRaid_inshop.text = string_BossRaid_timetext;
            
            if (Ticket_1 == 0)
            {
                Label_PlanetBattle_inshop.color = Color.red;
            }
            else
            {
                Label_PlanetBattle_inshop.color = Color.green;
            }
            if (Ticket_2 == 0)
            {
                Label_BossRaid_inshop.color = Color.red;
            }
            else
            {
                Label_BossRaid_inshop.color = Color.green;
            }
        }
    }

    /// <summary>
    /// Only states 0 and 1 change the camera animator. Opening also moves the player to the origin.
    /// Every other state leaves the camera and player where they are.
    /// </summary>
    void SetCamPos()
    {
        switch (State_OC)
        {
            case 0:
                {
                    Cam_2D.SetBool("OPEN", true);

                    PlayerOb.transform.position = new Vector3(0, 0, 0);
                    break;
                }
            case 1:
                {
                    Cam_2D.SetBool("OPEN", false);
                    break;
                }
        }
    }

    /// <summary>
    /// OpenUI, PauseUI and CloseUI each set State_OC, redraw and click. CloseUI is public and is
    /// called by handlers that finish a purchase or reward.
    /// </summary>
    void OpenUI()
    {
        State_OC = 0;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
    void PauseUI()
    {
        State_OC = 2;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
    public void CloseUI()
    {
        State_OC = 1;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
    /// <summary>
    /// Another entry point that simply closes the panel.
    /// </summary>
    void tox()
    {
        CloseUI();
    }
    /// <summary>
    /// Saves first so nothing is lost, ends the analytics session, then quits. Application.Quit has
    /// no effect in the editor.
    /// </summary>
    void toexit()
    {
        SaveAllData_InDataManager();
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
        Application.Quit();
    }

    /// <summary>
    /// The Select*Inven handlers store the page index for their group and redraw. They do no range
    /// check, so the index must fit that group's arrays.
    /// </summary>
    void SelectReserchInven(int invennum_)
    {
        State_Reserch = invennum_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }

    void SelectTurretInven(int invennum_)
    {
        State_Turret = invennum_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
    void SelectIShipInven(int invennum_)
    {
        State_Iship = invennum_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
    void SelectShopInven(int invennum_)
    {
        State_Shop = invennum_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
    void SelectOptionInven(int invennum_)
    {
        State_Opiton = invennum_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
    void SelectBookInven(int invennum_)
    {
        State_Book = invennum_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
    void SelectMShipInven(int invennum_)
    {
        // Main-ship page 2 refreshes the info panel before it is shown.
        if (invennum_ == 2)
        {
            Lobby_Infor_UI.instance.SetUI_Infor();
        }
        State_Mship = invennum_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }
    void SelectPlanetInven(int invennum_)
    {
        State_Planet = invennum_;
        SetUI();
        EffectManager.instance.AudioPlay(0);
    }

    //SKILL//
    public void Skillitemget(int skillnum)
    {
        // Each active skill gains 10% of its cooldown, truncated: a cooldown of 25 adds 2, and one
        // under 10 adds 0. There is no clamp here, so charge can pass the cooldown until
        // Skill_Stream_Hit next clamps it.
        S1_CT_Stream += (int)(S1_CT * 0.1f);
        S2_CT_Stream += (int)(S2_CT * 0.1f);
        S3_CT_Stream += (int)(S3_CT * 0.1f);
        InGameEFManager.instance.Play_Sound_Get_Item(2);
    }
    /// <summary>
    /// Each hit adds one charge to every active skill below its cooldown, except skills 1 or 2
    /// while they are running. Skill 3 always charges. A skill at or above its cooldown is clamped
    /// to it and its ready effect is shown.
    /// </summary>
    public void Skill_Stream_Hit()
    {
        if (S1_CT_Stream < S1_CT)
        {
            if (!Skill_1)
            {
                S1_CT_Stream++;
            }
            EF_SKILLON_1.SetActive(false);
        }
        else
        {
            S1_CT_Stream = S1_CT;
            EF_SKILLON_1.SetActive(true);
        }
        if (S2_CT_Stream < S2_CT)
        {
            if (!Skill_2)
            {
                S2_CT_Stream++;
            }
            EF_SKILLON_2.SetActive(false);
        }
        else
        {
            S2_CT_Stream = S2_CT;
            EF_SKILLON_2.SetActive(true);
        }
        if (S3_CT_Stream < S3_CT)
        {
            S3_CT_Stream++;
            EF_SKILLON_3.SetActive(false);
        }
        else
        {
            S3_CT_Stream = S3_CT;
            EF_SKILLON_3.SetActive(true);
        }
    }

    /// <summary>
    /// Fires only with a full charge and while the spawn manager reports it is working. The charge
    /// and the charged flag reset before the coroutine starts, so a repeat call in the same frame
    /// fails the check.
    /// </summary>
    public void skill0()
    {
        if (S0_CT <= S0_CT_Stream)
        {
            if (Spwan_Manager.instance.Working_)
            {
                S0_CT_Stream = 0;
                S0_Charged = false;
                StartCoroutine("SkillStream0");
            }
        }
    }

    /// <summary>
    /// Plays a flash, waits 0.1 seconds, tells the player the shot was fired, then spawns the
    /// projectile that the current main ship's table row selects. It passes the projectile its
    /// damage and size. Laser-type projectiles are parented to the player so they follow it.
    /// </summary>
    IEnumerator SkillStream0()
    {
        Instantiate(InGameEFManager.instance.EF_ETC[1], PlayerOb.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.1f);
        PlayerOb.SendMessage("ElectShot_Shotted", SendMessageOptions.DontRequireReceiver);
        int sk_passive_number_ = DataTableManager.Instance.refMship[Singleton<DataManager>.Instance.gameData.NowMShip].ITEM_SP_INDEX;
        GameObject skill0_ob_ = Instantiate(InGameObManager.instance.Ob_Skill_Click[sk_passive_number_], PlayerOb.transform.position, transform.rotation) as GameObject;
        skill0_ob_.SendMessage("SetDamage_Skill", DataBaseScript.instance.Get_Skill_Passive_Damage_Now(), SendMessageOptions.DontRequireReceiver);
        skill0_ob_.SendMessage("Set_Sizeup", DataBaseScript.instance.Get_Skill_Passive_Size(), SendMessageOptions.DontRequireReceiver);
        if (skill0_ob_.GetComponent<Bullet_S>() != null)
            if(skill0_ob_.GetComponent<Bullet_S>().Laser)
                skill0_ob_.transform.parent = PlayerOb.transform;
        if (skill0_ob_.GetComponent<Bullet_Home>() != null)
            if (skill0_ob_.GetComponent<Bullet_Home>().Laser)
                skill0_ob_.transform.parent = PlayerOb.transform;


    }

    //MSHIP MOVE SHOT//
    void skill1()
    {
        // Starts only when skill 1 is not running, not in its lead-in, fully charged, and the
        // spawn manager is working.
        if (!Skill_1)
        {
            if (S1_CT <= S1_CT_Stream)
            {
                if (Spwan_Manager.instance.Working_)
                {
                    if (!Skill1_Bool)
                    {
                        S1_CT_Stream = 0;
                        StartCoroutine("SkillStream");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Timeline: effect at once, then after 0.5 seconds the map speed becomes 4 and music pitch 1.5
    /// for S1_DR seconds, then both are restored. With S1_DR of 5, the whole skill takes 5.5
    /// seconds.
    /// </summary>
    IEnumerator SkillStream()
    {
        Skill1_Bool = true;
        Instantiate(InGameEFManager.instance.EF_ETC[0], PlayerOb.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Skill_1 = true;
        Skill_1_EF.SetActive(true);
        SFX_BGM.pitch = 1.5f;
        Spwan_Manager.instance.MapSpeed = 4;
        yield return new WaitForSeconds(S1_DR);
        Skill_1 = false;
        Skill1_Bool = false;
        Skill_1_EF.SetActive(false);
        Spwan_Manager.instance.MapSpeed = 1;
        SFX_BGM.pitch = 1f;

    }
    /// <summary>
    /// Resetting the charge to 0 before the coroutine starts means a second press during the
    /// one-second lead-in fails the cooldown check.
    /// </summary>
    void skill2()
    {
        if (!Skill_2)
        {
            if (S2_CT <= S2_CT_Stream)
            {
                if (Spwan_Manager.instance.Working_)
                {
                    S2_CT_Stream = 0;
                    StartCoroutine("SkillStream2");
                }
            }
        }
    }
    /// <summary>
    /// Spawns the skill object at once. After one second Skill_2 is true for S2_DR seconds, which
    /// pauses its charge gain in Skill_Stream_Hit.
    /// </summary>
    IEnumerator SkillStream2()
    {
        Instantiate(InGameEFManager.instance.EF_ETC[0], PlayerOb.transform.position, transform.rotation);
        Instantiate(InGameObManager.instance.Ob_Skill[1]);
        yield return new WaitForSeconds(1f);
        Skill_2 = true;
        yield return new WaitForSeconds(S2_DR);
        Skill_2 = false;
    }
    /// <summary>
    /// Skill 3 has no running flag. Once triggered it only spawns its object after a 0.5-second
    /// delay.
    /// </summary>
    void skill3()
    {
        if (S3_CT <= S3_CT_Stream)
        {
            if (Spwan_Manager.instance.Working_)
            {
                S3_CT_Stream = 0;
                StartCoroutine("SkillStream3");
            }
        }
    }

    /// <summary>
    /// The skill object is spawned at the player's position as it is after the delay, not where the
    /// player stood when the skill was triggered.
    /// </summary>
    IEnumerator SkillStream3()
    {
        Instantiate(InGameEFManager.instance.EF_ETC[0], PlayerOb.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.5f);
        Instantiate(InGameObManager.instance.Ob_Skill[2], PlayerOb.transform.position, transform.rotation);
    }

    /// <summary>
    /// Levels up turret t_num_ for the silver price at index 1 of its price pair. The level is
    /// saved before DataSettingTurretShip re-sends it, so the turret gets its new settings at once.
    /// </summary>
    void UTR(int t_num_) //캐릭터 업글 //
    {
        int SLIVER = DataBaseScript.instance.GetTurretPrice(t_num_)[1];
        if (sliver >= SLIVER)
        {
            sliver -= SLIVER;
            Singleton<DataManager>.Instance.gameData.turretlv[t_num_]++;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            LobbyObManager.instance.EF_BUY();
            Instantiate(InGameObManager.instance.ob_EF_2D[2], TurretOb[t_num_].transform.position, transform.rotation);
            GameScript_UI_Lobby.instance.Check_Red_Icon();
            T_U_ONOFF();
            UIEF_W_Script.instance.LV_EF_TURRET(t_num_);
            EffectManager.instance.AudioPlay_Success(0);
        }



    }
    /// <summary>
    /// Unlocks turret t_num_ for the red-gem price at index 0. It then toggles it on through
    /// BTR_ONOFF, which equips it only if turret points allow. With too few gems it only writes a
    /// log line.
    /// </summary>
    void BTR(int t_num_)    //캐릭터 뽑기//
    {
        int GEM = DataBaseScript.instance.GetTurretPrice(t_num_)[0];
        if (redgem >= GEM)
        {
            redgem -= GEM;
            Singleton<DataManager>.Instance.gameData.turrethave[t_num_] = true;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            LobbyObManager.instance.EF_BUY();
            Instantiate(InGameObManager.instance.ob_EF_2D[3], TurretOb[t_num_].transform.position, transform.rotation);
            T_U_ONOFF();
            BTR_ONOFF(t_num_);
            EffectManager.instance.AudioPlay_Success(0);
        }
        else
        {
            Debug.Log("NOT ENOUGH GOLD");
        }
    }
    /// <summary>
    /// Toggles a turret. Switching on needs current turret points plus the turret's cost to fit the
    /// maximum: 8 used plus 3 against a max of 10 gives 11, so a warning appears and it stays off.
    /// Switching off always succeeds.
    /// </summary>
    void BTR_ONOFF(int t_numb_)
    {
        if (Singleton<DataManager>.Instance.gameData.turret_onoff[t_numb_] == false)
        {
            int tp_ = DataTableManager.Instance.refTurret[t_numb_].ITEM_TP;
            if ((DataBaseScript.instance.Get_Turret_Point_Now() + tp_) <= DataBaseScript.instance.Get_Turret_Point_Max_Now())
            {
                Singleton<DataManager>.Instance.gameData.turret_onoff[t_numb_] = true;
                SaveAllData_InDataManager();
                DataSettingTurretShip();
                T_U_ONOFF();
                EffectManager.instance.AudioPlay_Click(0);
            }
            else
            {
                Instantiate(EffectManager.instance.SMG_TP_NEED);
            }
        }
        else
        {
            Singleton<DataManager>.Instance.gameData.turret_onoff[t_numb_] = false;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            T_U_ONOFF();
            EffectManager.instance.AudioPlay_Click(0);
        }

    }
    /// <summary>
    /// Items draw from the same turret-point budget as turrets, using the item table's ITEM_TP.
    /// </summary>
    void BITEM_ONOFF(int t_num_)
    {
        if (Singleton<DataManager>.Instance.gameData.Item_onoff[t_num_] == false)
        {
            int tp_ = DataTableManager.Instance.refItem[t_num_].ITEM_TP;
            if ((DataBaseScript.instance.Get_Turret_Point_Now() + tp_) <= DataBaseScript.instance.Get_Turret_Point_Max_Now())
            {
                Singleton<DataManager>.Instance.gameData.Item_onoff[t_num_] = true;
                SaveAllData_InDataManager();
                DataSettingTurretShip();
                T_U_ONOFF();
                EffectManager.instance.AudioPlay_Click(0);
            }
            else
            {
                Instantiate(EffectManager.instance.SMG_TP_NEED);
            }
        }
        else
        {
            Singleton<DataManager>.Instance.gameData.Item_onoff[t_num_] = false;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            T_U_ONOFF();
            EffectManager.instance.AudioPlay_Click(0);
        }

    }
    /// <summary>
    /// Escort ships are limited by leader points instead, with their cost read from the escort
    /// table's ITEM_TP field.
    /// </summary>
    void BFS_ONOFF(int t_numb_)
    {
        if (Singleton<DataManager>.Instance.gameData.fship_onoff[t_numb_] == false)
        {
            int lp_ = DataTableManager.Instance.refFship[t_numb_].ITEM_TP;
            if ((DataBaseScript.instance.Get_Leader_Point_Now() + lp_) <= DataBaseScript.instance.Get_Leader_Point_Max_Now())
            {
                Singleton<DataManager>.Instance.gameData.fship_onoff[t_numb_] = true;
                SaveAllData_InDataManager();
                DataSettingTurretShip();
                T_U_ONOFF();
                EffectManager.instance.AudioPlay_Click(0);
            }
            else
            {
                Instantiate(EffectManager.instance.SMG_LP_NEED);
            }
        }
        else
        {
            Singleton<DataManager>.Instance.gameData.fship_onoff[t_numb_] = false;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            T_U_ONOFF();
            EffectManager.instance.AudioPlay_Click(0);

        }

    }

    /// <summary>
    /// Unlocks item t_num_ for planets at price index 0, then tries to equip it through
    /// BITEM_ONOFF.
    /// </summary>
    void BITEM(int t_num_)
    {
        int price_ = DataBaseScript.instance.GetItemPrice(t_num_)[0];
        if (planet >= price_)
        {
            planet -= price_;
            Singleton<DataManager>.Instance.gameData.Item_Have[t_num_] = true;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            T_U_ONOFF();
            BITEM_ONOFF(t_num_);
            LobbyObManager.instance.EF_BUY();
            EffectManager.instance.AudioPlay_Success(0);
        }

    }
    /// <summary>
    /// Levels item t_num_ for silver at price index 1. The new level reaches the item object
    /// through DataSettingTurretShip.
    /// </summary>
    void UITEM(int t_num_)
    {
        int SLIVER = DataBaseScript.instance.GetItemPrice(t_num_)[1];
        if (sliver >= SLIVER)
        {
            sliver -= SLIVER;
            Singleton<DataManager>.Instance.gameData.Item_Lv[t_num_]++;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            T_U_ONOFF();
            GameScript_UI_Lobby.instance.Check_Red_Icon();
            UIEF_W_Script.instance.LV_EF_TURRET_SP(t_num_);
            LobbyObManager.instance.EF_BUY();
            EffectManager.instance.AudioPlay_Success(0);
        }
    }

    /// <summary>
    /// Switches the active main ship with no cost or ownership check here, then re-places objects
    /// so the chosen ship is shown.
    /// </summary>
    void SMS(int ms_numb_)
    {
        Singleton<DataManager>.Instance.gameData.NowMShip = ms_numb_;
        SaveAllData_InDataManager();
        DataSettingTurretShip();
        DataSettingSkill();
        EffectManager.instance.AudioPlay_Click(0);

        T_U_ONOFF();
    }
    /// <summary>
    /// Grants and selects main ship ms_num_ at no cost. Then it closes the panel and spawns the
    /// crafting effect, passing it the ship number.
    /// </summary>
    public void BMS_FREE(int ms_num_)
    {
        Singleton<DataManager>.Instance.gameData.shiphave[ms_num_] = true;
        Singleton<DataManager>.Instance.gameData.NowMShip = ms_num_;
        SaveAllData_InDataManager();
        DataSettingTurretShip();
        DataSettingSkill();
        Instantiate(InGameObManager.instance.ob_EF_2D[3], MShipOb[ms_num_].transform.position, transform.rotation);
        T_U_ONOFF();
        LobbyObManager.instance.EF_BUY();
        EffectManager.instance.AudioPlay_Success(0);
        CloseUI();
        GameObject craft_ef_ = Instantiate(EffectManager.instance.UIEF_CRAFT_MSHIP);
        craft_ef_.SendMessage("GetNum_", ms_num_, SendMessageOptions.DontRequireReceiver);

    }
    /// <summary>
    /// Each main ship is paid for with its own material counter, material_etc[ms_num_], at price
    /// index 0. It is selected as soon as it is built.
    /// </summary>
    void BMS(int ms_num_)//MSHIP ACHIVE//
    {
        int price_ = DataBaseScript.instance.GetMshipPrice(ms_num_)[0];
        int now_have = Singleton<DataManager>.Instance.gameData.material_etc[ms_num_];
        if (now_have >= price_)
        {
            Singleton<DataManager>.Instance.gameData.material_etc[ms_num_] -= price_;
            Singleton<DataManager>.Instance.gameData.shiphave[ms_num_] = true;
            Singleton<DataManager>.Instance.gameData.NowMShip = ms_num_;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            Instantiate(InGameObManager.instance.ob_EF_2D[3], MShipOb[ms_num_].transform.position, transform.rotation);
            T_U_ONOFF();
            LobbyObManager.instance.EF_BUY();
            EffectManager.instance.AudioPlay_Success(0);
            CloseUI();
            GameObject craft_ef_ = Instantiate(EffectManager.instance.UIEF_CRAFT_MSHIP);
            craft_ef_.SendMessage("GetNum_", ms_num_, SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Upgrades a main ship with the same material counter, at price index 1.
    /// </summary>
    void UMS(int ms_num_)
    {
        int price_ = DataBaseScript.instance.GetMshipPrice(ms_num_)[1];
        int now_have = Singleton<DataManager>.Instance.gameData.material_etc[ms_num_];
        if (now_have >= price_)
        {
            Singleton<DataManager>.Instance.gameData.material_etc[ms_num_] -= price_;
            Singleton<DataManager>.Instance.gameData.shiplv[ms_num_]++;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            Instantiate(InGameObManager.instance.ob_EF_2D[3], MShipOb[ms_num_].transform.position, transform.rotation);
            T_U_ONOFF();
            GameScript_UI_Lobby.instance.Check_Red_Icon();
            LobbyObManager.instance.EF_BUY();
            EffectManager.instance.AudioPlay_Success(0);
        }
    }

    /// <summary>
    /// Turning UI_OPEN off and on makes Unity run OnDisable and OnEnable on its active components
    /// before SetUI redraws.
    /// </summary>
    void T_U_ONOFF()
    {
        UI_OPEN.SetActive(false);
        UI_OPEN.SetActive(true);
        SetUI();
    }

    /// <summary>
    /// Levels an escort ship for silver at price index 1 and applies the new level through
    /// DataSettingTurretShip.
    /// </summary>
    void UFS(int t_num_) //캐릭터 업글 //
    {
        int SLIVER = DataBaseScript.instance.GetFshipPrice(t_num_)[1];
        if (sliver >= SLIVER)
        {
            sliver -= SLIVER;
            Singleton<DataManager>.Instance.gameData.fshiplv[t_num_]++;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            T_U_ONOFF();
            GameScript_UI_Lobby.instance.Check_Red_Icon();
            UIEF_W_Script.instance.LV_EF_FSHIP(t_num_);
            LobbyObManager.instance.EF_BUY();
            EffectManager.instance.AudioPlay_Success(0);
        }
    }
    /// <summary>
    /// Unlocks an escort ship for red gems at price index 0, then tries to equip it through
    /// BFS_ONOFF under the leader-point limit.
    /// </summary>
    void BFS(int t_num_)    //캐릭터 뽑기//
    {
        int GEM = DataBaseScript.instance.GetFshipPrice(t_num_)[0];
        if (redgem >= GEM)
        {
            redgem -= GEM;
            Singleton<DataManager>.Instance.gameData.fshiphave[t_num_] = true;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            LobbyObManager.instance.EF_BUY();
            T_U_ONOFF();
            BFS_ONOFF(t_num_);
            LobbyObManager.instance.EF_BUY();
            EffectManager.instance.AudioPlay_Success(0);
        }
    }

    //SKILL//
    void SK_BUY(int s_index_)
    {
        // Learns skill s_index_ for gold. It is fully charged at once, saved, and its button
        // revealed by SetSkill_Check.
        int gold_ = DataBaseScript.instance.Get_Price_Skill_Learn(s_index_);
        if (gold >= gold_)
        {
            gold -= gold_;
            Singleton<DataManager>.Instance.gameData.Skill_Bool[s_index_] = true;
            // The full charge reads the cooldown straight from DataBaseScript, so it is correct
            // even before DataSettingSkill refreshes S1_CT to S3_CT.
            Skill_Full_Charge(s_index_);
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            Instantiate(InGameObManager.instance.ob_EF_2D[2], PlayerOb.transform.position, transform.rotation);
            CloseUI();
            EffectManager.instance.AudioPlay_Success(0);

            SetSkill_Check();
            GameScript_UI_Lobby.instance.Check_Red_Icon();
            LobbyObManager.instance.EF_BUY();
            EffectManager.instance.AudioPlay_Success(0);
        }
    }

    /// <summary>
    /// Sets a skill's charge to its current cooldown so it can be used at once. Index 0, the
    /// passive, and any other value change nothing.
    /// </summary>
    void Skill_Full_Charge(int skill_index_)
    {
        switch(skill_index_)
        {
            case 1:
                {
                    S1_CT_Stream = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(skill_index_);
                    break;
                }
            case 2:
                {
                    S2_CT_Stream = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(skill_index_);
                    break;
                }
            case 3:
                {
                    S3_CT_Stream = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(skill_index_);
                    break;
                }
        }
    }

    /// <summary>
    /// Raises the level of skill t_num_ for gold at price index 0. DataSettingSkill then loads the
    /// new cooldowns and durations.
    /// </summary>
    void SKU(int t_num_)   //캐릭터 업글 //
    {
        int price_ = DataBaseScript.instance.GetSkillPrice(t_num_)[0];
        if (gold >= price_)
        {
            gold -= price_;
            Singleton<DataManager>.Instance.gameData.SkillLv[t_num_]++;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            Instantiate(InGameObManager.instance.ob_EF_2D[2], PlayerOb.transform.position, transform.rotation);
            UIEF_W_Script.instance.LV_EF_SKILL(t_num_);
            LobbyObManager.instance.EF_BUY();
            EffectManager.instance.AudioPlay_Success(0);
            T_U_ONOFF();
        }
    }
    void UPN(int t_num_)
    {

        // A research upgrade's price and currency type come from DataBaseScript. Example: type 2
        // with price 300 and 500 silver leaves 200 silver and raises UpgradeLv by one. Research
        // timers in DataStreamManager are recomputed afterwards.
        int price_ = DataBaseScript.instance.GetPlanetPrice(t_num_);
        int type_ = DataBaseScript.instance.GetPlanetType(t_num_);
        double now_have = 0;
        // Type codes: 0 planet, 1 blue gem, 2 silver, 3 gold, 4 red gem. Any other type leaves now_have
        // at 0, so the check passes only when the price is 0 or less, and nothing is deducted.
        switch (type_)
        {
            case 0:
                now_have = planet;
                break;
            case 1:
                now_have = bluegem;
                break;
            case 2:
                now_have = sliver;
                break;
            case 3:
                now_have = gold;
                break;
            case 4:
                now_have = redgem;
                break;
        }
        // The balance is compared as a double, so int and double currencies share the same check.
        if (now_have >= price_)
        {
            switch (type_)
            {
                case 0:
                    planet -= price_;
                    break;
                case 1:
                    bluegem -= price_;
                    break;
                case 2:
                    sliver -= price_;
                    break;
                case 3:
                    gold -= price_;
                    break;
                case 4:
                    redgem -= price_;
                    break;
            }
            Singleton<DataManager>.Instance.gameData.UpgradeLv[t_num_]++;
            SaveAllData_InDataManager();
            DataSettingTurretShip();
            DataSettingSkill();
            Instantiate(InGameObManager.instance.ob_EF_2D[2], PlayerOb.transform.position, transform.rotation);
            T_U_ONOFF();
            UIEF_W_Script.instance.LV_EF_RESERCH(t_num_);
            DataStreamManager.instance.SetTimeData_Research_data();
            LobbyObManager.instance.EF_BUY();
            EffectManager.instance.AudioPlay_Success(0);
        }
    }

    /// <summary>
    /// Stores the chosen space on the spawn manager and saves, which writes NowSpace and may raise
    /// the recorded maximum. Then GamePlay is reloaded.
    /// </summary>
    void gospace(int Space_numb_)
    {
        Spwan_Manager.instance.Nowspace = Space_numb_;
        SaveAllData_InDataManager();
        Application.LoadLevel("GamePlay");
    }

    /// <summary>
    /// Needs at least one Ticket_1. It stores mode 0 and the stage in PlayerPrefs, spends the
    /// ticket, saves, reports total DPS to leaderboard 2, then loads the loading scene. With no
    /// ticket it shows language entry 226 instead.
    /// </summary>
    void go_planet(int Space_numb_)
    {
        if (Ticket_1 > 0)
        {
            PlayerPrefs.SetInt("MODE", 0);
            PlayerPrefs.SetInt("STAGE", Space_numb_);

            Ticket_1--;

            SaveAllData_InDataManager();
            SocialManager.instance.RankEnd(2, DataBaseScript.instance.Get_Data_Dps_All_Added());
            Application.LoadLevel("4_Loading_togame");

        }
        else
        {
            string txt_ = DataTableManager.Instance.GetLanguageData(226);
            EffectManager.instance.SystemMessage_Glow(txt_, 3);
        }


    }
    /// <summary>
    /// Same flow as go_planet, but with mode 1 and Ticket_2.
    /// </summary>
    void go_bossraid(int Space_numb_)
    {
        if (Ticket_2 > 0)
        {

            PlayerPrefs.SetInt("MODE", 1);
            PlayerPrefs.SetInt("STAGE", Space_numb_);

            Ticket_2--;

            SaveAllData_InDataManager();
            SocialManager.instance.RankEnd(2, DataBaseScript.instance.Get_Data_Dps_All_Added());
            Application.LoadLevel("4_Loading_togame");

        }
        else
        {
            string txt_ = DataTableManager.Instance.GetLanguageData(226);
            EffectManager.instance.SystemMessage_Glow(txt_, 3);
        }


    }

    /// <summary>
    /// The thresholds are strict: space 50 reports achievement 0 only, and 51 also reports
    /// achievement 1. It runs on every save, so reached achievements are reported again each time.
    /// </summary>
    void SaveRankData()
    {
        int space_ = Spwan_Manager.instance.Nowspace;

        //ACHIEVEMENT//

        if (space_ > 10)
            SocialManager.instance.AchieveEnd(0);
        if (space_ > 50)
            SocialManager.instance.AchieveEnd(1);
        if (space_ > 100)
            SocialManager.instance.AchieveEnd(2);
        if (space_ > 200)
            SocialManager.instance.AchieveEnd(3);
        if (space_ > 500)
            SocialManager.instance.AchieveEnd(4);
    }

    /// <summary>
    /// The pickup effect is parented to the player so it moves with it.
    /// </summary>
    public void GetItem_FX()
    {
        GameObject effectTemp = Instantiate(InGameObManager.instance.ob_EF_2D[0], PlayerOb.transform.position, transform.rotation) as GameObject;
        effectTemp.transform.parent = PlayerOb.transform;
    }


    /// <summary>
    /// For GQ, TQ, bgmoff and effectoff a stored 0, or a missing key, shows On. For ad_banner, 0
    /// shows TYPE 1 in white and any other value TYPE 2 in green.
    /// </summary>
    void SetUI_Option()
    {
        if (PlayerPrefs.GetInt("GQ") == 0)
        {
            Sprite_O_DamageText.spriteName = "Btn_On";
        }
        else
        {
            Sprite_O_DamageText.spriteName = "Btn_Off";
        }
        if (PlayerPrefs.GetInt("TQ") == 0)
        {
            Sprite_O_GoldText.spriteName = "Btn_On";
        }
        else
        {
            Sprite_O_GoldText.spriteName = "Btn_Off";
        }
        if (PlayerPrefs.GetInt("ad_banner") == 0)
        {
            Sprite_O_Banner_Type.color = Color.white;
            Label_O_Banner.text = "TYPE 1";
        }
        else
        {
            Sprite_O_Banner_Type.color = Color.green;
            Label_O_Banner.text = "TYPE 2";
        }
        if (PlayerPrefs.GetInt("bgmoff") == 0)
        {
            Sprite_O_Bgm.spriteName = "Btn_On";
        }
        else
        {
            Sprite_O_Bgm.spriteName = "Btn_Off";
        }
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            Sprite_O_EffectSound.spriteName = "Btn_On";
        }
        else
        {
            Sprite_O_EffectSound.spriteName = "Btn_Off";
        }
    }
    /// <summary>
    /// Flips GQ between 0 and 1 and redraws the option sprites. Btn_GT does the same for TQ.
    /// </summary>
    void Btn_DT()
    {
        if (PlayerPrefs.GetInt("GQ") == 0)
        {
            PlayerPrefs.SetInt("GQ", 1);
        }
        else
        {
            PlayerPrefs.SetInt("GQ", 0);
        }
        SetUI_Option();
        EffectManager.instance.AudioPlay(0);
    }
    void Btn_GT()
    {
        if (PlayerPrefs.GetInt("TQ") == 0)
        {
            PlayerPrefs.SetInt("TQ", 1);
        }
        else
        {
            PlayerPrefs.SetInt("TQ", 0);
        }
        SetUI_Option();
        EffectManager.instance.AudioPlay(0);
    }
    /// <summary>
    /// Flips the banner type and then rebuilds the banner, so the new type is already stored when
    /// MakeBanner runs.
    /// </summary>
    void Btn_Banner()
    {
        if (PlayerPrefs.GetInt("ad_banner") == 0)
        {
            PlayerPrefs.SetInt("ad_banner", 1);
            FullAD_Ingame.instance.MakeBanner();
        }
        else
        {
            PlayerPrefs.SetInt("ad_banner", 0);
            FullAD_Ingame.instance.MakeBanner();
        }
        SetUI_Option();
        EffectManager.instance.AudioPlay(0);
    }  void Btn_BGM()
    {
        if (PlayerPrefs.GetInt("bgmoff") == 0)
        {
            PlayerPrefs.SetInt("bgmoff", 1);
        }
        else
        {
            PlayerPrefs.SetInt("bgmoff", 0);
        }
        // Music on/off is applied through InGameBgm, while the effect-sound toggle below calls
        // BGM_MANAGER.
        InGameBgm.instance.SetBgm();
        SetUI_Option();
        EffectManager.instance.AudioPlay(0);
    }
    /// <summary>
    /// Flips effectoff and then calls BGM_MANAGER.SetBgm, in both branches after the pref is
    /// written.
    /// </summary>
    void Btn_EFFECTSOUND()
    {
        if (PlayerPrefs.GetInt("effectoff") == 0)
        {
            PlayerPrefs.SetInt("effectoff", 1);
            BGM_MANAGER.instance.SetBgm();
        }
        else
        {
            PlayerPrefs.SetInt("effectoff", 0);
            BGM_MANAGER.instance.SetBgm();
        }
        SetUI_Option();
        EffectManager.instance.AudioPlay(0);
    }

    //GETMONEY//
    public void get_sliver(int it_num_)
    {
        // Adds a percentage bonus from planet data 6, truncated: 200 with a 15% bonus gives 200 +
        // 30 = 230, and 7 gives 7 + 1 = 8.
        int g_sliverr_ = it_num_ + (int)(it_num_ * 0.01f * DataBaseScript.instance.GetPlanetData(6));
        sliver += g_sliverr_;
        Ani_Sliver.Play("UI_GOLD_SCALE", PlayMode.StopAll);
        GameScript_UI_Lobby.instance.Check_Red_Icon();
    }
    public void get_gold(int it_num_)
    {
        // The same bonus rule using planet data 7, and it also plays a pickup sound.
        int g_gold_ = it_num_ + (int)(it_num_ * 0.01f * DataBaseScript.instance.GetPlanetData(7));
        gold += g_gold_;
        Ani_Gold.Play("UI_GOLD_SCALE", PlayMode.StopAll);
        InGameEFManager.instance.Play_Sound_Get_Item(0);
    }
    public void get_redgem(int it_num_)
    {
        // The same bonus rule using planet data 8.
        int g_ered_ = it_num_ + (int)(it_num_ * 0.01f * DataBaseScript.instance.GetPlanetData(8));
        redgem += g_ered_;
        Ani_RedGem.Play("UI_GOLD_SCALE", PlayMode.StopAll);
    }
    public void get_bluegem(int g_bgem_)
    {
        // Blue gems are added as given, with no bonus and no animation.
        bluegem += g_bgem_;
    }

    /// <summary>
    /// The Now_ getters return the live, possibly unsaved, balances; int balances are widened to
    /// double.
    /// </summary>
    public double Now_Silver()
    {
        return sliver;
    }
    public double Now_Bluegem()
    {
        return bluegem;
    }
    public double Now_Gold()
    {
        return gold;
    }
    public double Now_Redgem()
    {
        return redgem;
    }
    public double Now_Planet()
    {
        return planet;
    }

    //DATA DELETE//
    void DeleteAllData()
    {
        // Performs the reset through ReturnAllData.
        ReturnAllData();
    }

    /// <summary>
    /// Grants planets for the current space, then zeroes silver, gold and red gems and returns to
    /// main ship 1 and space 1. Owned turrets and main ships drop to indices 0 and 1, and escort
    /// ships and all levels are cleared. It writes gameData directly and never calls
    /// SaveAllData_InDataManager, which would copy the old live balances back, then saves and
    /// reloads.
    /// </summary>
    void ReturnAllData()
    {
        // The reward is computed before NowSpace is reset, so it uses the space reached.
        int p_ = DataBaseScript.instance.CalPlanet(Spwan_Manager.instance.Nowspace);
        //GOLDDDDDDDD//
        Singleton<DataManager>.Instance.gameData.sliver = 0;
        Singleton<DataManager>.Instance.gameData.gold = 0;
        Singleton<DataManager>.Instance.gameData.gem_red = 0;
        Singleton<DataManager>.Instance.gameData.NowMShip = 1;
        Singleton<DataManager>.Instance.gameData.NowSpace = 1;
        // Added to the saved planet count, not to the live planet field.
        Singleton<DataManager>.Instance.gameData.planet += p_;


        //TURRET DELETE//
        for (int i = 0; i < Singleton<DataManager>.Instance.gameData.turrethave.Length; i++)
        {
            Singleton<DataManager>.Instance.gameData.turrethave[i] = false;
            Singleton<DataManager>.Instance.gameData.turretlv[i] = 0;
        }
        Singleton<DataManager>.Instance.gameData.turrethave[0] = true;
        Singleton<DataManager>.Instance.gameData.turrethave[1] = true;

        //FSHIP DELETE//
        for (int i = 0; i < Singleton<DataManager>.Instance.gameData.fshiphave.Length; i++)
        {
            Singleton<DataManager>.Instance.gameData.fshiphave[i] = false;
            Singleton<DataManager>.Instance.gameData.fshiplv[i] = 0;
        }

        //SHIP DELETE//
        for (int i = 0; i < Singleton<DataManager>.Instance.gameData.shiphave.Length; i++)
        {
            Singleton<DataManager>.Instance.gameData.shiphave[i] = false;
            Singleton<DataManager>.Instance.gameData.shiplv[i] = 0;
        }
        Singleton<DataManager>.Instance.gameData.shiphave[0] = true;
        Singleton<DataManager>.Instance.gameData.shiphave[1] = true;

        //SKILL DELETE//
        for (int i = 0; i < Singleton<DataManager>.Instance.gameData.SkillLv.Length; i++)
        {
            Singleton<DataManager>.Instance.gameData.SkillLv[i] = 0;
        }
        Singleton<DataManager>.Instance.SaveData();
        LoadThisScene();



    }
    void LoadThisScene()
    {
        Application.LoadLevel("GamePlay");
    }

    /// <summary>
    /// Adds the ad reward in silver, saves, and shows the amount as +N SILVER.
    /// </summary>
    public void GetUnityAds()
    {
        sliver += DataBaseScript.instance.GetUnityadsSliver();
        SaveAllData_InDataManager();

        string my_string = "+" + DataBaseScript.instance.GetUnityadsSliver() + " SILVER";
        EffectManager.instance.SystemMessage(my_string, 5);
    }
    /// <summary>
    /// The gold version of the ad reward.
    /// </summary>
    public void GetUnityAds_GOLD()
    {
        gold += DataBaseScript.instance.GetUnityadsGold();
        SaveAllData_InDataManager();

        string my_string = "+" + DataBaseScript.instance.GetUnityadsGold() + " GOLD";
        EffectManager.instance.SystemMessage(my_string, 5);
    }

    /// <summary>
    /// Cases 0 and 1 spend 10 or 500 blue gems on silver, and cases 2 and 3 do the same for gold.
    /// The amount comes from the matching DPS-based getter. With too few gems only the failure
    /// sound plays.
    /// </summary>
    void buy_withgem(int buynum_)
    {
        switch (buynum_)
        {
            case 0:
                {
                    if (bluegem >= 10)
                    {
                        bluegem-=10;
                        sliver += DataBaseScript.instance.GetSliver_DPS(10);
                        SaveAllData_InDataManager();
                        EffectManager.instance.AudioPlay(1);
                    }
                    else
                    {
                        EffectManager.instance.AudioPlay(2);
                    }
                    break;
                }
            case 1:
                {
                    if (bluegem >= 500)
                    {
                        bluegem-=500;
                        sliver += DataBaseScript.instance.GetSliver_DPS(500);
                        SaveAllData_InDataManager();
                        EffectManager.instance.AudioPlay(1);
                    }
                    else
                    {
                        EffectManager.instance.AudioPlay(2);
                    }
                    break;
                }
            case 2:
                {
                    if (bluegem >= 10)
                    {
                        bluegem -= 10;
                        gold += DataBaseScript.instance.GetGold_Dps(10);
                        SaveAllData_InDataManager();
                        EffectManager.instance.AudioPlay(1);
                    }
                    else
                    {
                        EffectManager.instance.AudioPlay(2);
                    }
                    break;
                }
            case 3:
                {
                    if (bluegem >= 500)
                    {
                        bluegem -=500;
                        gold += DataBaseScript.instance.GetGold_Dps(500);
                        SaveAllData_InDataManager();
                        EffectManager.instance.AudioPlay(1);
                    }
                    else
                    {
                        EffectManager.instance.AudioPlay(2);
                    }
                    break;
                }
        }

    }

    void SetUI_Lv()
    {
    }

    /// <summary>
    /// At most one level per call: at LV 3 needing 100, EXP 90 plus 30 becomes 120, so EXP becomes
    /// 20 and LV 4. A larger surplus waits for the next call. Each level-up refills tickets 1 and 2
    /// to their maximum, with their timers reset, when they are below it.
    /// </summary>
    public void GetExp(int ge_)
    {
        EXP += ge_;
        if (EXP >= LV_Manager.instance.Need_Exp(LV))
        {
            CloseUI();
            EffectManager.instance.SystemMessage_Lv_Up(LV);
            EXP -= LV_Manager.instance.Need_Exp(LV);
            LV++;
            if ((Ticket_1 < DataBaseScript.instance.Max_Ticekt_1()))
            {
                Ticket_1 = DataBaseScript.instance.Max_Ticekt_1();
                DataStreamManager.instance.Time_occupation_T =DataBaseScript.instance.Max_Ticket_1_Time();
            }
            if ((Ticket_2 < DataBaseScript.instance.Max_Ticekt_2()))
            {
                Ticket_2 = DataBaseScript.instance.Max_Ticekt_2();
                DataStreamManager.instance.Time_raid_T = DataBaseScript.instance.Max_Ticket_2_Time();
            }
            SaveAllData_InDataManager();
            Lobby_Btn_UnlockManager.instance.Check_Btn_Unlock();
        }
        GameScript_UI_Lobby.instance.SetUI_Lv();
    }



    /// <summary>
    /// Shows the save panel and saves locally before any cloud action.
    /// </summary>
    void to_s_save()
    {
        State_OC = 4;
        SetUI();
        EffectManager.instance.AudioPlay_Click(0);
        SaveAllData_InDataManager();
    }
    void to_s_load()
    {
        State_OC = 5;
        SetUI();
        EffectManager.instance.AudioPlay_Click(0);
    }

    /// <summary>
    /// When signed in, it uploads and shows the loading panel until a saveend callback closes it.
    /// Otherwise it only starts sign-in, and the save must be requested again.
    /// </summary>
    void tosave()
    {
        if (Prime31.PlayGameServices.isSignedIn())
        {
            Singleton<DataManager>.Instance.SaveData_Cloud();
            State_OC = 3;
            SetUI();
        }
        else
        {
            Prime31.PlayGameServices.authenticate();
        }
    }
    /// <summary>
    /// When signed in, it loads the fixed snapshot name and shows the loading panel. Otherwise it
    /// only starts sign-in.
    /// </summary>
    void toload()
    {
        if (Prime31.PlayGameServices.isSignedIn())
        {
            Prime31.PlayGameServices.loadSnapshot("USERDATA_GCC");
            State_OC = 3;
            SetUI();
        }
        else
        {
            Prime31.PlayGameServices.authenticate();
        }
    }
    /// <summary>
    /// When signed in, it opens the saved-game list, up to 5 entries, and shows the loading panel.
    /// </summary>
    void toload_new()
    {
        if (Prime31.PlayGameServices.isSignedIn())
        {
            Prime31.PlayGameServices.showSnapshotList(5, "Your Saved Games!", false, false);
            State_OC = 3;
            SetUI();
        }
        else
        {
            Prime31.PlayGameServices.authenticate();
        }
    }
    void load_cancel_new()
    {
        tox();
    }
    void load_data_new()
    {
        Prime31.PlayGameServices.loadSnapshot("USERDATA_GCC");
    }

    /// <summary>
    /// On a completed cloud save, it shows a message and returns to the closed state.
    /// </summary>
    void saveend()
    {
        EffectManager.instance.SystemMessage("Data Save(Complete)", 1);
        State_OC = 1;
        SetUI();
    }

    /// <summary>
    /// Replaces the local data with the loaded string, then reloads GamePlay so Start reads the new
    /// values into the live fields.
    /// </summary>
    void loadend(String getdata_)
    {
        EffectManager.instance.SystemMessage("Data Load(Complete)", 1);
        Singleton<DataManager>.Instance.LoadData_Cloud(getdata_);
        Load_Data_Scene();
    }
    void Load_Data_Scene()
    {
        Application.LoadLevel("GamePlay");
    }
    /// <summary>
    /// Reloads GamePlay after a 0.1-second wait.
    /// </summary>
    IEnumerator LoadWaitScene()
    {
        yield return new WaitForSeconds(0.1f);
        Application.LoadLevel("GamePlay");
    }

    /// <summary>
    /// The error callbacks show a message and return to the closed state, either directly or
    /// through tox.
    /// </summary>
    void loadend_error()
    {
        EffectManager.instance.SystemMessage("hasDataAvailable", 2);
        State_OC = 1;
        SetUI();
    }
    void loadend_error_2()
    {
        EffectManager.instance.SystemMessage("Load_Error", 2);
        tox();
    } void saveend_error()
    {
        EffectManager.instance.SystemMessage("Save_Error", 2);
        tox();
    }




    /// <summary>
    /// Selects research page 1, then opens bottom tab 1. If selectbot ignores the call, the page
    /// choice still shows on the next redraw.
    /// </summary>
    void toreserch_tp()
    {
        State_Reserch = 1;
        selectbot(1);
    }



    /// <summary>
    /// Adds 500000 of every currency, one level, and 100 of each of the first 100 material
    /// counters, then saves.
    /// </summary>
    void totest_get()
    {
        sliver += 500000;
        gold += 500000;
        redgem += 500000;
        bluegem += 500000;
        planet += 500000;
        LV++;
        for (int i = 0; i < 100; i++)
        {
            Singleton<DataManager>.Instance.gameData.material_etc[i] += 100;
        }

        SaveAllData_InDataManager();
    }
    /// <summary>
    /// Deletes all saved data through DataManager and restarts from the 0_Logo scene.
    /// </summary>
    void resetall()
    {
        Singleton<DataManager>.Instance.Delete_AllData();
        Application.LoadLevel("0_Logo");
    }
    /// <summary>
    /// Sets all three cleared-stage records to 100. SaveAllData_InDataManager then only raises
    /// Maxstageclear if the current space is higher.
    /// </summary>
    void tostageclear()
    {
        Singleton<DataManager>.Instance.gameData.Maxstageclear = 100;
        Singleton<DataManager>.Instance.gameData.Maxstageclear_normal = 100;
        Singleton<DataManager>.Instance.gameData.Maxstageclear_hard = 100;
        SaveAllData_InDataManager();
    }

    /// <summary>
    /// Grants 1000 experience through the normal level-up path.
    /// </summary>
    void totestlvup()
    {
        GetExp(1000);
    }

    /// <summary>
    /// Adds one of each ticket with no maximum check, then saves.
    /// </summary>
    void toticket_test()
    {
        Ticket_1++;
        Ticket_2++;
        Ticket_3++;
        Ticket_4++;
        SaveAllData_InDataManager();
    }
}
