/*
 * Fills one turret entry of the turret list from saved game data and the turret tables, keyed by
 * NUMTHIS. Each refresh first hands NUMTHIS to the buy, upgrade, on/off and info buttons. It then
 * reads level, prices, name and stats, and picks which buttons show: an owned turret gets upgrade
 * (below max level) and on/off, an unowned one gets buy or lock. The refresh runs in Start and on
 * every later enable, so reopening the list reflects purchases and currency changes.
 */
using UnityEngine;

public class Btn_Turret : MonoBehaviour
{
    /// <summary>
    /// Turret index used for every array and table lookup, so it must be valid for turretlv,
    /// turret_plus, turrethave, turret_onoff and refTurret.
    /// </summary>
    public int NUMTHIS;
    public UISprite Sprite_Item;
    public UILabel Label_Tp;
    public UILabel Label_Plus;
    public GameObject BTN_INFOR;
    public UILabel Label_Lv;
    public UILabel Label_Name;
    public UILabel Label_Dam;
    public UILabel Label_AtSpeed;
    public UILabel Label_BuyPrice;
    public UILabel Label_UpgradePrice;
    public UILabel Label_LockText;
    public GameObject BTN_BUY;
    public GameObject BTN_UPGRADE;
    public GameObject BTN_LOCK;
    public GameObject BTN_ONOFF;
    public UISprite ONOFF_SPRITE;
    private int lv_;
    public UISprite Sprite_Alpha_1;
    public UISprite Sprite_Alpha_Buy;
    private int PriceThis_Upgrade;
    private int buyprice;
    /// <summary>
    /// Set in Start so that OnEnable skips its first call, which Unity makes before Start; every
    /// later enable refreshes the entry.
    /// </summary>
    private bool Start_Bool;
    private int tp_;
    private int plus_;

    // Start is called before the first frame update
    private void Start()
    {
        Start_Bool = true;
        CheckData();
    }

    private void OnEnable()
    {
        if (Start_Bool)
            CheckData();
    }

    private void CheckData()
    {
        // Runs before the owned/unowned branches, which then hide some of the buttons it has just
        // activated.
        SendUnderBtnNum();

        lv_ = DataManager.Instance.gameData.turretlv[NUMTHIS];
        // Index 0 of the price pair is the buy price and index 1 the upgrade price, as the red-gem
        // and silver comparisons at the end of this method show.
        buyprice = DataBaseScript.instance.GetTurretPrice(NUMTHIS)[0];
        PriceThis_Upgrade = DataBaseScript.instance.GetTurretPrice(NUMTHIS)[1];
        Label_Lv.text = "LV." + lv_;

        Label_Name.text = string.Empty + DataBaseScript.instance.GetTurretStringData(NUMTHIS)[0];
        Label_Dam.text = string.Empty + DataBaseScript.instance.GetTurretData_With_Lv(NUMTHIS, lv_)[0];
        Label_AtSpeed.text = string.Empty + DataBaseScript.instance.GetTurretData_With_Lv(NUMTHIS, lv_)[1];
        plus_ = DataManager.Instance.gameData.turret_plus[NUMTHIS];
        tp_ = DataTableManager.Instance.refTurret[NUMTHIS].ITEM_TP;
        if (plus_ != 0)
            Label_Plus.text = "+" + plus_;
        else
            Label_Plus.text = string.Empty;
        Label_Tp.text = "TP : " + tp_;
        Label_Dam.color = Color.white;
        Label_AtSpeed.color = Color.gray;
        if (DataManager.Instance.gameData.turrethave[NUMTHIS])
        {
            BTN_BUY.SetActive(false);
            BTN_LOCK.SetActive(false);
            if (lv_ < DataBaseScript.instance.Get_Turret_MaxLv())
            {
                // Shows current and next-level damage, with the next value after an NGUI colour
                // tag: 12 at lv_ and 15 at lv_ + 1 give "12 -> [99ff00]15".
                Label_Dam.text = string.Concat(string.Empty, DataBaseScript.instance.GetTurretData_With_Lv(NUMTHIS, lv_)[0], " -> [99ff00]", DataBaseScript.instance.GetTurretData_With_Lv(NUMTHIS, lv_ + 1)[0]);
                BTN_UPGRADE.SetActive(true);
            }
            else
            {
                // At max level the plain damage value stays, and turning it green is the only
                // marker.
                Label_Dam.color = Color.green;
                BTN_UPGRADE.SetActive(false);
            }

            BTN_ONOFF.SetActive(true);
            if (DataManager.Instance.gameData.turret_onoff[NUMTHIS])
                ONOFF_SPRITE.spriteName = "Btn_On";
            else
                ONOFF_SPRITE.spriteName = "Btn_Off";
        }
        else
        {
            Label_Dam.color = Color.gray;
            BTN_UPGRADE.SetActive(false);
            if (DataBaseScript.instance.CheckTurretActive(NUMTHIS))
            {
                BTN_BUY.SetActive(true);
                BTN_LOCK.SetActive(false);
            }
            else
            {
                BTN_BUY.SetActive(false);
                BTN_LOCK.SetActive(true);
            }

            BTN_ONOFF.SetActive(false);
        }

        Label_BuyPrice.text = string.Empty + buyprice;
        Label_UpgradePrice.text = string.Empty + PriceThis_Upgrade;
        Label_LockText.text = string.Empty + DataBaseScript.instance.GetTurretStringData(NUMTHIS)[1];
        // Dims a price sprite to 0.3 alpha when the player can't afford it: upgrade is checked
        // against silver, buy against red gems, whether or not that button is showing.
        if (GameScript_Main.instance.sliver >= PriceThis_Upgrade)
            Sprite_Alpha_1.alpha = 1f;
        else
            Sprite_Alpha_1.alpha = 0.3f;
        if (GameScript_Main.instance.redgem >= buyprice)
            Sprite_Alpha_Buy.alpha = 1f;
        else
            Sprite_Alpha_Buy.alpha = 0.3f;
    }

    private void SendUnderBtnNum()
    {
        // Activated first so that SendMessage, which Unity doesn't deliver to inactive objects,
        // reaches all four; DontRequireReceiver keeps a button without SetNumThisNum from raising
        // an error.
        BTN_BUY.SetActive(true);
        BTN_UPGRADE.SetActive(true);
        BTN_ONOFF.SetActive(true);
        BTN_INFOR.SetActive(true);
        BTN_BUY.SendMessage("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
        BTN_UPGRADE.SendMessage("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
        BTN_ONOFF.SendMessage("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
        BTN_INFOR.SendMessage("SetNumThisNum", NUMTHIS, SendMessageOptions.DontRequireReceiver);
    }
}
