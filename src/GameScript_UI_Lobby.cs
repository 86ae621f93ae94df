/*
 * Drives the lobby's red notification badges, the top banner offset and the level and experience
 * display. Check_Red_Icon rebuilds every badge from scratch on each call. For each tab it clears
 * that tab's flags, compares owned state and prices from DataManager, DataBaseScript and
 * DataTableManager against the player's currencies and unlock levels, then switches each badge
 * GameObject to match. SetUI_BANNER_TOP runs once from Start, and SetUI_Lv copies level and
 * experience from GameScript_Main into the label and slider; other scripts reach all three through
 * the static instance.
 */
using UnityEngine;

public class GameScript_UI_Lobby : MonoBehaviour {

	public static GameScript_UI_Lobby instance;

	//변수가 수없이 많음.
	// 각각 갯수만큼 라벨과 id 를 지정해서 넣어줘야함. 자동으로 하진 않음
	float 		Float_Exp;
	/// <summary>
	/// Need_Exp, Now_Exp and Now_Lv, with Float_Exp above, only hold SetUI_Lv's last inputs; no
	/// other method of this class reads them.
	/// </summary>
	int 		Need_Exp;
	int 		Now_Exp;
	int 		Now_Lv;

	public UILabel Label_LV;
	public UILabel Label_Exp;
	
	public UISlider Bar_Exp;


	/// <summary>
	/// The _BOT object marks the turret tab itself, _1 to _4 its sub-tabs, each driven by the
	/// redon_ flag with the same suffix below.
	/// </summary>
	public GameObject UI_RED_TURRET_BOT;
	public GameObject UI_RED_TURRET_1;
	public GameObject UI_RED_TURRET_2;
	public GameObject UI_RED_TURRET_3;
	public GameObject UI_RED_TURRET_4;

	bool redon_turret_bot = false;
	bool redon_turret_1 = false;
	bool redon_turret_2 = false;
	bool redon_turret_3 = false;
	bool redon_turret_4 = false;



	/// <summary>
	/// Elements 0 and 1 are always switched together, here and in the MSHIP and SKILL _BOT arrays,
	/// so each needs at least two entries.
	/// </summary>
	public GameObject[] UI_RED_FSHIP_BOT;

	bool redon_fship_bot = false;




	public GameObject[] UI_RED_MSHIP_MSHIP_BOT;
	/// <summary>
	/// Entry k follows redon_mship_star[k], and the loop runs over this array's length, so it may
	/// hold at most five entries.
	/// </summary>
	public GameObject[] UI_RED_MSHIP_STAR;
	public GameObject[] UI_RED_MSHIP_SKILL_BOT;
	public GameObject 	UI_RED_MSHIP_SKILL_1;
	public GameObject 	UI_RED_MSHIP_SKILL_2;
	public GameObject 	UI_RED_MSHIP_SKILL_3;
	

	bool redon_mship_mship_bot = false;
	/// <summary>
	/// Indexed by a ship's ITEM_STAR minus one, so star grades must be 1 to 5; ITEM_STAR 3 sets
	/// element 2.
	/// </summary>
	bool[] redon_mship_star = new bool[5];
	bool redon_mship_skill_bot = false;
	bool redon_mship_skill_1 = false;
	bool redon_mship_skill_2 = false;
	bool redon_mship_skill_3 = false;




	public GameObject 	UI_RED_PLANET_BOT;
	public GameObject 	UI_RED_PLANET_PLANET_BATTLE;
	public GameObject 	UI_RED_PLANET_BOSSRAID;

	bool redon_planet_bot = false;
	bool redon_planet_1 = false;
	bool redon_planet_2 = false;




	public GameObject 	UI_RED_SHOP_BOT;
	public GameObject 	UI_RED_SHOP_ITEM_MSHIP;

	bool redon_shop_bot = false;
	bool redon_shop_item_mship = false;




	public 		GameObject 	UI_TOP_1;
	public 		GameObject 	UI_TOP_2;
	public 		GameObject 	UI_TOP_BANNER;



	/// <summary>
	/// While the REMOVE_AD purchase flag is 0, both top groups move 100 units down and the banner
	/// shows; any other value restores the origin and hides it. Both branches write absolute
	/// positions, so repeating the call gives the same layout.
	/// </summary>
	public void SetUI_BANNER_TOP()
		{
		if(Singleton<DataManager>.Instance.gameData.INAPP[(int)INAPP.REMOVE_AD]==0)
			{
			UI_TOP_1.transform.localPosition = new Vector3(0,-100,0);
			UI_TOP_2.transform.localPosition = new Vector3(0,-100,0);

			UI_TOP_BANNER.SetActive(true);

			}
		else
			{
			UI_TOP_1.transform.localPosition = new Vector3(0,0,0);
			UI_TOP_2.transform.localPosition = new Vector3(0,0,0);

			UI_TOP_BANNER.SetActive(false);
			}

		}

