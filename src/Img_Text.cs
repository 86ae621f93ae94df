/*
 * Draws a non-negative integer as up to six digit sprites, with the units digit in NumberRender[0]
 * and higher digits after it. Only as many renderers as the number has digits are enabled, and a
 * number with more than six digits is drawn as 999999 across every renderer.
 */
using UnityEngine;

public class Img_Text : MonoBehaviour {

    public SpriteRenderer[] NumberRender;
     
    public Sprite[] Sprite;
     

    public void SetTextData(int GetNumber)
    {
        for (int z = 0; z < NumberRender.Length; z++)
        {
            NumberRender[z].gameObject.SetActive(false);
        }

       
        // Each digit comes from integer division and modulo; for 4072, digit_1 is 2, digit_10 is
        // 7, digit_100 is 0 and digit_1000 is 4.
        int digit_1 = (GetNumber / 1) % 10;
        int digit_10 = (GetNumber / 10) % 10;
        int digit_100 = (GetNumber / 100) % 10;
        int digit_1000 = (GetNumber / 1000) % 10;
        int digit_10000 = (GetNumber / 10000) % 10;
        int digit_100000 = (GetNumber / 100000) % 10;

        int MaxCount = GetNumber.ToString().Length;

        // All six sprites are assigned even when fewer renderers are enabled, so NumberRender
        // needs at least six entries and Sprite needs at least ten.
        if (MaxCount <= 6)
        {
            for (int tn = 0; tn < MaxCount; tn++)
            {
                NumberRender[tn].gameObject.SetActive(true);
            }

            NumberRender[0].sprite = Sprite[digit_1];
            NumberRender[1].sprite = Sprite[digit_10];
            NumberRender[2].sprite = Sprite[digit_100];
            NumberRender[3].sprite = Sprite[digit_1000];
            NumberRender[4].sprite = Sprite[digit_10000];
            NumberRender[5].sprite = Sprite[digit_100000];
        }
        else
        {
            for (int tn = 0; tn < NumberRender.Length; tn++)
            {
                NumberRender[tn].gameObject.SetActive(true);
            }

            NumberRender[0].sprite = Sprite[9];
            NumberRender[1].sprite = Sprite[9];
            NumberRender[2].sprite = Sprite[9];
            NumberRender[3].sprite = Sprite[9];
            NumberRender[4].sprite = Sprite[9];
            NumberRender[5].sprite = Sprite[9];
        }

       
    }
}
