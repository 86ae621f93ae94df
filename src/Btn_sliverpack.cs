/*
 * On each enable, labels the silver pack at index gemnum with its amount and language text 181.
 */
using UnityEngine;

public class Btn_sliverpack : MonoBehaviour
{
    public int gemnum;
    public UILabel Label_SLIVER;

    private void SetUI()
    {
        Label_SLIVER.text = "+" + DataBaseScript.instance.GetSliver_DPS(gemnum) + " " + DataTableManager.Instance.GetLanguageData(181);
    }

    private void OnEnable()
    {
        SetUI();
    }
}