	void Awake () 
		{
		instance = this;
		}

	void Start () 
		{
		SetUI_BANNER_TOP();
		}
	
	/// <summary>
	/// Each section applies its flags to the badges before the next section starts, so a badge
	/// stays lit only if something still qualifies in this call.
	/// </summary>
	public void Check_Red_Icon()
		{
		redon_turret_bot = false;
		redon_turret_1 = false;
		redon_turret_2 = false;
		redon_turret_3 = false;
		redon_turret_4 = false;



		// The whole turret section is gated on the saved playerLevel, while the side and sub tab
		// checks below use GameScript_Main.instance.LV.
		if(Singleton<DataManager>.Instance.gameData.playerLevel >= Unlock_Lv_Manager.instance.LV_TURRET_BTN)
			{
			for(int i = 1;i<DataBaseScript.instance.TURRET_MAX_NUM+1;i++)
				{
				if(Singleton<DataManager>.Instance.gameData.turrethave[i])
					{
					// Owned turret: it qualifies when enabled in turret_onoff and element 1 of its
					// price is within silver. The tab badge lights for any such turret, even if
					// its sub-tab is still locked.
					if(DataBaseScript.instance.GetTurretPrice(i)[1]<=GameScript_Main.instance.sliver && Singleton<DataManager>.Instance.gameData.turret_onoff[i])
						{
						redon_turret_bot = true;

						// Ids 1 to 5 go to sub-tab 1, the side list to sub-tab 2 and the sub list
						// to sub-tab 3; an id in none of these lists lights only the tab badge.
						if(i == 1 || i ==2 || i ==3 || i ==4 || i ==5)
							redon_turret_1 = true;
						else if(i ==8 || i ==9 || i ==10 || i ==11||i ==14 || i ==15 || i ==21 || i ==22)
							{
							if(GameScript_Main.instance.LV >= Unlock_Lv_Manager.instance.LV_TURRET_TAP_SIDE)
								redon_turret_2 = true;
							}
						else if(i ==6 || i ==7 || i ==12 || i ==13|| i ==16 || i ==17 || i == 18 || i ==19 ||i ==20 || i ==23 || i ==24)
							{
							if(GameScript_Main.instance.LV >= Unlock_Lv_Manager.instance.LV_TURRET_TAP_SUB)
								redon_turret_3 = true;
							}
						}
					}
				else
					{
					// Unowned turret: element 0 of its price is compared with red gems, and here
					// the tab badge lights only together with an unlocked sub-tab. For example, an
					// affordable turret 9 below LV_TURRET_TAP_SIDE lights nothing.
					if(DataBaseScript.instance.GetTurretPrice(i)[0]<=GameScript_Main.instance.redgem)
						{
						if(i == 1 || i ==2 || i ==3 || i ==4 || i ==5)
							{
							redon_turret_bot = true;
							redon_turret_1 = true;
							}
						else if(i ==8 || i ==9 || i ==10 || i ==11||i ==14 || i ==15 || i ==21 || i ==22)
							{
							if(GameScript_Main.instance.LV >= Unlock_Lv_Manager.instance.LV_TURRET_TAP_SIDE)
								{
								redon_turret_bot = true;
								redon_turret_2 = true;
								}
							}
						else if(i ==6 || i ==7 || i ==12 || i ==13|| i ==16 || i ==17 || i == 18 || i ==19 ||i ==20 || i ==23 || i ==24)
							{
							if(GameScript_Main.instance.LV >= Unlock_Lv_Manager.instance.LV_TURRET_TAP_SUB)
								{
								redon_turret_bot = true;
								redon_turret_3 = true;
								}
							}
						}

					}
					

				}
			}




		if(Singleton<DataManager>.Instance.gameData.playerLevel >= Unlock_Lv_Manager.instance.LV_TURRET_TAP_SP)
			{
			// Owned special items are checked against silver and Item_onoff, unowned ones against
			// the planet currency; every hit lights sub-tab 4 and the tab badge.
			for(int i = 1;i<DataBaseScript.instance.TURRET_SP_MAX_NUM+1;i++) // 부스터는 예외
				{
				if(Singleton<DataManager>.Instance.gameData.Item_Have[i])
					{
					if(DataBaseScript.instance.GetItemPrice(i)[1]<=GameScript_Main.instance.sliver && Singleton<DataManager>.Instance.gameData.Item_onoff[i])
						{
						redon_turret_bot = true;

						redon_turret_4 = true;
						}
					}
				else
					{
					if(DataBaseScript.instance.GetItemPrice(i)[0]<=GameScript_Main.instance.planet)
						{
						redon_turret_bot = true;

						redon_turret_4 = true;
						}
						
					}
				}
			}

		if(redon_turret_bot)
			UI_RED_TURRET_BOT.SetActive(true);
		else
			UI_RED_TURRET_BOT.SetActive(false);

		if(redon_turret_1)
			UI_RED_TURRET_1.SetActive(true);
		else
			UI_RED_TURRET_1.SetActive(false);

		if(redon_turret_2)
			UI_RED_TURRET_2.SetActive(true);
		else
			UI_RED_TURRET_2.SetActive(false);

		if(redon_turret_3)
			UI_RED_TURRET_3.SetActive(true);
		else
			UI_RED_TURRET_3.SetActive(false);

		if(redon_turret_4)
			UI_RED_TURRET_4.SetActive(true);
		else
			UI_RED_TURRET_4.SetActive(false);
		





		redon_fship_bot = false;
		
		// An unowned ship needs CheckFshipActive, red gems covering its table buy price and the
		// ISHIP unlock level. An owned, enabled ship only needs Now_Silver to cover price element
		// 1, with no level check.
		for(int i = 1;i<DataBaseScript.instance.FSHIP_MAX_NUM+1;i++)
			{
			if(!Singleton<DataManager>.Instance.gameData.fshiphave[i]) 
				{
				if(DataBaseScript.instance.CheckFshipActive(i)) 
						{
						
						int needgem_ = DataTableManager.Instance.refFship[i].ITEM_BUYPRICE;
				        
						if(needgem_<=Singleton<DataManager>.Instance.gameData.gem_red && Singleton<DataManager>.Instance.gameData.playerLevel >= Unlock_Lv_Manager.instance.LV_ISHIP_BTN)
							{
							redon_fship_bot = true;
							}
						}
						
				}
			else if(Singleton<DataManager>.Instance.gameData.fship_onoff[i])
							{
							int needsilver_ = DataBaseScript.instance.GetFshipPrice(i)[1];
							
							if(GameScript_Main.instance.Now_Silver()>=needsilver_)
								{
								redon_fship_bot = true;
								}
								
						}
			}


		if(redon_fship_bot)
			{
			UI_RED_FSHIP_BOT[0].SetActive(true);
			UI_RED_FSHIP_BOT[1].SetActive(true);
			}
		else
			{
			UI_RED_FSHIP_BOT[0].SetActive(false);
			UI_RED_FSHIP_BOT[1].SetActive(false);
			}


		


		redon_mship_mship_bot = false;
		redon_mship_star[0] = false;
		redon_mship_star[1] = false;
		redon_mship_star[2] = false;
		redon_mship_star[3] = false;
		redon_mship_star[4] = false;
		


		redon_mship_skill_bot = false;
		redon_mship_skill_1 = false;
		redon_mship_skill_2 = false;
		redon_mship_skill_3 = false;



		
		// An unowned ship whose own material count material_etc[i] covers its buy price lights the
		// ship badge and the badge for its star grade.
		for(int i = 1;i<DataBaseScript.instance.MSHIP_MAX_NUM+1;i++)
			{
			
			if(!Singleton<DataManager>.Instance.gameData.shiphave[i]) 
				{
				int needmaterial_ = DataTableManager.Instance.refMship[i].ITEM_BUYPRICE;

				if(needmaterial_ <= Singleton<DataManager>.Instance.gameData.material_etc[i])
					{
					redon_mship_mship_bot = true;

					int star_ = DataTableManager.Instance.refMship[i].ITEM_STAR;

					redon_mship_star[star_-1] = true;
					}
				}
			
			}

		// For skills 1 to 3, the MSHIP unlock level is checked on each pass. An unlearned skill
		// then needs its learn price in gold and its own in-tab unlock level.
		for(int i = 1; i<4 ; i++ )
			{
				if(Singleton<DataManager>.Instance.gameData.playerLevel >= Unlock_Lv_Manager.instance.LV_MSHIP_BTN)
				{
				if(!Singleton<DataManager>.Instance.gameData.Skill_Bool[i])
					{
					int needgold_ = DataBaseScript.instance.Get_Price_Skill_Learn(i);

					if(GameScript_Main.instance.gold >=needgold_)
						{
						
						switch(i)
							{
							case 1 :
									if(GameScript_Main.instance.LV >= Unlock_Lv_Manager.instance.LV_SKILL_1_INTAP)
										{
										redon_mship_skill_1 = true;
										redon_mship_skill_bot = true;
										}
								
								break;
							case 2 :
									if(GameScript_Main.instance.LV >= Unlock_Lv_Manager.instance.LV_SKILL_2_INTAP)
										{
										redon_mship_skill_2 = true;
										redon_mship_skill_bot = true;
										}
								break;
							case 3 :
									if(GameScript_Main.instance.LV >= Unlock_Lv_Manager.instance.LV_SKILL_3_INTAP)
										{
										redon_mship_skill_3 = true;
										redon_mship_skill_bot = true;
										}
								break;
							}


						}

					}
				}

			}


		if(redon_mship_mship_bot)
			{
			UI_RED_MSHIP_MSHIP_BOT[0].SetActive(true);
			UI_RED_MSHIP_MSHIP_BOT[1].SetActive(true);
			}
		else
			{
			UI_RED_MSHIP_MSHIP_BOT[0].SetActive(false);
			UI_RED_MSHIP_MSHIP_BOT[1].SetActive(false);
			}


		for(int i = 0 ; i < UI_RED_MSHIP_STAR.Length;i++)
				{
					if(redon_mship_star[i])
					{
						UI_RED_MSHIP_STAR[i].SetActive(true);
					}
					else
					{
						UI_RED_MSHIP_STAR[i].SetActive(false);
					}
				}



		if(redon_mship_skill_bot)
			{
			UI_RED_MSHIP_SKILL_BOT[0].SetActive(true);
			UI_RED_MSHIP_SKILL_BOT[1].SetActive(true);
			}
		else
			{
			UI_RED_MSHIP_SKILL_BOT[0].SetActive(false);
			UI_RED_MSHIP_SKILL_BOT[1].SetActive(false);
			}



		if(redon_mship_skill_1)
			{
			UI_RED_MSHIP_SKILL_1.SetActive(true);
			}
		else
			{
			UI_RED_MSHIP_SKILL_1.SetActive(false);
			}


		if(redon_mship_skill_2)
			{
			UI_RED_MSHIP_SKILL_2.SetActive(true);
			}
		else
			{
			UI_RED_MSHIP_SKILL_2.SetActive(false);
			}


		if(redon_mship_skill_3)
			{
			UI_RED_MSHIP_SKILL_3.SetActive(true);
			}
		else
			{
			UI_RED_MSHIP_SKILL_3.SetActive(false);
			}






		redon_planet_bot = false;
		redon_planet_1 = false;
		redon_planet_2 = false;

		// Each mode lights its badge when at least one of its tickets is left and the saved
		// playerLevel reaches that tab's unlock.
		if(GameScript_Main.instance.Ticket_1 > 0 && Singleton<DataManager>.Instance.gameData.playerLevel >= Unlock_Lv_Manager.instance.LV_PLANET_BATTLE_TAP)
			{
			redon_planet_bot = true;
			redon_planet_1 = true;
			}
		if(GameScript_Main.instance.Ticket_2 > 0 &&Singleton<DataManager>.Instance.gameData.playerLevel >=Unlock_Lv_Manager.instance.LV_BOSS_RAID_TAP )
			{
			redon_planet_bot = true;
			redon_planet_2 = true;
			}



		if(redon_planet_bot)
			UI_RED_PLANET_BOT.SetActive(true);
		else
			UI_RED_PLANET_BOT.SetActive(false);

		if(redon_planet_1)
			UI_RED_PLANET_PLANET_BATTLE.SetActive(true);
		else
			UI_RED_PLANET_PLANET_BATTLE.SetActive(false);

		if(redon_planet_2)
			UI_RED_PLANET_BOSSRAID.SetActive(true);
		else
			UI_RED_PLANET_BOSSRAID.SetActive(false);
		





		redon_shop_bot = false;
		redon_shop_item_mship = false;

		// Material slot 0 is never read by the ship loop above, which starts at 1; a count of 10
		// or more lights the shop badges.
		if(Singleton<DataManager>.Instance.gameData.material_etc[0] >= 10)
			{
			redon_shop_bot = true;
			redon_shop_item_mship = true;
			}

		if(redon_shop_bot)
			UI_RED_SHOP_BOT.SetActive(true);
		else
			UI_RED_SHOP_BOT.SetActive(false);

		if(redon_shop_item_mship)
			UI_RED_SHOP_ITEM_MSHIP.SetActive(true);
		else
			UI_RED_SHOP_ITEM_MSHIP.SetActive(false);

		}




	/// <summary>
	/// The fraction is EXP truncated to int over Need_Exp for the current level. For example, EXP
	/// 30.7 and Need_Exp 120 give 30/120 = 0.25, a quarter-full bar. A Need_Exp of 0 makes a float
	/// division by zero, which yields infinity or NaN instead of throwing.
	/// </summary>
	public void SetUI_Lv()
		{
		Now_Lv = GameScript_Main.instance.LV;

		Now_Exp = (int)GameScript_Main.instance.EXP;

		Need_Exp = LV_Manager.instance.Need_Exp(Now_Lv);

		Float_Exp = (float)Now_Exp/(float)Need_Exp;


		Label_LV.text = "LV."+Now_Lv;
		Label_Exp.text = DataBaseScript.instance.View_Persent_Exp_String(Float_Exp)+"%";
		Bar_Exp.value = Float_Exp;


		}
}
