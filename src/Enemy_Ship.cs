/*
 * Runs a regular enemy: it descends to a random stop height, waits, then slides off one side and
 * is destroyed. SetLv sets the level-scaled Hp, rewards and Max_Hp, and SetHpBar in Start divides
 * by Max_Hp, so SetLv is needed before Start. Damaged lowers Hp; on death it pays silver and
 * experience, counts the kill and rolls drops. Desto_No_Sound pays and drops without the effect,
 * experience or kill count, and Desto removes the ship with no reward. Every ship also removes
 * itself once Spwan_Manager stops working.
 */
using UnityEngine;
using System.Collections;

public class Enemy_Ship : MonoBehaviour
{
    public SpriteRenderer ThisSprite;
    public int Lv;
    public int Hp;
    private int Max_Hp;
    public float Speed_Down;
    public float Speed;
    public float WaitTime;
    public int getsliver;
    public int getgold;
    public int getredgem;
    public int getexp;
    public int PersentItem;
    public int PersentSkillItem;
    public bool GoldenShip;
    public bool BarExist;
    public GameObject FX_DIE;
    public GameObject Ob_Bar;
    public Transform Bar_Size;
    private int Phase;
    private float StopYPos;
    private bool Right;
    public GameObject EF_SKILL2;
    private float Speed_Down_N;
    private float Speed_N;
    private float Speed_Down_Cold;
    private float Speed_Cold;

    public void SetLv(int GetLv_)
    {
        Lv = GetLv_;
        SetEnemyData();
    }

    private void SetEnemyData()
    {
        // Hp goes in as the base and comes out scaled, so each SetLv call scales the current Hp
        // again; all rewards are derived from that scaled value.
        Hp = DataBaseScript.instance.Get_Enemy_Hp_by_Lv(Hp, Lv);
        getsliver = DataBaseScript.instance.Get_Silver_by_Hp(Hp);
        getgold = DataBaseScript.instance.Get_Gold_by_Hp(Hp);
        getredgem = DataBaseScript.instance.Get_Redgem_by_Hp(Hp);
        getexp = DataBaseScript.instance.Get_Exp(Hp);
        Max_Hp = Hp;
        if (GameScript_Main.instance.GI_ACTIVE[3])
        {
            // Adds half using integer division: 45 silver becomes 67, while 1 stays 1.
            getsliver += getsliver / 2;
        }

        // Raises the drop chance by a planet percentage and truncates: base 20 with planet value
        // 50 gives 20 + 10 = 30.
        PersentItem = PersentItem + (int)(PersentItem * DataBaseScript.instance.GetPlanetData(9) * 0.01f);
        PersentSkillItem = PersentSkillItem + (int)(PersentSkillItem * DataBaseScript.instance.GetPlanetData(9) * 0.01f);
    }

    void Start()
    {
        Phase = 0;
        // Each ship stops at its own height between 0.9 and 2.7, and picks a side from
        // Random.Range(0, 2), which returns 0 or 1.
        StopYPos = Random.Range(0.9f, 2.7f);
        int side_ = Random.Range(0, 2);
        if (side_ == 0)
            Right = true;
        else
            Right = false;
        SetHpBar();
        Speed_Down_N = Speed_Down;
        Speed_N = Speed;
        // The cold speeds stay 0, so on each hit RGBIMG halts the ship for 0.1 s before restoring
        // the saved speeds.
        Speed_Down_Cold = 0;
        Speed_Cold = 0;
    }

    // Update is called once per frame
    void Update()
    {
        MoveThis();
        if (GameScript_Main.instance.Skill_2)
            EF_SKILL2.SetActive(true);
        else
            EF_SKILL2.SetActive(false);
        CheckDefault();
    }

    private void CheckDefault()
    {
        if (!Spwan_Manager.instance.Working_)
            Desto();
    }

