/*
 * Fills one mothership card from its number Numb: the label, frame colors from the star rating in
 * the reference table, sprite name ms_<Numb>, and the soul count stored in material_etc[Numb].
 * OnEnable picks one of two layouts. SetUI_Img draws unowned ships black and locked.
 * SetUI_Img_InBag treats number 0 specially and shows unowned positive numbers as active at
 * reduced alpha.
 */
using UnityEngine;

public class Lobby_Book_Mship : MonoBehaviour {
    public bool InBag;
    public UILabel Label_No_Numb;
    public UILabel Label_Now_Soul;

	public int Numb;

    public UISprite Sprite_Ship;

    public GameObject OB_ACTIVE;
    public GameObject OB_LOCKED;

    public UISprite[] Sprite_Flame;

    public UISprite Sprite_Alpha;

    void OnEnable () {
        if (!InBag)
        {
            SetUI_Img();
        }
        else
        {
            SetUI_Img_InBag();
        }
	}

    void SetUI_Img_InBag()
    {
        Label_No_Numb.text = "No." + Numb;

        // Number 0 gets no table lookup and no ship sprite; it only gets its soul count and full
        // alpha.
        if (Numb != 0)
        {
            int Star_ = DataTableManager.Instance.refMship[Numb].ITEM_STAR;
            Sprite_Flame[0].color = DataBaseScript.instance.Get_Color_Star(Star_);
            Sprite_Flame[1].color = DataBaseScript.instance.Get_Color_Star(Star_);

            Sprite_Ship.spriteName = "ms_" + Numb;

            Label_Now_Soul.text = "" + Singleton<DataManager>.Instance.gameData.material_etc[Numb];

            if (Singleton<DataManager>.Instance.gameData.shiphave[Numb])
            {
                Sprite_Ship.color = Color.white;
                OB_ACTIVE.SetActive(true);
                // The active panel receives the ship number through SetNum, and
                // DontRequireReceiver keeps the call silent when nothing handles it.
                OB_ACTIVE.SendMessage("SetNum", Numb, SendMessageOptions.DontRequireReceiver);

                OB_LOCKED.SetActive(false);
                Sprite_Alpha.alpha = 1.0f;
            }
            else if (Numb > 0)
            {
                Sprite_Alpha.alpha = 0.6f;
                Sprite_Ship.color = Color.white;
                OB_ACTIVE.SetActive(true);
                OB_LOCKED.SetActive(false);
            }
            else
            {
                Sprite_Alpha.alpha = 0.3f;
                Sprite_Ship.color = Color.black;
                OB_ACTIVE.SetActive(false);
                OB_LOCKED.SetActive(true);
            }
        }
        else
        {
            Sprite_Alpha.alpha = 1.0f;
            Label_Now_Soul.text = "" + Singleton<DataManager>.Instance.gameData.material_etc[Numb];
        }
    }

    void SetUI_Img()
    {
        Label_No_Numb.text = "No."+Numb;

        int Star_ = DataTableManager.Instance.refMship[Numb].ITEM_STAR;
        Sprite_Flame[0].color = DataBaseScript.instance.Get_Color_Star(Star_);
        Sprite_Flame[1].color = DataBaseScript.instance.Get_Color_Star(Star_);

        Sprite_Ship.spriteName = "ms_" + Numb;

        Label_Now_Soul.text = "" + Singleton<DataManager>.Instance.gameData.material_etc[Numb];

        if(Singleton<DataManager>.Instance.gameData.shiphave[Numb])
        {
            Sprite_Ship.color = Color.white;
            OB_ACTIVE.SetActive(true);
            OB_ACTIVE.SendMessage("SetNum", Numb, SendMessageOptions.DontRequireReceiver);
            
            OB_LOCKED.SetActive(false);
            Sprite_Alpha.alpha = 1.0f;
        }
        else
        {
            // An unowned ship becomes a black silhouette with the lock overlay and 0.3 alpha.
            Sprite_Ship.color = Color.black;
            OB_ACTIVE.SetActive(false);
            OB_LOCKED.SetActive(true);
            Sprite_Alpha.alpha = 0.3f;
        }
    }
    

}
