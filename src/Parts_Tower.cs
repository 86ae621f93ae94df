/*
 * A turret that fires a projectile prefab on a timer while GameScript_Main.GameState is 0 and the
 * turret is active. SetTurretInput supplies damage, the shot interval and a beam tier, and it
 * applies the global attack-speed percentage. Each shot spawns Ob_Bim at Pos_Bim, sends it the
 * damage and the main-turret flags, and, in the laser variants, parents it to Pos_Bim so the beam
 * moves with the turret. While skill 1 is on, shots come faster and are scaled up 1.5 times.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Parts_Tower : MonoBehaviour {
	public bool Laser;
	public int Damage;
	public float at_speed;
    /// <summary>
    /// Seconds since the last shot, scaled by AS_PLUS and reset to 0 after each shot.
    /// </summary>
    float at_speed_Stream;
	public GameObject Ob_Bim;
    public GameObject[] Ob_Bim_All;
	public Transform Pos_Bim;
    public bool Main_Turret;
    public bool Main_Turret_Battle;

    public bool Active_This=true;
    /// <summary>
    /// Unused.
    /// </summary>
    float CorWaitTime = 0.01f;

    /// <summary>
    /// Multiplier on the shot timer; stays 1.0 until SetTurretInput runs.
    /// </summary>
    float AS_PLUS = 1.0f;
    

	// Use this for initialization
	void Start () {
        at_speed_Stream = 0;
	}
    /// <summary>
    /// Reached by SendMessage from PlayerF_AI. Deactivating Pos_Bim also hides any laser parented
    /// to it, and Update stops firing while Active_This is false.
    /// </summary>
    void SetActive_Turret(bool onoff_)
    {
        Active_This = onoff_;
        if (Active_This)
        {
            Pos_Bim.gameObject.SetActive(true);
        }
        else
        {
            Pos_Bim.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The expected layout is [0] damage (truncated to int), [1] interval in seconds, and [2] beam
    /// tier. The tier is capped at the last prefab index: with 5 prefabs, tier 7 uses index 4 and
    /// tier 2 uses index 2.
    /// </summary>
    public void SetTurretInput(float[] getfloatdata_)
    {
        Damage = (int)getfloatdata_[0];
        at_speed = getfloatdata_[1];
        int maxbim_ = Ob_Bim_All.Length - 1;
        int nowbim_=0;
        if (maxbim_ <= (int)getfloatdata_[2])
        {
            nowbim_ = maxbim_;
        }
        else
        {
            nowbim_ = (int)getfloatdata_[2];
        }
        Ob_Bim = Ob_Bim_All[nowbim_];

        // A 25% bonus gives 1.25, so the timer fills 25% faster and a 1.0 s interval fires every
        // 0.8 s.
        AS_PLUS=1.0f + (1.0f * (DataBaseScript.instance.Get_Attack_Speed_Persent_All() * 0.01f));
    }


	// Update is called once per frame
	void Update () {
		if(GameScript_Main.instance.GameState==0&&Active_This)
		{
            Shot();
		}
		else
		{
		}
	}

    
    void Shot()
    {
        // Overshoot past the threshold is discarded when the timer resets to 0, so the real
        // interval is rounded up to whole frames.
        at_speed_Stream += Time.deltaTime * AS_PLUS;
        if(GameScript_Main.instance.Skill_1)
        {
            // Skill 1 divides the interval: with at_speed 1.0 and S1_FIRERATE 2, a shot fires once
            // 0.5 scaled seconds have built up.
            if (at_speed_Stream >= at_speed / GameScript_Main.instance.S1_FIRERATE)
            {
                if (!Laser)
                {
                    StartCoroutine("Shot_2X_Normal");
                }
                else
                {
                    StartCoroutine("Shot_2X_Laser");
                }
                at_speed_Stream = 0;
            }
        }
        else
        {
            if (at_speed_Stream >= at_speed)
            {
                if (!Laser)
                {
                    StartCoroutine("Shot_Normal");
                }
                else
                {
                    StartCoroutine("Shot_Laser");
                }
                at_speed_Stream = 0;
            }

        }
    }

    /// <summary>
    /// The shot routines are started by name, so these method names must match the strings in Shot.
    /// Each one finishes in its first step with no waiting.
    /// </summary>
    IEnumerator Shot_2X_Laser()
    {
        GameObject bim = Instantiate(Ob_Bim, Pos_Bim.position, transform.rotation) as GameObject;
        bim.SendMessage("SetDamage", Damage, SendMessageOptions.DontRequireReceiver);
        if (Main_Turret)
        {
            // main_shot_battle is only sent together with main_shot, so Main_Turret_Battle has no
            // effect unless Main_Turret is also set.
            bim.SendMessage("main_shot", SendMessageOptions.DontRequireReceiver);
            if (Main_Turret_Battle)
            {
                bim.SendMessage("main_shot_battle", SendMessageOptions.DontRequireReceiver);
            }
        }
        bim.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        // Parenting makes the laser follow Pos_Bim and disappear with it when the turret is
        // deactivated.
        bim.transform.parent = Pos_Bim.transform;
        yield break;
    }
    IEnumerator Shot_2X_Normal()
    {
        GameObject bim = Instantiate(Ob_Bim, Pos_Bim.position, transform.rotation) as GameObject;
        bim.SendMessage("SetDamage", Damage, SendMessageOptions.DontRequireReceiver);
        if (Main_Turret)
        {
            bim.SendMessage("main_shot", SendMessageOptions.DontRequireReceiver);
            if (Main_Turret_Battle)
            {
                bim.SendMessage("main_shot_battle", SendMessageOptions.DontRequireReceiver);
            }
        }
        bim.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        yield break;
    }
    IEnumerator Shot_Laser()
    {
        GameObject bim = Instantiate(Ob_Bim, Pos_Bim.position, transform.rotation) as GameObject;
        bim.SendMessage("SetDamage", Damage, SendMessageOptions.DontRequireReceiver);
        if (Main_Turret)
        {
            bim.SendMessage("main_shot", SendMessageOptions.DontRequireReceiver);
            if (Main_Turret_Battle)
            {
                bim.SendMessage("main_shot_battle", SendMessageOptions.DontRequireReceiver);
            }
        }
        bim.transform.parent = Pos_Bim.transform;
        yield break;
    }
    IEnumerator Shot_Normal()
    {
        GameObject bim = Instantiate(Ob_Bim, Pos_Bim.position, transform.rotation) as GameObject;
        bim.SendMessage("SetDamage", Damage, SendMessageOptions.DontRequireReceiver);
        if (Main_Turret)
        {
            bim.SendMessage("main_shot", SendMessageOptions.DontRequireReceiver);
            if (Main_Turret_Battle)
            {
                bim.SendMessage("main_shot_battle", SendMessageOptions.DontRequireReceiver);
            }
        }
        yield break;
    }
}
