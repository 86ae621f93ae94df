/*
 * Like Set_Csv_Added but joins two localized entries, giving FOR + entry CSVNUM + BAC + entry
 * CSVNUM_2 + BAC_2, with the font chosen by the stored language number.
 */
using UnityEngine;

public class Set_Csv_Mix : MonoBehaviour
{
	public string FOR;
	public int CSVNUM;
	public string BAC;
	
	public int CSVNUM_2;
	public string BAC_2;
	
	void Start () {
		int FontType_number = PlayerPrefs.GetInt("Language");	
		GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[FontType_number];

		GetComponent<UILabel>().text = FOR+""+DataTableManager.Instance.GetLanguageData(CSVNUM)+BAC
			+DataTableManager.Instance.GetLanguageData(CSVNUM_2)+BAC_2;
	}
}
