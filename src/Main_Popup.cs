/*
 * At start, asks the LiveOps plugin for popup resources, then waits two seconds and shows the
 * popup for SpaceKey.
 */
using UnityEngine;
using System.Collections;
using IgaworksUnityAOS;

public class Main_Popup : MonoBehaviour {

	public string SpaceKey;

	void Start()
	{
		IgaworksUnityPluginAOS.LiveOps.requestPopupResource();
		StartCoroutine("ShowPopup");
	}
	
	IEnumerator ShowPopup()
	{
		yield return new WaitForSeconds(2f);
		IgaworksUnityPluginAOS.LiveOps.showPopUp(SpaceKey);
	}

}
