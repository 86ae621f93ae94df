/*
 * Shows a random tip at start. Random.Range with int arguments excludes the upper bound, so the
 * entry is one of 110 to 114.
 */
using UnityEngine;

public class TipText : MonoBehaviour
{
	public UILabel Label_TipText;
	public int TipTextNumber;

	void Start () 
	{
		int ran = Random.Range(110,115);
		Label_TipText.text = DataTableManager.Instance.GetLanguageData(ran);
	}

}
