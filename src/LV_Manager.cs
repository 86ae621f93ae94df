/*
 * Computes the experience needed at a level as (2 + 10 × lv²) × Minus_Persent; level 3 with a
 * factor of 1 needs 92.
 */
using UnityEngine;


public class LV_Manager : MonoBehaviour {

    public static LV_Manager instance;

    public int Minus_Persent;

    void Awake()
    {
        instance = this;
    }    

   
    public int Need_Exp(int lv_now)
    {
        return (2 + 10 * lv_now * lv_now) * Minus_Persent;
    }
}
