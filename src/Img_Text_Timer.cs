/*
 * Draws a number with two digit sprites and enables one renderer per digit, up to the array
 * length. The units digit turns red when the number is 5 or less, and AniThis replays on every
 * call.
 */
using UnityEngine;

public class Img_Text_Timer : MonoBehaviour {

	public SpriteRenderer[] NumberRender; 
    public Sprite[] Sprite;
    
    public Animation AniThis;
     

    public void SetTextData(int GetNumber)
    {
         
        int digit_1 = (GetNumber / 1) % 10;
        int digit_10 = (GetNumber / 10) % 10;

        int MaxCount = GetNumber.ToString().Length;

        if (MaxCount > NumberRender.Length)
        {
            MaxCount = NumberRender.Length;
        }

        for (int z = 0; z < NumberRender.Length; z++)
        {
            NumberRender[z].gameObject.SetActive(false);            

        }


        for (int tn = 0; tn < MaxCount; tn++)
        {
            NumberRender[tn].gameObject.SetActive(true);
        }

        // Only the last two digits are drawn; for 123 the renderers show 3 and 2.
        NumberRender[0].sprite = Sprite[digit_1];
        NumberRender[1].sprite = Sprite[digit_10];

        if (GetNumber <= 5)
        {
            NumberRender[0].color = Color.red;
        }

          
        AniThis.Play();
    }
}
