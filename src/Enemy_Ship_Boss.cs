/*
 * Runs a boss: it descends to y 2, holds there while a countdown runs, then slides off to the
 * left. A spawn shield from WaitUndead blocks damage for undeadTime, and the countdown, shown
 * through TimeBar, pauses while Skill_2 is active. On death the boss pays silver and experience,
 * rolls a drop, reports DeathBoss and WaitNext to Spwan_Manager and destroys itself. SetLv must
 * run before Start, because SetHpBar divides by the Max_Hp it sets.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Ship_Boss : MonoBehaviour
{
    public SpriteRenderer ThisSprite;
    public int Lv;
    public int Hp;
    [HideInInspector] public int Max_Hp;
    public float Speed_Down;
    public float Speed;
    public float WaitTime;
    /// <summary>
    /// Copy of the starting WaitTime; lasttime holds the seconds still to run.
    /// </summary>
    [HideInInspector] public float MAX_WaitTime;
    public int getsliver;
    public int getgold;
    public int getredgem;
    public int getexp;
    public int PersentItem;
    public int PersentSkillItem;
    public bool BarExist;
    public GameObject FX_DIE;
    public GameObject Ob_Bar;
    public Transform Bar_Size;
    [HideInInspector] public int Phase;
    private float StopYPos;
    private bool Right;
    public GameObject EF_SKILL2;
    public GameObject EF_SD;

    public void SetLv(int GetLv_)
    {
        Lv = GetLv_;
        SetEnemyData();
    }

    private void SetEnemyData()
    {
        Hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Hp, Lv);
        getsliver = DataBaseScript.instance.Get_Silver_by_Hp(Hp);
        getgold = DataBaseScript.instance.Get_Gold_by_Hp(Hp);
        getredgem = DataBaseScript.instance.Get_Redgem_by_Hp(Hp);
        getexp = DataBaseScript.instance.Get_Exp(Hp);
        Max_Hp = Hp;
        if (GameScript_Main.instance.GI_ACTIVE[3])
        {
            getsliver += getsliver / 2;
        }

        // Only the item chance is scaled by the planet value here; PersentSkillItem keeps its
        // inspector value.
        PersentItem = PersentItem + (int)(PersentItem * DataBaseScript.instance.GetPlanetData(9) * 0.01f);
    }

    private bool TimeBarOn;
    public GameObject TimeBar;
    [HideInInspector] public float lasttime;
    private int RemainTime;
    /// <summary>
    /// Starts true, so the boss is shielded even before the first frame of WaitUndead.
    /// </summary>
    [HideInInspector] public bool undead = true;
    public float undeadTime;
    private IEnumerator WaitUndead()
    {
        undead = true;
        EF_SD.SetActive(true);
        yield return new WaitForSeconds(undeadTime);
        undead = false;
        EF_SD.SetActive(false);
    }

    void Start()
    {
        // Ob_Bar starts hidden; Damaged ignores every hit while it is active.
        Ob_Bar.SetActive(false);
        Phase = 0;
        StopYPos = 2f;
        TimeBarOn = false;
        MAX_WaitTime = WaitTime;
        lasttime = WaitTime;
        // Whole seconds last sent to TimeBar. Starting it at (int)WaitTime means nothing is sent
        // until the first second passes.
        RemainTime = (int)WaitTime;
        SetHpBar();
        StartCoroutine("WaitUndead");
    }

    // Update is called once per frame
    void Update()
    {
        MoveThis();
        if (GameScript_Main.instance.Skill_2)
            EF_SKILL2.SetActive(true);
        else
            EF_SKILL2.SetActive(false);

        if (TimeBar != null)
            SetUI_TimeBAR();
    }

    private void SetUI_TimeBAR()
    {
        if (TimeBarOn)
        {
            TimeBar.SetActive(true);
            // Sends only when the whole-second part changes: WaitTime 10 gives RemainTime 10, then
            // lasttime 9.98 truncates to 9, so 9 is sent once.
            if ((int)lasttime != RemainTime)
            {
                RemainTime = (int)lasttime;
                TimeBar.SendMessage("SetTextData", RemainTime, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            TimeBar.SetActive(false);
        }
    }

    private void ReduceLasttime()
    {
        if (!GameScript_Main.instance.Skill_2)
            lasttime -= Time.deltaTime;
    }

    private void MoveThis()
    {
        if (Phase == 0)
        {
            if (transform.position.y > StopYPos)
            {
                if (!GameScript_Main.instance.Skill_2)
                    transform.Translate(Vector3.down * Speed_Down * Time.deltaTime);
            }
            else
            {
                Phase = 1;
            }
        }
        else if (Phase == 1)
        {
            // WaitNowPos sets Phase 2 at once, so the coroutine starts only once.
            StartCoroutine("WaitNowPos");
        }
        else if (Phase == 2)
        {
            // The timer bar appears once the boss has stopped, and Phase 3 hides it again.
            if (!TimeBarOn)
                TimeBarOn = true;
            ReduceLasttime();
        }
        else if (Phase == 3)
        {
            if (TimeBarOn)
                TimeBarOn = false;
            if (Right)
            {
                if (!GameScript_Main.instance.Skill_2)
                {
                    transform.Translate(Vector3.right * Speed * Time.deltaTime);
                }
            }
            else
            {
                if (!GameScript_Main.instance.Skill_2)
                {
                    transform.Translate(Vector3.left * Speed * Time.deltaTime);

                    // After the countdown, leaving past x -2.5 tells Spwan_Manager DefaultBoss and
                    // then WaitNext, and the boss is destroyed with no reward.
                    if (transform.position.x < -2.5f)
                    {
                        Spwan_Manager.instance.DefaultBoss();
                        Spwan_Manager.instance.WaitNext();
                        Destroy(gameObject);
                    }
                }
            }
        }
    }

    IEnumerator WaitNowPos()
    {
        Phase = 2;
        // Ends with the shown countdown, which pauses during Skill_2.
        while (lasttime > 0)
            yield return null;
        Phase = 3;
    }

    void SetHpBar()
    {
        if (BarExist)
        {
            float proportion = ((float)Hp / (float)Max_Hp);
            Bar_Size.localScale = new Vector3(proportion, 1f, 1f);
        }
    }

    void DropItem()
    {
        int tempdropmoney = Random.Range(0, 100);
        // Same roll as regular enemies: 0 to 99 against <=, so a chance of 0 still drops on one
        // roll in 100; a skill item is index 2, 3 or 4.
        if (tempdropmoney <= PersentItem)
        {
            GameObject tempitem = Instantiate(InGameObManager.instance.Ob_Item[0], transform.position, transform.rotation) as GameObject;
            tempitem.SendMessage("GetNum_", getgold, SendMessageOptions.DontRequireReceiver);
        }
        int tempdropskill = Random.Range(0, 100);
        if (tempdropskill <= PersentSkillItem)
        {
            Instantiate(InGameObManager.instance.Ob_Item[Random.Range(2, 5)], transform.position, transform.rotation);
        }
    }

    public void Damaged(int Damage_)
    {
        // Hits count only while Ob_Bar is inactive, the spawn shield has ended and the boss is alive.
        if (!Ob_Bar.activeSelf && undead == false && Hp > 0)
        {
            // GI_ACTIVE[2] doubles each hit before it is subtracted: 50 becomes 100.
            if (GameScript_Main.instance.GI_ACTIVE[2])
            {
                Damage_ *= 2;
            }

            Hp -= Damage_;
            SetHpBar();
            StartCoroutine("RGBIMG");
            if (Hp <= 0)
            {
                Instantiate(FX_DIE, transform.position, transform.rotation);
                // Silver is added straight to the sliver field, not through get_sliver.
                GameScript_Main.instance.sliver += getsliver;
                if (PlayerPrefs.GetInt("TQ") == 0)
                {
                    GameObject go = Instantiate(InGameObManager.instance.Ob_Text[2], transform.position, InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
                    go.SendMessage("SetTextData", getsliver, SendMessageOptions.DontRequireReceiver);
                }
                DropItem();
                GameScript_Main.instance.GetExp(getexp);
                Spwan_Manager.instance.KillMonster++;
                // The kill is reported with DeathBoss and then WaitNext. Destroy takes effect at
                // the end of the frame, and until then the Hp > 0 guard stops a second payout.
                Spwan_Manager.instance.DeathBoss();
                Spwan_Manager.instance.WaitNext();
                Destroy(gameObject);
            }
        }
    }

    IEnumerator RGBIMG()
    {
        // Only flashes red for 0.1 s; unlike regular enemies, the boss keeps moving when hit.
        ThisSprite.color = Color.red;
        yield return new WaitForSeconds(0.1f);
        ThisSprite.color = Color.white;
    }
}
