/*
 * Two timed show-and-hide sequences that start whenever their object is enabled. UI_WaitActive
 * hides both targets, shows the first after WaitTime_Start, swaps to the second after WaitTime,
 * and hides both after WaitTime_End. UI_WaitActive3 does the same across three targets with one
 * more step, and End_Noting leaves the third shown at the end.
 */
using UnityEngine;
using System.Collections;

public class UI_WaitActive : MonoBehaviour {
     

    public GameObject UI_FIRST;
    public GameObject UI_SEC;
    public float WaitTime_Start = 0.1f;
    public float WaitTime = 2.0f;
    public float WaitTime_End = 2.0f;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update () {

	}


    void OnEnable()
    {
        // Unity stops a GameObject's coroutines when it is deactivated, so each enable starts the
        // sequence again from the all-hidden state.
        StartCoroutine("WaitActive");
    }


    IEnumerator WaitActive()
    {
        UI_FIRST.SetActive(false);
        UI_SEC.SetActive(false);

        // With the default timings, the first target shows at 0.1 s, the second replaces it at 2.1
        // s, and both are hidden at 4.1 s.
        yield return new WaitForSeconds(WaitTime_Start);
        UI_FIRST.SetActive(true);
        UI_SEC.SetActive(false);

        yield return new WaitForSeconds(WaitTime);
        UI_FIRST.SetActive(false);
        UI_SEC.SetActive(true);

        yield return new WaitForSeconds(WaitTime_End);
        UI_FIRST.SetActive(false);
        UI_SEC.SetActive(false);
    }
}


public class UI_WaitActive3 : MonoBehaviour
{
    public GameObject UI_FIRST;
    public GameObject UI_SEC;
    public GameObject UI_THIRD;
    public float WaitTime_Start = 0.1f;
    public float WaitTime = 2.0f;
    public float WaitTime_End = 2.0f;
    public float WaitTime_Last = 2.0f;
    public bool End_Noting;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnEnable()
    {
        StartCoroutine("WaitActive");
    }


    IEnumerator WaitActive()
    {
        UI_FIRST.SetActive(false);
        UI_SEC.SetActive(false);
        UI_THIRD.SetActive(false);

        yield return new WaitForSeconds(WaitTime_Start);
        UI_FIRST.SetActive(true);
        UI_SEC.SetActive(false);
        UI_THIRD.SetActive(false);

        yield return new WaitForSeconds(WaitTime);
        UI_FIRST.SetActive(false);
        UI_SEC.SetActive(true);
        UI_THIRD.SetActive(false);

        yield return new WaitForSeconds(WaitTime_End);
        UI_FIRST.SetActive(false);
        UI_SEC.SetActive(false);
        UI_THIRD.SetActive(true);

        yield return new WaitForSeconds(WaitTime_Last);
        UI_FIRST.SetActive(false);
        UI_SEC.SetActive(false);
        UI_THIRD.SetActive(false);

        // This runs right after the all-hidden step, so with End_Noting set the third target
        // reappears in the same frame and stays shown.
        if (End_Noting)
        {
            UI_FIRST.SetActive(false);
            UI_SEC.SetActive(false);
            UI_THIRD.SetActive(true);
        }

    }
}
