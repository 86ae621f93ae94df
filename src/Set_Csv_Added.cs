/*
 * At start, sets this UILabel's font from the stored language number and its text to FOR, then
 * localized entry CSVNUM, then BAC.
 */
using UnityEngine;

public class Set_Csv_Added : MonoBehaviour
{
	public string FOR;
	public string BAC;
	public int CSVNUM;
	
	void Start () {
		int FontType_number = PlayerPrefs.GetInt("Language");	
		GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[FontType_number];

		GetComponent<UILabel>().text = FOR+""+DataTableManager.Instance.GetLanguageData(CSVNUM)+BAC;
	}
}
