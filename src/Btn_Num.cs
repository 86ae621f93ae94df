using UnityEngine;

// Numbered button: a row sets num, a click sends handler with num to target.
public class Btn_Num : MonoBehaviour
{
	public GameObject target;
	public string handler;
	public int num;

	void SetNumThisNum(int n) { num = n; }
	void SetNum(int n) { num = n; }
	void OnClick() { target.SendMessage(handler, num); }
}
