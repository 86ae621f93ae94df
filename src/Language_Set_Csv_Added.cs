/*
 * Works like Language_Set_Csv, but wraps the localized entry CSVNUM between FOWARD and BACKWARD.
 * For example, "[" and "]" around "Gold" give "[Gold]".
 */
using UnityEngine;

public class Language_Set_Csv_Added : MonoBehaviour
{
	public int CSVNUM;
	public string FOWARD;
	public string BACKWARD;

	void Start()
	{
		int FontType_number = PlayerPrefs.GetInt("Language");
		GetComponent<UILabel>().trueTypeFont = FontManager.Instance.Font_UI[FontType_number];
		
		GetComponent<UILabel>().text = FOWARD+""+DataTableManager.Instance.GetLanguageData(CSVNUM)+BACKWARD;
	}
}
