/*
 * Runs one battle stage: it loads the owned turrets, ships, items and skill values at startup,
 * then tracks player HP, loot and four skill charge meters, and it is reachable from other scripts
 * through the static instance. Awake builds everything in a fixed order and then holds GameState
 * in the start state for three seconds before switching to the active state. Skill 0 charges over
 * real time in Update, while skills 1 to 3 charge only through Skill_Stream_Hit. Update redraws
 * the skill meters and HP bars every frame from the shared stream and cooldown fields. Each skillN
 * method empties its meter and starts a coroutine that spawns the effects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//[인게임- Battle Game]
public class GameScript_Battle_Game : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts that read it before this Awake runs get the previous
    /// value.
    /// </summary>
    public static GameScript_Battle_Game instance;              //스테이지 게임스크립트(GameScript_Battle_Game)
    #region 게임_타겟_오브젝트
    /// <summary>
    /// Compared against the global GameState constants; Get_Damage and skill0 do nothing unless it
    /// equals Act.
    /// </summary>
    public int GameState;                                       //게임상태 // 0 정상 // 1 보상획득페이지 // 4 시작전 // 5 중간 이벤트
    public GameObject OB_BAR_PLAYERHP;                          //플레이어 체력바 Local-우측 상단
    public GameObject OB_BAR_BOSSHP;                            //보스전 전용 객체-전체 // Local-좌측 하단
    public UISlider UI_BAR_BOSS_HP;                             //보스전 체럭바
    public UILabel Label_Boss_Hp;                               //보스전 체력 수치
    public UISlider UI_BAR_PLAYER_HP;                           //플레이어 체력바
    public UILabel Label_Player_Hp;                             //플레이어 체력 수치
    public GameObject PlayerOb;                                 //플레이어 오브젝트(정찰기)
    /// <summary>
    /// The setup loops start at index 1, so element 0 of TurretOb, ShipOb and OB_ITEM_ETC is never
    /// activated or deactivated here.
    /// </summary>
    public GameObject[] TurretOb;                               //플레이어 보조포탑 북-동-서-남-태양
    public GameObject[] ShipOb;                                 //플레이어 보조함선 북-동-남
    public GameObject[] MShipOb;                                //플레이어 메인 프리깃
    public GameObject[] OB_ITEM_ETC;                            //부가기능객체
    #endregion
    #region 스테이지 시스템 오브젝트
    //[스테이지 중 획득한 아이템 수치]
    public int Get_Silver;                                      //획득한 실버
    public int Get_Redgem;                                      //획득한 레드젬
    public int Get_Planet;                                      //획득한 행형석
    public int Get_Mship_Index;                                 //이번 판에 얻은 함선종류 식별
    public int Get_Mship_Numb;                                  //얻은 조각 수
    public int Get_Mship_0;                                     //얻은 경험치
    #endregion
    #region 스킬사용판단여부
    /// <summary>
    /// True only during the active phase of SkillStream; while it is true, Skill_Stream_Hit stops
    /// charging skill 1.
    /// </summary>
    public bool Skill_1;                                        //스킬 사용중
    public bool Skill_2;                                        //스킬 사용중
    #endregion
    #region 스킬이미지및쿨타임표시객체
    //스킬이미지및쿨타임표시객체---
    public UISprite Sprite_Skill1;                              //스킬 스프라이트 1번-드로네
    public UISprite Sprite_Skill2;                              //스킬 스프라이트 2번-레이저
    public UISprite Sprite_Skill3;                              //스킬 스프라이트 3번-목표시선
    //쿨타임표시
    public UISlider Bar_SK_1;                                   //스킬 1번 쿨타임 바
    public UISlider Bar_SK_2;                                   //스킬 2번 쿨타임 바
    public UISlider Bar_SK_3;                                   //스킬 3번 쿨타임 바
    public UILabel Label_Skill1;                                //스킬 1번 쿨타임 수치
    public UILabel Label_Skill2;                                //스킬 2번 쿨타임 수치
    public UILabel Label_Skill3;                                //스킬 3번 쿨타임 수치
    //사용 가능 표시
    public GameObject EF_SKILLON_1;
    public GameObject EF_SKILLON_2;
    public GameObject EF_SKILLON_3;
    //스킬0
    public UISlider Bar_SK_0;                                   //스킬 0번 쿨타임 바
    public UISprite Sprite_Skill0;                              //스킬 스프라이트 0번
    public UILabel Label_Skill0;                                //스킬 0번 쿨타임 수치
    //-------------------
    private bool Skill1_Bool;                                   //스킬1번연속실행방지
    #endregion
    #region 스킬(시스템)수치
    //0
    public float S0_CT;                                         //쿨타임
    /// <summary>
    /// Seconds charged so far; it runs from 0 up to S0_CT, and the UI shows it as a fraction of
    /// S0_CT.
    /// </summary>
    public float S0_CT_Stream;                                  //쿨타임스트림
    public bool S0_Charged;                                     //차징상태여부
    public bool S0_Laser;                                       //레이저상태인지
    //1
    public float S1_CT;                                         //쿨타임
    public float S2_CT;                                         //쿨타임
    public float S3_CT;                                         //쿨타임
    /// <summary>
    /// Skills 1–3 count charge in hits, not seconds, and each one is capped at its matching SN_CT.
    /// </summary>
    public float S1_CT_Stream;                                  //쿨타임스트림
    public float S2_CT_Stream;                                  //쿨타임스트림
    public float S3_CT_Stream;                                  //쿨타임스트림
    public float S1_DR;                                         //지속시간.
    public float S2_DR;                                         //지속시간.
    /// <summary>
    /// Filled by the same duration getter used for S1_DR and S2_DR, called with index 3.
    /// </summary>
    public int S3_DAM;                                          //데미지

    public float S1_FIRERATE;                                   //스킬1 : 드론 부가기능 발사속도.
    #endregion
    #region 플레이어체력수치

    /// <summary>
    /// Cached Hp / MAX_Hp ratio for the slider; e.g. 7 of 10 gives 0.7.
    /// </summary>
    private float player_hp_float = 1;                          //플레이어 체력%
    public int Hp = 10;                                         //체력
    public int MAX_Hp = 10;                                     //최대체력
    #endregion
    #region 스킬수치임시보관용(Local)
    //스킬수치임시보관용-----------
    private float s0;
    private float s1;
    private float s2;
    private float s3;
    //----------------
    #endregion
    #region 보스전용
    private float boss_hp_float = 1;                            //보스체력%
    public int boss_Hp = 10;                                    // 보스 Hp//
    public int boss_MAX_Hp = 10;                                // Hp//
    #endregion
    //프리팹-스킬객체
    public GameObject Skill_1_EF;
    //자리값개체-스킬1-드로네
    /// <summary>
    /// 임시 보간용 버프변수
    /// </summary>
    public bool[] GI_ACTIVE = new bool[4];
    private float[] Lasttime_GI = new float[4];
    /// <summary>
    /// Needs at least four entries, because SetSkill_Check indexes 0 to 3.
    /// </summary>
    public GameObject[] UI_OB_SKILL;
    void Awake()
    {
        // Setup order matters: objects and buffs first, then the HP and stream reset in Load_Data,
        // then skill cooldowns, which SetUI_Skill divides by from the first Update on.
        DataBaseScript.instance.STATE_GAME = 2;

        instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        DataSettingTurretShip();
        Load_Data_Buff();
        Load_Data();
        DataSettingSkill();
        SetSkill_Check();

        // Resets the time scale to normal so the scaled WaitForSeconds in WaitStart and the skill
        // coroutines run at real speed.
        Time.timeScale = 1;
        StartCoroutine("WaitStart");//시작전기다리기.
    }
    void Load_Data_Buff()
    {
        Lasttime_GI[0] = Singleton<DataManager>.Instance.gameData.LastTime_GI_1;
        Lasttime_GI[1] = Singleton<DataManager>.Instance.gameData.LastTime_GI_2;
        Lasttime_GI[2] = Singleton<DataManager>.Instance.gameData.LastTime_GI_3;
        Lasttime_GI[3] = Singleton<DataManager>.Instance.gameData.LastTime_GI_4;

        for (int i = 0; i < 4; i++)
        {
            // Any positive stored time counts as an active buff; zero or a negative value leaves
            // the slot false.
            if (Lasttime_GI[i] > 0)
            {
                GI_ACTIVE[i] = true;
            }
        }
    }
    IEnumerator WaitStart()//시작전에 잠시 대기하기.
    {
        // For these three seconds, Get_Damage and skill0 ignore calls because the state is not
        // Act.
        GameState = global::GameState.Start;//대기상태
        yield return new WaitForSeconds(3f);
        GameState = global::GameState.Act;//본게임상태
    }
    //스킬불러오기.
    void Load_Data()
    {
        // Skill 0 always starts empty each stage, while skills 1–3 resume from saved PlayerPrefs
        // values, which read 0 if a key was never saved.
        S0_CT_Stream = 0;

        S1_CT_Stream = PlayerPrefs.GetInt("skill_1_stream");
        S2_CT_Stream = PlayerPrefs.GetInt("skill_2_stream");
        S3_CT_Stream = PlayerPrefs.GetInt("skill_3_stream");

        // HP is reset to a fixed 10 and MAX_Hp follows it, so the bar starts full.
        Hp = 10;
        MAX_Hp = Hp;
    }
    void DataSettingTurretShip()
    {
        //Map Info Check : Item
        for (int i = 1; i < TurretOb.Length; i++)
        {
            // An object is shown only when it is both owned and switched on; either check failing
            // hides it.
            if (Singleton<DataManager>.Instance.gameData.turrethave[i])
            {
                if (Singleton<DataManager>.Instance.gameData.turret_onoff[i])
                {
                    TurretOb[i].SetActive(true);

                    //Map Upgrade Setting //
                    float[] input = new float[3];
                    input[0] = DataBaseScript.instance.GetTurretData(i)[0];
                    input[1] = DataBaseScript.instance.GetTurretData(i)[1];
                    // Third value is the level divided by 5; e.g. level 10 gives 2.
                    input[2] = Singleton<DataManager>.Instance.gameData.turretlv[i] / 5;//5레벨당 보조포1기추가.

                    // RequireReceiver makes Unity log an error if no component on the turret
                    // handles SetTurretInput.
                    TurretOb[i].SendMessage("SetTurretInput", input, SendMessageOptions.RequireReceiver);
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
        //Map Info Check : Ship
        for (int i = 1; i < ShipOb.Length; i++)
        {
            if (Singleton<DataManager>.Instance.gameData.fshiphave[i])
            {
                if (Singleton<DataManager>.Instance.gameData.fship_onoff[i])
                {
                    ShipOb[i].SetActive(true);

                    //Map Upgrade Setting //
                    float[] input = new float[3];
                    input[0] = DataBaseScript.instance.GetFshipData(i)[0];
                    input[1] = DataBaseScript.instance.GetFshipData(i)[1];
                    input[2] = Singleton<DataManager>.Instance.gameData.fshiplv[i] / 5; //5레벨당 보조포1기추가.

                    // Ships receive SetTurretSetting, whereas turrets and items receive
                    // SetTurretInput.
                    ShipOb[i].SendMessage("SetTurretSetting", input, SendMessageOptions.RequireReceiver);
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
        //MainShip//
        for (int i = 0; i < MShipOb.Length; i++)
        {
            // Every main ship is hidden first, so only the one at NowMShip stays active; that
            // index must lie within MShipOb.
            MShipOb[i].SetActive(false);
        }
        MShipOb[Singleton<DataManager>.Instance.gameData.NowMShip].SetActive(true);

        //Map Info Check : Item
        for (int i = 1; i < OB_ITEM_ETC.Length; i++)
        {
            if (Singleton<DataManager>.Instance.gameData.Item_Have[i])
            {
                if (Singleton<DataManager>.Instance.gameData.Item_onoff[i])
                {
                    OB_ITEM_ETC[i].SetActive(true);
                    //Map Upgrade Setting //
                    float[] input = new float[3];
                    input[0] = DataBaseScript.instance.GetItemData(i)[0];
                    input[1] = DataBaseScript.instance.GetItemData(i)[1];
                    input[2] = Singleton<DataManager>.Instance.gameData.Item_Lv[i] / 5;//5레벨당 보조포1기추가.

                    // Items reuse the turret message and the same level/5 rule.
                    OB_ITEM_ETC[i].SendMessage("SetTurretInput", input, SendMessageOptions.RequireReceiver);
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
    public void DataSettingSkill()//스킬세팅
    {
        S0_CT = DataBaseScript.instance.Get_Skill_Passive_Coldtime();
        S1_CT = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(1);
        S2_CT = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(2);
        S3_CT = DataBaseScript.instance.Get_Data_Skill_Coldtime_Now(3);

        S1_DR = DataBaseScript.instance.Get_Data_Skill_Duration_Now(1);
        S2_DR = DataBaseScript.instance.Get_Data_Skill_Duration_Now(2);
        S3_DAM = DataBaseScript.instance.Get_Data_Skill_Duration_Now(3);

        // The attack speed value is scaled by 0.01; e.g. 150 becomes 1.5.
        S1_FIRERATE = DataBaseScript.instance.Get_Data_Skill_AttackSpeed_Now() * 0.01f;
    }
    private void SetSkill_Check()
    {
        for (int i = 0; i < 4; i++)//on
        {
            // Each of the four UI skill slots is shown or hidden to match the saved Skill_Bool
            // flag.
            if (Singleton<DataManager>.Instance.gameData.Skill_Bool[i])
            {
                UI_OB_SKILL[i].SetActive(true);
            }
            else//off
            {
                UI_OB_SKILL[i].SetActive(false);
            }
        }
    }
    //피격해을때
    public void Skill_Stream_Hit()
    {
        //스킬
        if (S1_CT_Stream < S1_CT)//쿨타임 찰때까지 증가
        {
            // Skill 1 does not charge while it is active; skill 3 below has no such check and
            // charges even while its effect plays.
            if (!Skill_1) S1_CT_Stream += 1.0f;
            EF_SKILLON_1.SetActive(false);
        }
        else
        {
            // Clamps any overshoot, such as a larger saved PlayerPrefs value, back to the
            // cooldown.
            S1_CT_Stream = S1_CT;
            EF_SKILLON_1.SetActive(true);
        }
        if (S2_CT_Stream < S2_CT)//쿨타임 찰때까지 증가
        {
            if (!Skill_2) S2_CT_Stream += 1.0f;
            EF_SKILLON_2.SetActive(false);
        }
        else
        {
            S2_CT_Stream = S2_CT;
            EF_SKILLON_2.SetActive(true);
        }
        if (S3_CT_Stream < S3_CT)//쿨타임 찰때까지 증가
        {
            S3_CT_Stream += 1;
            EF_SKILLON_3.SetActive(false);
        }
        else
        {
            S3_CT_Stream = S3_CT;
            EF_SKILLON_3.SetActive(true);
        }
    }
	void Start () 
    {
	}
    public void Get_Damage(int g_dam_)//대미지 입을때
    {
        if (GameState == global::GameState.Act)
        {
            // Reaching 0 or below clamps HP to 0, ends the game and stops the battle music;
            // nothing here changes GameState.
            Hp = Hp - g_dam_;

            if (Hp <= 0)
            {
                Hp = 0;
                Game_Battle_UI.instance.Game_Over();
                InGameBgm_Battle.instance.OFFBGM();

            }
        }
    }
    //////Mission Success 정보 입력///////
    public void get_sliver(int g_silver_)//획득한 실버
    {
        // Adds a bonus percentage from planet data 6, truncated to int; e.g. 200 silver with a
        // value of 15 gives 200 + 30 = 230.
        int plus_val = g_silver_ + (int)((float)g_silver_ * 0.01f * DataBaseScript.instance.GetPlanetData(6));
        Get_Silver = Get_Silver + plus_val;
        InGameEFManager.instance.Play_Sound_Get_Item(0);
    }
    public void get_redgem(int g_rg_)//획득한 레드젬
    {
        Get_Redgem = Get_Redgem + g_rg_;
        InGameEFManager.instance.Play_Sound_Get_Item(6);
    }
    public void get_planet(int g_pn_)//획득한 행성석
    {
        Get_Planet = Get_Planet + g_pn_;
        InGameEFManager.instance.Play_Sound_Get_Item(2);
    }
    public void get_mship(int index_)//획득한 머신조각
    {
        // Counts one piece per call, whatever index is passed.
        Get_Mship_Numb = Get_Mship_Numb + 1;
        InGameEFManager.instance.Play_Sound_Get_Item(2);
    }
    public void get_mship_0(int exp_)//획득한 함선 경험치
    {
        Get_Mship_0 = Get_Mship_0 + exp_;
        InGameEFManager.instance.Play_Sound_Get_Item(2);
    }
	void Update () 
    {
        // Skills are drawn before the bars each frame; both read shared fields that the hit and
        // damage methods change.
        SetUI_Skill();
        SetUI_Bar();
	}
    public void Open_Boss_UI()//보스전UI 켜기
    {
        OB_BAR_BOSSHP.SetActive(true);
    }
    public void Close_Boss_UI()//보스전UI 끄기
    {
        OB_BAR_BOSSHP.SetActive(false);
    }
    private void SetUI_Bar()//바 설정.
    {
        // Boss values update only in MODE 0 or 1; any other mode keeps the previous boss_Hp and
        // boss_MAX_Hp for the bar.
        if (Mission_Manager.instance.BOSS_BOOL)//보스전.
        {
            if (Mission_Manager.instance.MODE == 0)
            {
                boss_Hp = Mission_Manager.instance.OB_MON_BOSS.GetComponent<Enemy_Boss_Planet>().Hp;
                boss_MAX_Hp = Mission_Manager.instance.OB_MON_BOSS.GetComponent<Enemy_Boss_Planet>().Max_Hp;
            }
            else if (Mission_Manager.instance.MODE == 1)
            {
                boss_Hp = Mission_Manager.instance.OB_MON_BOSS.GetComponent<Enemy_Boss_BR>().Hp;
                boss_MAX_Hp = Mission_Manager.instance.OB_MON_BOSS.GetComponent<Enemy_Boss_BR>().Max_Hp;
            }
            // Float division, so a boss_MAX_Hp of 0 gives NaN or infinity instead of an exception.
            boss_hp_float = (float)boss_Hp / (float)boss_MAX_Hp;
        
            Label_Boss_Hp.text = boss_Hp + " / " + boss_MAX_Hp;
            UI_BAR_BOSS_HP.value = boss_hp_float;
        }

        player_hp_float = (float)Hp / (float)MAX_Hp;
        Label_Player_Hp.text = Hp + " / " + MAX_Hp;
        UI_BAR_PLAYER_HP.value = player_hp_float;
    }
    //획득한 대상의 FX//
    public void GetItem_FX()
    {
        GameObject effectTemp = Instantiate(InGameObManager.instance.ob_EF_2D[0], PlayerOb.transform.position, transform.rotation) as GameObject;
        // Parenting keeps the pickup effect attached to the player while it plays.
        effectTemp.transform.parent = PlayerOb.transform;
    }
    //////////SKILL Rt///////////
    private void SetUI_Skill()
    {
        //스킬채우기
        if (S0_CT_Stream < S0_CT)//쿨타임 찰때까지 증가
        {
            // Skill 0 is the only skill charged by time; e.g. with S0_CT 4 it fills after four
            // seconds of frames.
            S0_CT_Stream += Time.deltaTime;
        }
        else
        {
            // The S0_Charged flag sends ElectShot_Charged once per fill; skill0 clears the flag
            // when it fires.
            if (!S0_Charged)
            {
                PlayerOb.SendMessage("ElectShot_Charged", SendMessageOptions.DontRequireReceiver);
                S0_Charged = true;
            }
            S0_CT_Stream = S0_CT;
        }
        //스킬채우기
        if (S1_CT_Stream < S1_CT)//쿨타임 찰때까지 증가
        {
            EF_SKILLON_1.SetActive(false);
        }
        else
        {
            EF_SKILLON_1.SetActive(true);
        }
        if (S2_CT_Stream < S2_CT)//쿨타임 찰때까지 증가
        {
            EF_SKILLON_2.SetActive(false);
        }
        else
        {
            EF_SKILLON_2.SetActive(true);
        }
        if (S3_CT_Stream < S3_CT)//쿨타임 찰때까지 증가
        {
            EF_SKILLON_3.SetActive(false);
        }
        else
        {
            EF_SKILLON_3.SetActive(true);
        }
            // Each fill ratio runs from 0 to 1 and drives the label, the sprite fill and the
            // slider of its skill.
            s0 = S0_CT_Stream / S0_CT;
            s1 = S1_CT_Stream / S1_CT;
            s2 = S2_CT_Stream / S2_CT;
            s3 = S3_CT_Stream / S3_CT;
        //스킬텍스트
        Label_Skill0.text = (int)(s0 * 100.0f) + "%";
        Label_Skill1.text = S1_CT_Stream + " / " + S1_CT;
        Label_Skill2.text = S2_CT_Stream + " / " + S2_CT;
        Label_Skill3.text = S3_CT_Stream + " / " + S3_CT;
        //스킬스프라이트
        Sprite_Skill0.fillAmount = s0;
        Sprite_Skill1.fillAmount = s1;
        Sprite_Skill2.fillAmount = s2;
        Sprite_Skill3.fillAmount = s3;
        //스킬바
        Bar_SK_0.value = s0;
        Bar_SK_1.value = s1;
        Bar_SK_2.value = s2;
        Bar_SK_3.value = s3;
    }
    //스킬0번
    public void skill0()
    {
        // Fires only in the Act state and only when the meter is full; it then empties the meter
        // and clears the charged flag before the coroutine starts.
        if (GameState == global::GameState.Act)
        {
            if (S0_CT <= S0_CT_Stream)
            {
                S0_CT_Stream = 0;
                S0_Charged = false;
                StartCoroutine("SkillStream0");
            }
        }
    }
    IEnumerator SkillStream0()
    {
        Instantiate(InGameEFManager.instance.EF_ETC[1], PlayerOb.transform.position, transform.rotation);
        yield return new WaitForSeconds(0.1f);
        // After a 0.1 s delay behind the cast effect, the player is told the shot went off, and
        // then the projectile is spawned.
        PlayerOb.SendMessage("ElectShot_Shotted", SendMessageOptions.DontRequireReceiver);

        // The projectile prefab is chosen by the ITEM_SP_INDEX of the current main ship's table
        // row.
        int sk_passive_number_ = DataTableManager.Instance.refMship[Singleton<DataManager>.Instance.gameData.NowMShip].ITEM_SP_INDEX;//메인프리깃
        GameObject skill0_ob_ = Instantiate(InGameObManager.instance.Ob_Skill_Click[sk_passive_number_], PlayerOb.transform.position, transform.rotation) as GameObject;
        skill0_ob_.SendMessage("SetDamage", DataBaseScript.instance.Get_Skill_Passive_Damage_Now(), SendMessageOptions.DontRequireReceiver);
        skill0_ob_.SendMessage("Set_Sizeup", DataBaseScript.instance.Get_Skill_Passive_Size(), SendMessageOptions.DontRequireReceiver);
        // Projectiles flagged as lasers are parented to the player so they move with it; other
        // projectiles stay unparented.
        if (skill0_ob_.GetComponent<Bullet_S>() != null)
        {
            if (skill0_ob_.GetComponent<Bullet_S>().Laser)
            {
                skill0_ob_.transform.parent = PlayerOb.transform;
            }
        }
        if (skill0_ob_.GetComponent<Bullet_Home>() != null)
        {
            if (skill0_ob_.GetComponent<Bullet_Home>().Laser)
            {
                skill0_ob_.transform.parent = PlayerOb.transform;
            }
        }
    }
    //스킬1번 드로잉
    void skill1()
    {
        // Needs skill 1 inactive, fully charged and not already running; the stream is emptied
        // before the coroutine starts.
        if (!Skill_1 && S1_CT <= S1_CT_Stream)
        {
            if(!Skill1_Bool)
            {
                S1_CT_Stream = 0;
                StartCoroutine("SkillStream");
            }
        }
    }
    IEnumerator SkillStream()
    {
        //드로잉
        Skill1_Bool = true;
        Instantiate(InGameEFManager.instance.EF_ETC[0], PlayerOb.transform.position, transform.rotation);
        // After a 0.5 s wind-up, the skill stays active for S1_DR seconds, so a run lasts 0.5 +
        // S1_DR seconds in total.
        yield return new WaitForSeconds(0.5f);
        Skill_1 = true;
        Skill_1_EF.SetActive(true);
        yield return new WaitForSeconds(S1_DR);
        Skill_1 = false;
        Skill1_Bool = false;
        Skill_1_EF.SetActive(false);
    }
    //스킬2번 레이저
    void skill2()
    {
        // There is no running flag here; emptying the stream is what stops a recast during the 1 s
        // wind-up, when Skill_2 is still false and hits still charge.
        if (!Skill_2 && S2_CT <= S2_CT_Stream)
        {
            S2_CT_Stream = 0;
            StartCoroutine("SkillStream2");
        }
    }
    IEnumerator SkillStream2()
    {
        //드로잉
        Instantiate(InGameEFManager.instance.EF_ETC[0], PlayerOb.transform.position, transform.rotation);
        // Spawned with no position argument, so the laser object uses its prefab's own transform.
        Instantiate(InGameObManager.instance.Ob_Skill[1]);
        yield return new WaitForSeconds(1.0f);
        Skill_2 = true;
        // Only the Skill_2 flag marks the active window; no object is switched on or off here.
        yield return new WaitForSeconds(S2_DR);
        Skill_2 = false;
    }
    //스킬3번 구체
    void skill3()
    {
        // Needs only a full meter; no flag blocks it, so it can fire again as soon as hits refill
        // the stream.
        if (S3_CT <= S3_CT_Stream)
        {
            S3_CT_Stream = 0;
            StartCoroutine("SkillStream3");
        }
    }
    IEnumerator SkillStream3()
    {
        //드로잉
        Instantiate(InGameEFManager.instance.EF_ETC[0], PlayerOb.transform.position, transform.rotation);
        // The orb is spawned at the player's position 0.5 s after the cast effect, so it appears
        // where the player is at that moment.
        yield return new WaitForSeconds(0.5f);
        Instantiate(InGameObManager.instance.Ob_Skill[2], PlayerOb.transform.position, transform.rotation);
    }
}
