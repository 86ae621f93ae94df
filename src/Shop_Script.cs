using UnityEngine;

public class Shop_Script : MonoBehaviour {
	public static Shop_Script instance;
	
	public bool OfflineMode;
	
	public GameObject[] BTN_BUY_INAPP;
	public GameObject[] BTN_BUYED_INAPP;
	
	public UILabel Label_Price_Ticket_1;
	public UILabel Label_Price_Ticket_2;
	private int Price_Ticket_1 = 50;
	private int Price_Ticket_2 = 50;
	private int Price_Mat_1 = 50;
	private int Price_Mat_2 = 100;
	private int Price_Mat_3 = 300;
	private int Price_Mat_4 = 1000;
	private int Price_Mat_5 = 10000;
	
	public GameObject BTN_BUY_Ticket_ADS;
	public GameObject BTN_TIME_Ticket_ADS;
	public UILabel Label_Time_Ticket_Ads;
	public UISprite Sprite_Btn_Buy_Ticket_Ads;
	
	public GameObject BTN_BUY_Ticket_ADS2;
	public GameObject BTN_TIME_Ticket_ADS2;
	public UILabel Label_Time_Ticket_Ads2;
	public UISprite Sprite_Btn_Buy_Ticket_Ads2;
	
	public GameObject BTN_BUY_MATERIAL_ADS;
	public GameObject BTN_TIME_MATERIAL_ADS;
	public UILabel Label_Time_Material_Ads;
	
	void SetUI_Once()
	{
		Label_Price_Ticket_1.text = "" + Price_Ticket_1;
		Label_Price_Ticket_2.text = "" + Price_Ticket_2;
	}
	//----------------------------------------------------------------------
	void Awake()
	{
		instance = this;
	}
	
	void Start () {
		
#if UNITY_ANDROID
		
		string publicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		GoogleIAB.init( publicKey ); // ANDROID PUBIC KEY
		

		string[] skus = new string[] { 
			"com.cymelix.gss.gempack1", 
			"com.cymelix.gss.gempack2", 
			"com.cymelix.gss.gempack3", 
			"com.cymelix.gss.gempack4",
			"com.cymelix.gss.pk1",
			"com.cymelix.gss.pk2",
			"com.cymelix.gss.pk3",
			"com.cymelix.gss.pk4",
			"com.cymelix.gss.pk5",
			"com.cymelix.gss.pk6"
		};
		
		GoogleIAB.queryInventory( skus );  

#elif UNITY_IOS
	
#endif
		
		Set_Inapp_Btn();
		
		SetUI_Once();
		
		Check_Video_Btn();
	}
	
	void Update()
	{
		Update_Check_Video_Time();
	}
	//-----------------------------------------------------------------
	void Set_Inapp_Btn()
	{
		//INAPP
		for(int i = 4; i < BTN_BUY_INAPP.Length; ++i) {
			if(Singleton<DataManager>.Instance.gameData.INAPP[i] == 0) {
				BTN_BUY_INAPP[i].SetActive(true);
				BTN_BUYED_INAPP[i].SetActive(false);
			}
			else {
				BTN_BUY_INAPP[i].SetActive(false);
				BTN_BUYED_INAPP[i].SetActive(true);
			}
		}
	}
	//----------------------------------------
	void purchase_inapp(int i)
	{
		if(!OfflineMode) {
			switch(i)
			{
			case 0 :
				GoogleIAB.purchaseProduct("com.cymelix.gss.gempack1");
				break;
			case 1 :
				GoogleIAB.purchaseProduct("com.cymelix.gss.gempack2");
				break;
			case 2 :
				GoogleIAB.purchaseProduct("com.cymelix.gss.gempack3");
				break;
			case 3 :
				GoogleIAB.purchaseProduct("com.cymelix.gss.gempack4");
				break;
			case 4 :
				GoogleIAB.purchaseProduct("com.cymelix.gss.pk1");
				break;
			case 5 :
				GoogleIAB.purchaseProduct("com.cymelix.gss.pk2");
				break;
			case 6 :
				GoogleIAB.purchaseProduct("com.cymelix.gss.pk3");
				break;
			case 7 :
				GoogleIAB.purchaseProduct("com.cymelix.gss.pk4");
				break;
			case 8 :
				GoogleIAB.purchaseProduct("com.cymelix.gss.pk5");
				break;
			case 9 :
				GoogleIAB.purchaseProduct("com.cymelix.gss.pk6");
				break;
			}
		}
		else {
			BuySuccess(i);
		}
	}
	
