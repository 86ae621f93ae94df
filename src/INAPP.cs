// In-app products by their index in Shop_Script's sku list; gameData.INAPP counts each purchase.
public enum INAPP
{
	REMOVE_AD = 4
}
