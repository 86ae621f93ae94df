/*
 * Shows an integer damage value as text on the assigned TextMesh.
 */
using UnityEngine;

public class DamageText_Script : MonoBehaviour {

	public TextMesh Label_DamageTextLabel;

	void SetDamageText(int Damage_int)
	{
		Label_DamageTextLabel.text = "" + Damage_int;
	}
}
