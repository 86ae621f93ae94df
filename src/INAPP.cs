// In-app products, in the order of Shop_Script's sku list; gameData.INAPP counts each purchase.
public enum INAPP
{
	GEMPACK1,
	GEMPACK2,
	GEMPACK3,
	GEMPACK4,
	REMOVE_AD,
	PK2,
	PK3,
	PK4,
	PK5,
	PK6
}