    private void MoveThis()
    {
        if (Phase == 0)
        {
            if (transform.position.y > StopYPos)
            {
                // While Skill_2 is active the ship still descends above 2.6, then freezes until
                // the skill ends.
                if (GameScript_Main.instance.Skill_2 == false || transform.position.y > 2.6f)
                    transform.Translate(Vector3.down * Speed_Down * Time.deltaTime);
            }
            else
            {
                Phase = 1;
            }
        }
        else if (Phase == 1)
        {
            // WaitNowPos switches to Phase 2 at once, so this starts the wait coroutine only once.
            StartCoroutine("WaitNowPos");
        }
        else if (Phase == 2)
        {
        }
        else if (Phase == 3)
        {
            if (Right)
            {
                if (GameScript_Main.instance.Skill_2 == false)
                {
                    transform.Translate(Vector3.right * Speed * Time.deltaTime);
                    // Past x 2.5 on either side, the ship leaves with no reward.
                    if (transform.position.x > 2.5f)
                    {
                        StartCoroutine("DesThisOb");
                    }
                }
            }
            else
            {
                if (GameScript_Main.instance.Skill_2 == false)
                {
                    transform.Translate(Vector3.left * Speed * Time.deltaTime);
                    if (transform.position.x < -2.5f)
                    {
                        StartCoroutine("DesThisOb");
                    }
                }
            }
        }
    }

    IEnumerator WaitNowPos()
    {
        Phase = 2;
        yield return new WaitForSeconds(WaitTime);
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
        // Random.Range(0, 100) gives 0 to 99 and the test uses <=. So PersentItem 30 drops on 31
        // rolls out of 100, and 0 still drops on one.
        if (tempdropmoney <= PersentItem)
        {
            GameObject tempitem = Instantiate(InGameObManager.instance.Ob_Item[0], transform.position, transform.rotation) as GameObject;
            // The gold pickup receives this ship's gold amount through GetNum_.
            tempitem.SendMessage("GetNum_", getgold, SendMessageOptions.DontRequireReceiver);
        }
        int tempdropskill = Random.Range(0, 100);
        if (tempdropskill <= PersentSkillItem)
        {
            // The upper bound is exclusive, so one of items 2, 3 or 4 is spawned.
            Instantiate(InGameObManager.instance.Ob_Item[Random.Range(2, 5)], transform.position, transform.rotation);
        }
    }

    public void Desto_No_Sound()
    {
        GameScript_Main.instance.get_sliver(getsliver);
        // The floating silver text shows only while the TQ preference is 0, which includes when it
        // was never saved.
        if (PlayerPrefs.GetInt("TQ") == 0)
        {
            GameObject go = Instantiate(InGameObManager.instance.Ob_Text[2], transform.position, InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
            go.SendMessage("SetTextData", getsliver, SendMessageOptions.DontRequireReceiver);
        }
        DropItem();
        StartCoroutine("DesThisOb");
    }

    public void Desto()
    {
        StartCoroutine("DesThisOb");
    }

    public void Damaged(int Damage_)
    {
        // Destroy takes effect at the end of the frame, so later hits on a dead ship pay nothing.
        if (Hp <= 0)
            return;
        Hp -= Damage_;
        SetHpBar();
        StartCoroutine("RGBIMG");
        if (Hp <= 0)
        {
            Instantiate(FX_DIE, transform.position, transform.rotation);
            GameScript_Main.instance.get_sliver(getsliver);
            if (PlayerPrefs.GetInt("TQ") == 0)
            {
                GameObject go = Instantiate(InGameObManager.instance.Ob_Text[2], transform.position, InGameObManager.instance.Ob_Text[0].transform.rotation) as GameObject;
                go.SendMessage("SetTextData", getsliver, SendMessageOptions.DontRequireReceiver);
            }
            DropItem();
            if (GoldenShip)
            {
                // A golden ship gets 1 to 8 extra drop rolls on top of the normal one.
                int extra_drops = Random.Range(1, 9);
                for (int i = 0; i < extra_drops; i++)
                {
                    DropItem();
                }
            }
            Spwan_Manager.instance.KillMonster++;
            GameScript_Main.instance.GetExp(getexp);
            GameScript_Main.instance.Infor_KillMonster++;
            StartCoroutine("DesThisOb");
        }
    }

    IEnumerator RGBIMG()
    {
        ThisSprite.color = Color.red;
        Speed = Speed_Cold;
        Speed_Down = Speed_Down_Cold;
        yield return new WaitForSeconds(0.1f);
        Speed = Speed_N;
        Speed_Down = Speed_Down_N;
        ThisSprite.color = Color.white;
    }

    /// <summary>
    /// Has no yield, so it runs like a plain method when StartCoroutine invokes it, and the object
    /// is destroyed at the end of that frame.
    /// </summary>
    IEnumerator DesThisOb()
    {
        Destroy(gameObject);
        return null;
    }
}
