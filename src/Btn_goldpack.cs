/*
 * On each enable, labels the gold pack at index gemnum with its amount and language text 20.
 */
using UnityEngine;

public class Btn_goldpack : MonoBehaviour
{
    public int gemnum;
    public UILabel Label_SLIVER;

    private void SetUI()
    {
        Label_SLIVER.text = "+" + DataBaseScript.instance.GetGold_Dps(gemnum) + " " + DataTableManager.Instance.GetLanguageData(20);
    }

    private void OnEnable()
    {
        SetUI();
    }
}
