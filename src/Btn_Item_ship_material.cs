/*
 * Shows a fixed price of 10 next to the stock held in material_etc[0], for example "10 (7)", and
 * turns it red when that stock is below the price.
 */
using UnityEngine;

public class Btn_Item_ship_material : MonoBehaviour 
{

	public UILabel Label_BuyPrice;
	private bool Start_Bool;

	int nowprice = 10;

	void Start ()
	{
		Start_Bool = true;

		CheckData ();
	}
	
	void OnEnable ()
	{
		if (Start_Bool) 
		{
			CheckData ();
		}
	}



	void CheckData ()
	{
		Label_BuyPrice.text = nowprice + " (" + Singleton<DataManager>.Instance.gameData.material_etc [0] + ")";
		if (Singleton<DataManager>.Instance.gameData.material_etc [0] < nowprice) 
		{
			Label_BuyPrice.color = Color.red;
		} 
		else 
		{
			Label_BuyPrice.color = Color.white;
		}
	}


}
