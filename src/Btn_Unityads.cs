/*
 * Shows the reward for watching an ad, refreshed on each enable: the silver amount with language
 * text 181 when GoldForm is false, otherwise the gold amount with text 20.
 */
using UnityEngine;

public class Btn_Unityads : MonoBehaviour
{
    public UILabel Label_SLIVER;
    public bool GoldForm;

    private void SetUI()
    {
        if (GoldForm == false)
        {
            Label_SLIVER.text = "+" + DataBaseScript.instance.GetUnityadsSliver() + " " + DataTableManager.Instance.GetLanguageData(181);
        }
        else if (GoldForm == true)
        {
            Label_SLIVER.text = "+" + DataBaseScript.instance.GetUnityadsGold() + " " + DataTableManager.Instance.GetLanguageData(20);
        }
    }

    private void OnEnable()
    {
        SetUI();
    }
}
