/*
 * At start, picks this UILabel's font by the stored language number and sets its text to localized
 * entry CSVNUM.
 */
using UnityEngine;

public class Language_Set_Csv_InGame : MonoBehaviour
{
	public int CSVNUM;

	void Start()
	{
		int FontType_number = PlayerPrefs.GetInt("Language");
		GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[FontType_number];
		
		GetComponent<UILabel>().text = ""+DataTableManager.Instance.GetLanguageData(CSVNUM);
	}
}