	void FakeInApp()
	{
		EffectManager.instance.SystemMessage("ERROR 707",1);
	}
	//-----------------------------------------------------------------
	public void BuySuccess(int itemnum)
	{
		switch(itemnum)
		{
		case 0 :
			GameScript_Main.instance.get_bluegem(110);
			EffectManager.instance.SystemMessage_Gem_Get(110);
			break;
		case 1 :
			GameScript_Main.instance.get_bluegem(600);
			EffectManager.instance.SystemMessage_Gem_Get(600);
			break;
		case 2 :
			GameScript_Main.instance.get_bluegem(1300);
			EffectManager.instance.SystemMessage_Gem_Get(1300);
			break;
		case 3 :
			GameScript_Main.instance.get_bluegem(7500);
			EffectManager.instance.SystemMessage_Gem_Get(7500);
			break;
		case 4 :
			EffectManager.instance.SystemMessage_Buy_Inapp_Package(4);
			break;
		case 5 :
			GameScript_Main.instance.get_bluegem(100);
			Singleton<DataManager>.Instance.gameData.material_etc[20] += 5;
			EffectManager.instance.SystemMessage_Buy_Inapp_Package(5);
			break;
		case 6 :
			GameScript_Main.instance.get_bluegem(2000);
			EffectManager.instance.SystemMessage_Gem_Get(2000);
			break;
		case 7 :
			GameScript_Main.instance.get_bluegem(20000);
			EffectManager.instance.SystemMessage_Gem_Get(20000);
			break;
		case 8 :
			GameScript_Main.instance.get_bluegem(3000);
			Singleton<DataManager>.Instance.gameData.material_etc[39] += 20;
			EffectManager.instance.SystemMessage_Buy_Inapp_Package(8);
			break;
		case 9 :
			GameScript_Main.instance.get_bluegem(3000);
			GameScript_Main.instance.planet += 500;
			EffectManager.instance.SystemMessage_Buy_Inapp_Package(9);
			break;
		}
		
		Singleton<DataManager>.Instance.gameData.INAPP[itemnum]++;
		GameScript_Main.instance.SaveAllData_InDataManager();

		EffectManager.instance.AudioPlay_Success(0);
		
		if(Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD] > 0) {
			FullAD_Ingame.instance.HideBanner();
			GameScript_UI_Lobby.instance.SetUI_BANNER_TOP();
		}
		
