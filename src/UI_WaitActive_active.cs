/*
 * Reveals four objects one after another and keeps each one shown once it appears, starting again
 * from all hidden every time the object is enabled.
 */
using UnityEngine;
using System.Collections;

public class UI_WaitActive_active : MonoBehaviour
{     

    public GameObject UI_1;
    public GameObject UI_2;
    public GameObject UI_3;
    public GameObject UI_4;
    public float WaitTime_Start = 0.2f;
    public float WaitTime_1 = 2.0f;
    public float WaitTime_2 = 2.0f;
    public float WaitTime_3 = 2.0f;
    public float WaitTime_4 = 2.0f;
     

    void OnEnable()
    {
        StartCoroutine("WaitActive");
    }


    IEnumerator WaitActive()
    {
        UI_1.SetActive(false);
        UI_2.SetActive(false);
        UI_3.SetActive(false);
        UI_4.SetActive(false);

        // The waits add up; with the defaults, UI_1 appears at 0.2 s, UI_2 at 2.2 s, UI_3 at 4.2 s
        // and UI_4 at 6.2 s.
        yield return new WaitForSeconds(WaitTime_Start);
        UI_1.SetActive(true);
        UI_2.SetActive(false);
        UI_3.SetActive(false);
        UI_4.SetActive(false);

        yield return new WaitForSeconds(WaitTime_1);
        UI_1.SetActive(true);
        UI_2.SetActive(true);
        UI_3.SetActive(false);
        UI_4.SetActive(false);

        yield return new WaitForSeconds(WaitTime_2);
        UI_1.SetActive(true);
        UI_2.SetActive(true);
        UI_3.SetActive(true);
        UI_4.SetActive(false);

        yield return new WaitForSeconds(WaitTime_3);
        UI_1.SetActive(true);
        UI_2.SetActive(true);
        UI_3.SetActive(true);
        UI_4.SetActive(true);

        // The last wait changes nothing visible, and all four objects stay shown.
        yield return new WaitForSeconds(WaitTime_4);
        UI_1.SetActive(true);
        UI_2.SetActive(true);
        UI_3.SetActive(true);
        UI_4.SetActive(true);
    }
}
