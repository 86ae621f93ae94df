/*
 * Receives coupon results from the Igaworks Android plugin and turns the granted quantity into a
 * reward. Start registers both callbacks and tocou opens the coupon dialog. The success handler
 * matches the quantity against fixed amounts: 50, and 150 through 950 in steps of 100, map to shop
 * purchase indexes 0 to 9; 2050 triggers BMS_FREE(41); any other amount below 25000 is credited as
 * blue gems, saved and announced.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coupon_Cymelix : MonoBehaviour {

    void Start()
    {
        IgaworksUnityAOS.IgaworksUnityPluginAOS.OnSendCouponSucceed = this.mOnSendCouponSucceed;
        IgaworksUnityAOS.IgaworksUnityPluginAOS.OnSendCouponFailed = this.mOnSendCouponFailed;
    }

    private void mOnSendCouponSucceed (string msg, int itemKey, string itemName, long quantity) {


        // The long quantity is narrowed to int before matching, and amounts of 25000 or more match
        // no branch and grant nothing.
        int Get_Gem_Value = (int)quantity;

        if (Get_Gem_Value == 50)
        {
            Shop_Script.instance.BuySuccess(0);
        }
        else if (Get_Gem_Value == 150)
        {
            Shop_Script.instance.BuySuccess(1);
        }
        else if (Get_Gem_Value == 250)
        {
            Shop_Script.instance.BuySuccess(2);
        }
        else if (Get_Gem_Value == 350)
        {
            Shop_Script.instance.BuySuccess(3);
        }
        else if (Get_Gem_Value == 450)
        {
            Shop_Script.instance.BuySuccess(4);
        }
        else if (Get_Gem_Value == 550)
        {
            Shop_Script.instance.BuySuccess(5);
        }
        else if (Get_Gem_Value == 650)
        {
            Shop_Script.instance.BuySuccess(6);
        }
        else if (Get_Gem_Value == 750)
        {
            Shop_Script.instance.BuySuccess(7);
        }
        else if (Get_Gem_Value == 850)
        {
            Shop_Script.instance.BuySuccess(8);
        }
        else if (Get_Gem_Value == 950)
        {
            Shop_Script.instance.BuySuccess(9);
        }
        else if (Get_Gem_Value == 2050)
        {
            GameScript_Main.instance.BMS_FREE(41);
        }
        else if (Get_Gem_Value < 25000)
        {
            GameScript_Main.instance.get_bluegem(Get_Gem_Value);
            // This save is called after get_bluegem, so it sees the updated gem count.
            GameScript_Main.instance.SaveAllData_InDataManager();
            
            EffectManager.instance.SystemMessage_Gem_Get(Get_Gem_Value);
            EffectManager.instance.AudioPlay_Success(0);

        }
    }

    private void mOnSendCouponFailed (string msg) {
        EffectManager.instance.SystemMessage("ERROR : " + msg,2);
    }

    void tocou()
    {
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Coupon.showCouponDialog(true);
        EffectManager.instance.AudioPlay(0);
    }

}
