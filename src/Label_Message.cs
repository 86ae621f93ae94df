/*
 * Receives a message string from SendMessage and shows it on its UILabel.
 */
using UnityEngine;

public class Label_Message : MonoBehaviour
{

	public UILabel Label_This;
	
	public void SetLabelMessage(string GetStringData)
	{
		Label_This.text = ""+GetStringData;
	}
	
}