		Set_Inapp_Btn();
		GameScript_Main.instance.CloseUI();
	}
	
	void torestore()
	{
	}
	
	void BUY_Ticket_planetbattle()
	{
		if(Price_Ticket_1 <= GameScript_Main.instance.bluegem) {
			GameScript_Main.instance.bluegem -= Price_Ticket_1;
			GameScript_Main.instance.Ticket_1++;
			
			GameScript_Main.instance.SaveAllData_InDataManager();
			EffectManager.instance.AudioPlay_Success(0);
			LobbyObManager.instance.EF_BUY();
			Check_Ticket_Max_Have();
		}
	}
	void BUY_Ticket_bossraid()
	{
		if(Price_Ticket_2 <= GameScript_Main.instance.bluegem) {
			GameScript_Main.instance.bluegem -= Price_Ticket_2;
			GameScript_Main.instance.Ticket_2++;
			
			GameScript_Main.instance.SaveAllData_InDataManager();
			EffectManager.instance.AudioPlay_Success(0);
			LobbyObManager.instance.EF_BUY();
			Check_Ticket_Max_Have();
		}
	}
	
	void BUY_ship_material()
	{
		if(Singleton<DataManager>.Instance.gameData.material_etc[0] >= 10) {
			Singleton<DataManager>.Instance.gameData.material_etc[0] -= 10;
			
			int[] draw = new int[2];
			
			int drawStar = DataBaseScript.instance.Draw_Ship_Star_By_Material();
			draw[0] = DataBaseScript.instance.Draw_Ship_By_Star(drawStar);
			draw[1] = Random.Range(1,5);
			
			Singleton<DataManager>.Instance.gameData.material_etc[draw[0]] += draw[1];
			
			GameScript_Main.instance.SaveAllData_InDataManager();
			GameScript_Main.instance.CloseUI();
			
			GameObject ef = (GameObject)Instantiate(EffectManager.instance.UIEF_GET_MSHIP_1);
			ef.SendMessage("GetNum_",draw,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void BUY_ship_material_gem(int numb_)
	{
		int pricenumb = 100;
		
		switch(numb_)
		{
		case 1 :
			pricenumb = Price_Mat_1;
			break;
		case 2 :
			pricenumb = Price_Mat_2;
			break;
		case 3 :
			pricenumb = Price_Mat_3;
			break;
		case 4 :
			pricenumb = Price_Mat_4;
			break;
		case 5 :
			pricenumb = Price_Mat_5;
			break;
		}
		
		if(GameScript_Main.instance.Now_Bluegem() >= pricenumb) {
			GameScript_Main.instance.bluegem -= pricenumb;
			
			int[] draw = new int[2];
			
			draw[0] = DataBaseScript.instance.Draw_Ship_By_Star(numb_);
			draw[1] = Random.Range(1,5);
			
			switch(numb_)
			{
			case 1 :
				draw[1] = Random.Range(1,6);
				break;
			case 2 :
				draw[1] = Random.Range(2,11);
				break;
			case 3 :
				draw[1] = Random.Range(3,16);
				break;
			case 4 :
				draw[1] = Random.Range(4,21);
				break;
			case 5 :
				draw[1] = Random.Range(5,26);
				break;
			}
			
			
			Singleton<DataManager>.Instance.gameData.material_etc[draw[0]] += draw[1];
			
			GameScript_Main.instance.SaveAllData_InDataManager();
			GameScript_Main.instance.CloseUI();
			
			GameObject ef = (GameObject)Instantiate(EffectManager.instance.UIEF_GET_MSHIP_1);
			ef.SendMessage("GetNum_",draw,SendMessageOptions.DontRequireReceiver);
		}
	}
	//-----------------------------------------------------------------
	void BUY_ticket_ads()
	{
		if(GameScript_Main.instance.Ticket_1 < DataBaseScript.instance.Max_Ticekt_1()) {
			if(Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD] == 0)
			{
				
	#if UNITY_ANDROID
				UnityAds_GSS.instance.ViewViedeo_ticket();
	#elif UNITY_IOS
				
	#endif
			}
			else {
				BUY_ticket_ads_end();
			}
		}
		else {
			Check_Ticket_Max_Have();
		}
	}
	//--------------------------------
	public void BUY_ticket_ads_end()
	{
		GameScript_Main.instance.Ticket_1++;
		DataStreamManager.instance.TimeBuff[1] = 600;
		DataStreamManager.instance.BuffBool[1] = true;
		GameScript_Main.instance.SaveAllData_InDataManager();
		GameScript_Main.instance.CloseUI();
		Check_Video_Btn();
		Check_Ticket_Max_Have();
		EffectManager.instance.AudioPlay_Success(0);
	}
	//----------------------------------------------------
	void BUY_ticket_ads_2()
	{
		if(GameScript_Main.instance.Ticket_2 < DataBaseScript.instance.Max_Ticekt_2()) {
			if(Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD] == 0)
			{
				
	#if UNITY_ANDROID
				UnityAds_GSS.instance.ViewViedeo_ticket2();
	#elif UNITY_IOS
				
	#endif
			}
			
			else {
				BUY_ticket_ads_end_2();
			}
		}
		else {
			Check_Ticket_Max_Have();
		}
	}
	//----
	public void BUY_ticket_ads_end_2()
	{
		GameScript_Main.instance.Ticket_2++;
		DataStreamManager.instance.TimeBuff[2] = 600;
		DataStreamManager.instance.BuffBool[2] = true;
		GameScript_Main.instance.SaveAllData_InDataManager();
		GameScript_Main.instance.CloseUI();
		Check_Video_Btn();
		Check_Ticket_Max_Have();
		EffectManager.instance.AudioPlay_Success(0);
	}
	//---------------------------------------------------
	void BUY_ship_material_ads()
	{
		if(Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD] == 0)
		{
			
	#if UNITY_ANDROID
			UnityAds_GSS.instance.ViewViedeo_draw_material();
	#elif UNITY_IOS
				
	#endif
		}
		else {
			BUY_ship_material_ads_end();
		}
	}
	//---------------------------------------
	public void BUY_ship_material_ads_end()
	{
		int[] draw = new int[2];
			
		int drawStar = DataBaseScript.instance.Draw_Ship_Star_By_Material();
		draw[0] = DataBaseScript.instance.Draw_Ship_By_Star(drawStar);
		draw[1] = Random.Range(1,5);
			
		Singleton<DataManager>.Instance.gameData.material_etc[draw[0]] += draw[1];
		
		DataStreamManager.instance.TimeBuff[0] = 600;
		DataStreamManager.instance.BuffBool[0] = true;
		GameScript_Main.instance.SaveAllData_InDataManager();
		GameScript_Main.instance.CloseUI();
		Check_Video_Btn();
			
		GameObject ef = (GameObject)Instantiate(EffectManager.instance.UIEF_GET_MSHIP_1);
		ef.SendMessage("GetNum_",draw,SendMessageOptions.DontRequireReceiver);
	}
	//--------------------------------------------------
	public void Check_Video_Btn()
	{
		if(DataStreamManager.instance.BuffBool[0] == true) {
			BTN_BUY_MATERIAL_ADS.SetActive(false);
			BTN_TIME_MATERIAL_ADS.SetActive(true);
		}
		else {
			BTN_BUY_MATERIAL_ADS.SetActive(true);
			BTN_TIME_MATERIAL_ADS.SetActive(false);
		}
		
		if(DataStreamManager.instance.BuffBool[1] == true) {
			BTN_BUY_Ticket_ADS.SetActive(false);
			BTN_TIME_Ticket_ADS.SetActive(true);
		}
		else {
			BTN_BUY_Ticket_ADS.SetActive(true);
			BTN_TIME_Ticket_ADS.SetActive(false);
		}
		
		if(DataStreamManager.instance.BuffBool[2] == true) {
			BTN_BUY_Ticket_ADS2.SetActive(false);
			BTN_TIME_Ticket_ADS2.SetActive(true);
		}
		else {
			BTN_BUY_Ticket_ADS2.SetActive(true);
			BTN_TIME_Ticket_ADS2.SetActive(false);
		}
	}
	//----------------------------------------------------------
	public void Update_Check_Video_Time()
	{
		if(DataStreamManager.instance.BuffBool[0] == true) {
			Label_Time_Material_Ads.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[0]);
		}
		
		if(DataStreamManager.instance.BuffBool[1] == true) {
			Label_Time_Ticket_Ads.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[1]);
		}
		
		if(DataStreamManager.instance.BuffBool[2] == true) {
			Label_Time_Ticket_Ads2.text = "" + DataBaseScript.instance.SecondToTime((int)DataStreamManager.instance.TimeBuff[2]);
		}
	}
	//----------------------
	public void Check_Ticket_Max_Have()
	{
		if(GameScript_Main.instance.Ticket_1 < DataBaseScript.instance.Max_Ticekt_1()) {
			Sprite_Btn_Buy_Ticket_Ads.alpha = 1;
		}
		else {
			Sprite_Btn_Buy_Ticket_Ads.alpha = 0.3f;
		}
		
		if(GameScript_Main.instance.Ticket_2 < DataBaseScript.instance.Max_Ticekt_2()) {
			Sprite_Btn_Buy_Ticket_Ads2.alpha = 1;
		}
		else {
			Sprite_Btn_Buy_Ticket_Ads2.alpha = 0.3f;
		}
	}
}
