/*
 * Turns the loaded data tables and the saved levels in gameData into the game's balance numbers:
 * unit damage and prices, point budgets, DPS, enemy HP and rewards, skill timings, research
 * values, mothership draws and display strings. Each getter reads gameData through gd and the
 * tables through dt when it is called, so nothing is cached and results change as soon as a level
 * changes. Values build on one another: research values from GetPlanetData raise the point maxima
 * and the damage, speed and crit percentages, those feed Get_Data_Dps_All_Added, and that total in
 * turn scales skill damage, the passive skill and the ad and gem rewards.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using ItemData = DataTableManager.ItemData;

// Game rules: every balance number, from the data tables and the levels in DataManager.gameData.
public class DataBaseScript : MonoBehaviour
{
	/// <summary>
	/// Awake overwrites this without checking for an earlier copy, so the object that woke last is
	/// the one every caller reaches.
	/// </summary>
	public static DataBaseScript instance;

	public int STATE_GAME;  // 1 lobby, 2 battle

	/// <summary>
	/// Counts used as inclusive loop bounds starting at 1, so the tables and the save arrays need
	/// entries at indexes 1 through each count; index 0 is never visited by these loops.
	/// </summary>
	public int TURRET_MAX_NUM = 24;
	public int TURRET_SP_MAX_NUM = 6;
	public int FSHIP_MAX_NUM = 10;
	public int MSHIP_MAX_NUM = 41;
	public int SKILL_UPGRADE_MAX_LV = 20;
	public int TURRET_MAX_LV = 50;
	public int TURRET_SP_MAX_LV = 50;
	public int MSHIP_MAX_LV = 20;

	/// <summary>
	/// A property rather than a field, so every call sees the current gameData object even if
	/// DataManager replaces it.
	/// </summary>
	DataManager.GameData gd { get { return Singleton<DataManager>.Instance.gameData; } }
	DataTableManager dt { get { return DataTableManager.Instance; } }

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(this);
	}

	string Lang(int index)
	{
		return DataTableManager.Instance.GetLanguageData(index);
	}

	/// <summary>
	/// base times rate to the power of the level, rounded and capped before the cast so a large
	/// level cannot wrap negative; for example base 100, rate 1.15, level 2 gives 100 × 1.3225 =
	/// 132.25, which becomes 132. Math.Round defaults to rounding halves to the even neighbour.
	/// </summary>
	static int Price(int base_, float rate_, int lv_)
	{
		return (int)System.Math.Min(int.MaxValue, System.Math.Round(base_ * System.Math.Pow(rate_, lv_)));
	}

	//UNITS : {damage, seconds between shots}, {buy price, upgrade price}//
	static float[] UnitData(ItemData d, int lv_)
	{
		// Damage rises by a quarter of the base per level and is rounded; base 10 at level 3 gives
		// 10 × 1.75 = 17.5, which rounds to 18. The second value, seconds between shots, does not
		// change with level.
		return new float[] { (float)System.Math.Round(d.ITEM_DAMAGE * (1f + 0.25f * lv_)), d.ITEM_SPEED };
	}

	static int[] UnitPrice(ItemData d, int lv_)
	{
		// The buy price is fixed per unit; only the upgrade price grows, by 15% per level already
		// bought.
		return new int[] { d.ITEM_BUYPRICE, Price(d.ITEM_UPPRICE, 1.15f, lv_) };
	}

	string[] UnitString(int name_, ItemData d)
	{
		// Second line is text 280 followed directly by the unit's unlock level.
		return new string[] { Lang(name_), Lang(280) + d.ITEM_UNLOCK_LV };
	}

	public float[] GetTurretData(int i) { return UnitData(dt.refTurret[i], gd.turretlv[i]); }
	/// <summary>
	/// The _With_Lv variants take any level, so a caller can show a level other than the saved one.
	/// </summary>
	public float[] GetTurretData_With_Lv(int i, int lv_) { return UnitData(dt.refTurret[i], lv_); }
	public int[] GetTurretPrice(int i) { return UnitPrice(dt.refTurret[i], gd.turretlv[i]); }
	public string[] GetTurretStringData(int i) { return UnitString(300 + i, dt.refTurret[i]); }
	/// <summary>
	/// Unlocking depends only on the player level reaching the row's ITEM_UNLOCK_LV, not on
	/// ownership.
	/// </summary>
	public bool CheckTurretActive(int i) { return gd.playerLevel >= dt.refTurret[i].ITEM_UNLOCK_LV; }
	public int Get_Turret_MaxLv() { return TURRET_MAX_LV; }

	public float[] GetFshipData(int i) { return UnitData(dt.refFship[i], gd.fshiplv[i]); }
	public int[] GetFshipPrice(int i) { return UnitPrice(dt.refFship[i], gd.fshiplv[i]); }
	public string[] GetFshipStringData(int i) { return UnitString(400 + i, dt.refFship[i]); }
	public bool CheckFshipActive(int i) { return gd.playerLevel >= dt.refFship[i].ITEM_UNLOCK_LV; }

	public float[] GetItemData(int i) { return UnitData(dt.refItem[i], gd.Item_Lv[i]); }
	public float[] GetItemData_With_Lv(int i, int lv_) { return UnitData(dt.refItem[i], lv_); }
	public int[] GetItemPrice(int i) { return UnitPrice(dt.refItem[i], gd.Item_Lv[i]); }
	public string[] GetItemStringData(int i) { return UnitString(500 + i, dt.refItem[i]); }
	public bool CheckItemActive(int i) { return gd.playerLevel >= dt.refItem[i].ITEM_UNLOCK_LV; }
	public int Get_Turret_Sp_MaxLv() { return TURRET_SP_MAX_LV; }

	//MSHIP : {damage %, attack speed %}, paid with its own material_etc slot//
	public float[] GetMshipData_With_Lv(int i, int lv_)
	{
		ItemData d = dt.refMship[i];
		// Linear, not compounding: a 3-star ship at level 4 gets base damage plus 24 percent
		// points and base speed plus 6.
		return new float[] { d.ITEM_DAMAGE + 2 * d.ITEM_STAR * lv_, d.ITEM_SPEED + 1.5f * lv_ };
	}
	public int[] GetMshipPrice(int i)
	{
		ItemData d = dt.refMship[i];
		// The upgrade cost grows linearly with star × saved level, so higher-star ships cost more
		// per level.
		return new int[] { d.ITEM_BUYPRICE, d.ITEM_UPPRICE + d.ITEM_STAR * gd.shiplv[i] };
	}
	/// <summary>
	/// The name comes from the ship's star (text 600 + star), so ships of the same star share a
	/// name.
	/// </summary>
	public string[] GetMshipStringData(int i) { return new string[] { Lang(600 + dt.refMship[i].ITEM_STAR), Lang(281) }; }
	/// <summary>
	/// A ship counts as active if owned or if at least one of its material_etc items is held.
	/// </summary>
	public bool CheckMshipActive(int i) { return gd.shiphave[i] || gd.material_etc[i] > 0; }
	public int Get_Mship_MaxLv() { return MSHIP_MAX_LV; }

	//POINTS : turrets and items spend TP, fighter ships LP; the mothership and research give the maximum//
	public int Get_Turret_Point_Now()
	{
		// Turrets and special items draw on the same TP budget; a unit counts only if it is both
		// owned and switched on.
		int p = 0;
		for (int i = 1; i <= TURRET_MAX_NUM; i++)
			if (gd.turrethave[i] && gd.turret_onoff[i]) p += dt.refTurret[i].ITEM_TP;
		for (int i = 1; i <= TURRET_SP_MAX_NUM; i++)
			if (gd.Item_Have[i] && gd.Item_onoff[i]) p += dt.refItem[i].ITEM_TP;
		return p;
	}
	public int Get_Leader_Point_Now()
	{
		// Sums the ITEM_TP column of each owned and switched-on fighter ship; this is compared
		// against the LP maximum below.
		int p = 0;
		for (int i = 1; i <= FSHIP_MAX_NUM; i++)
			if (gd.fshiphave[i] && gd.fship_onoff[i]) p += dt.refFship[i].ITEM_TP;
		return p;
	}
	/// <summary>
	/// The maximum is the current mothership's ITEM_TP plus research row 4, truncated to int.
	/// </summary>
	public int Get_Turret_Point_Max_Now() { return dt.refMship[gd.NowMShip].ITEM_TP + (int)GetPlanetData(4); }
	/// <summary>
	/// Same pattern with the mothership's ITEM_LP and research row 5.
	/// </summary>
	public int Get_Leader_Point_Max_Now() { return dt.refMship[gd.NowMShip].ITEM_LP + (int)GetPlanetData(5); }

	//DPS//
	static float Dps(Dictionary<int, ItemData> table_, int max_, bool[] have_, bool[] on_, int[] lv_)
	{
		// Adds damage divided by seconds between shots for each owned and switched-on unit at its
		// saved level; damage 20 every 0.5 s adds 40.
		float dps = 0;
		for (int i = 1; i <= max_; i++)
		{
			if (have_[i] && on_[i])
			{
				float[] d = UnitData(table_[i], lv_[i]);
				dps += d[0] / d[1];
			}
		}
		return dps;
	}
	public int Get_Dps_Turret()
	{
		// The two sums are added as floats and truncated once, so fractions are not lost per
		// group.
		return (int)(Dps(dt.refTurret, TURRET_MAX_NUM, gd.turrethave, gd.turret_onoff, gd.turretlv)
			+ Dps(dt.refItem, TURRET_SP_MAX_NUM, gd.Item_Have, gd.Item_onoff, gd.Item_Lv));
	}
	public int Get_Dps_Fship() { return (int)Dps(dt.refFship, FSHIP_MAX_NUM, gd.fshiphave, gd.fship_onoff, gd.fshiplv); }
	public int GetDataAllDps() { return Get_Dps_Turret() + Get_Dps_Fship(); }
	// With damage, attack speed and the average crit added.
	public int Get_Data_Dps_All_Added()
	{
		// Multiplies the base DPS by the damage and attack-speed percentages and by the average
		// crit gain, chance% × crit-damage%; 1000 DPS with 50% damage, 20% speed and a 10% chance
		// of 200% crit gives 1000 × 1.5 × 1.2 × 1.2 = 2160.
		double d = GetDataAllDps() * (1 + Get_Dam_Persent_All() * 0.01) * (1 + Get_Attack_Speed_Persent_All() * 0.01)
			* (1 + Get_Cri_Persent_All() * 0.01 * Get_Cri_Damage_All() * 0.01);
		// Computed in double and capped before the cast so the result never exceeds int.MaxValue.
		return (int)System.Math.Min(d, int.MaxValue);
	}

	/// <summary>
	/// The equipped mothership (NowMShip) at its own saved level.
	/// </summary>
	float[] NowMshipData() { return GetMshipData_With_Lv(gd.NowMShip, gd.shiplv[gd.NowMShip]); }
	public int Get_Dam_Persent_All() { return (int)(GetPlanetData(0) + NowMshipData()[0]); }
	public float Get_Attack_Speed_Persent_All() { return GetPlanetData(3) + NowMshipData()[1]; }
	public float Get_Cri_Persent_All() { return GetPlanetData(1); }
	public int Get_Cri_Damage_All() { return (int)GetPlanetData(2); }
	/// <summary>
	/// The long product keeps damage × percent from overflowing before the division; 200 damage at
	/// 50% gives 300.
	/// </summary>
	public int Get_Dam_Plus_Persent(int damage_) { return (int)(damage_ + (long)damage_ * Get_Dam_Persent_All() / 100); }

	//ENEMY : hp grows with (1 + lv/10)^2, rewards follow hp//
	public int Get_Enemy_Hp_by_Lv(int hp_, int lv_)
	{
		// The multiplier is squared; at level 10 m is 2, so the HP is four times the base.
		double m = 1 + 0.1 * lv_;
		return (int)System.Math.Min(hp_ * m * m, int.MaxValue);
	}
	/// <summary>
	/// Integer division with a floor of 1, so every enemy pays something: HP 15 gives 7 silver and
	/// 1 gold (15 / 20 is 0, raised to 1).
	/// </summary>
	public int Get_Silver_by_Hp(int hp_) { return System.Math.Max(1, hp_ / 2); }
	public int Get_Gold_by_Hp(int hp_) { return System.Math.Max(1, hp_ / 20); }
	public int Get_Redgem_by_Hp(int hp_) { return System.Math.Max(1, hp_ / 100); }
	public int Get_Exp(int hp_) { return System.Math.Max(1, hp_ / 10); }
	/// <summary>
	/// Research row 9 raises the 10% base proportionally; a value of 50 gives 10 + 5 = 15.
	/// </summary>
	public int Get_Drop_Persent_Redgem_by_enemy() { return 10 + (int)(10 * GetPlanetData(9) * 0.01f); }
	public int Get_Drop_Persent_planet_by_enemy() { return 3 + (int)(3 * GetPlanetData(9) * 0.01f); }

	//SKILL : upgrade rows 0-8 {gold price, effect %}; skills 1-3 charge by hits, the passive (4) by seconds//
	public int[] GetSkillPrice_By_Lv(int n, int lv_)
	{
		DataTableManager.SkillData s = dt.refSkill[n];
		// The gold price compounds by 20% per level; the effect percent grows by SK_STEP per
		// level.
		return new int[] { Price(s.SK_PRICE, 1.2f, lv_), s.SK_BASE + s.SK_STEP * lv_ };
	}
	public int[] GetSkillPrice(int n) { return GetSkillPrice_By_Lv(n, gd.SkillLv[n]); }
	public string[] GetSkillStringData(int n) { return new string[] { Lang(700 + n), Lang(720 + n) }; }
	public string Get_Skill_Name(int i) { return Lang(740 + i); }
	public int Get_Price_Skill_Learn(int i) { return dt.refSkillBase[i].SB_PRICE; }

	public int Get_Data_Skill_Coldtime_Now(int i)
	{
		DataTableManager.SkillBaseData b = dt.refSkillBase[i];
		// SB_CT_ROW names the upgrade row whose effect percent shortens the cooldown; with integer
		// math, 60 at 25% gives 60 × 75 / 100 = 45.
		return b.SB_COLDTIME * (100 - GetSkillPrice(b.SB_CT_ROW)[1]) / 100;
	}
	// Seconds for skills 1 and 2; damage for skill 3.
	public int Get_Data_Skill_Duration_Now(int i)
	{
		DataTableManager.SkillBaseData b = dt.refSkillBase[i];
		// SB_DR_ROW's effect percent lengthens the base value; skill 3 also adds three times the
		// full DPS, which makes it a damage figure.
		int v = b.SB_DURATION * (100 + GetSkillPrice(b.SB_DR_ROW)[1]) / 100;
		if (i == 3)
			v += Get_Data_Dps_All_Added() * 3;
		return v;
	}
	/// <summary>
	/// Skill 1's base attack speed plus the effect percent of upgrade row 2.
	/// </summary>
	public int Get_Data_Skill_AttackSpeed_Now() { return dt.refSkillBase[1].SB_ATSPEED + GetSkillPrice(2)[1]; }
	/// <summary>
	/// Divides by 100f so a fractional cooldown survives, unlike the integer skill cooldowns.
	/// </summary>
	public float Get_Skill_Passive_Coldtime() { return dt.refSkillBase[4].SB_COLDTIME * (100 - GetSkillPrice(7)[1]) / 100f; }
	public int Get_Skill_Passive_Damage_Now()
	{
		// The passive hits for upgrade row 8's percent of the full DPS, never less than row 4's
		// SB_DURATION, which serves as its minimum damage.
		return System.Math.Max(dt.refSkillBase[4].SB_DURATION, (int)((long)Get_Data_Dps_All_Added() * GetSkillPrice(8)[1] / 100));
	}
	/// <summary>
	/// Size grows by 5% per saved level of upgrade row 8.
	/// </summary>
	public float Get_Skill_Passive_Size() { return 1f + 0.05f * gd.SkillLv[8]; }

	//RESEARCH : value = base + step * lv//
	public float GetPlanetData_By_Level(int n, int lv_)
	{
		DataTableManager.ResearchData r = dt.refResearch[n];
		// Linear in the level: value = base + step × level.
		return r.RS_BASE + r.RS_STEP * lv_;
	}
	public float GetPlanetData(int n) { return GetPlanetData_By_Level(n, gd.UpgradeLv[n]); }
	public int GetPlanetPrice(int n)
	{
		DataTableManager.ResearchData r = dt.refResearch[n];
		// The price compounds with the row's own RS_RATE through Price.
		return Price(r.RS_PRICE, r.RS_RATE, gd.UpgradeLv[n]);
	}
	public int GetPlanetType(int n) { return dt.refResearch[n].RS_TYPE; }
	public int GetPlanet_Max_Lv(int n) { return dt.refResearch[n].RS_MAXLV; }
	/// <summary>
	/// Name text plus the row's suffix, shown after the value.
	/// </summary>
	public string[] GetPlanet_String_Forward_Back(int n) { return new string[] { Lang(760 + n), dt.refResearch[n].RS_SUFFIX }; }

	/// <summary>
	/// Ticket maxima come from research rows 10 and 11 truncated to int; rows 12 and 13 are the
	/// refill waits that DataStreamManager counts down in seconds.
	/// </summary>
	public int Max_Ticekt_1() { return (int)GetPlanetData(10); }
	public int Max_Ticekt_2() { return (int)GetPlanetData(11); }
	public float Max_Ticket_1_Time() { return GetPlanetData(12); }
	public float Max_Ticket_2_Time() { return GetPlanetData(13); }

	// Planets paid by ReturnAllData for the space reached.
	public int CalPlanet(int space_) { return space_ / 5; }

	//REWARDS : scale with the total DPS//
	static int Clamp(long v_) { return (int)System.Math.Min(v_, int.MaxValue); }
	/// <summary>
	/// One minute of total DPS in silver, with a minimum of 100.
	/// </summary>
	public int GetUnityadsSliver() { return Clamp(System.Math.Max(100L, Get_Data_Dps_All_Added() * 60L)); }
	public int GetUnityadsGold() { return Clamp(20 + Get_Data_Dps_All_Added() / 20); }
	/// <summary>
	/// Long math before clamping; 5 gems at 1000 DPS give 5 × 20 × 1000 = 100000, and DPS below 10
	/// counts as 10.
	/// </summary>
	public int GetSliver_DPS(int gem_) { return Clamp(gem_ * 20L * System.Math.Max(10, Get_Data_Dps_All_Added())); }
	public int GetGold_Dps(int gem_) { return Clamp(gem_ * (2L + Get_Data_Dps_All_Added() / 100)); }

	//MSHIP DRAW : star 1-5, then a ship of that star//
	public int Draw_Ship_Star_By_Material()
	{
		// Cumulative thresholds on 0–99 give stars 1 to 5 with 50, 30, 13, 5 and 2 percent
		// chances.
		int r = Random.Range(0, 100);
		if (r < 50) return 1;
		if (r < 80) return 2;
		if (r < 93) return 3;
		if (r < 98) return 4;
		return 5;
	}
	public int Draw_Ship_By_Star(int star_)
	{
		// Collects every mothership index 1–41 whose star matches, then picks one of them
		// uniformly.
		List<int> ships = new List<int>();
		for (int i = 1; i <= MSHIP_MAX_NUM; i++)
			if (dt.refMship[i].ITEM_STAR == star_) ships.Add(i);
		return ships[Random.Range(0, ships.Count)];
	}
	public Color Get_Color_Star(int star_)
	{
		// Star 1 and any unknown star get white.
		switch (star_)
		{
			case 2: return new Color(0.3f, 1f, 0.3f);
			case 3: return new Color(0.3f, 0.6f, 1f);
			case 4: return new Color(0.8f, 0.3f, 1f);
			case 5: return new Color(1f, 0.7f, 0.1f);
		}
		return Color.white;
	}

	// Up to three lines: the menus and units that open at this level.
	public string[] Get_Unlock_String_By_Level(int lv_)
	{
		// Menus are listed first, then turrets, fighter ships and special items; the result is
		// padded to three with empty strings, and any entries past the third are dropped.
		List<string> s = new List<string>();
		Unlock_Lv_Manager u = Unlock_Lv_Manager.instance;
		// The order here must match texts 282 to 287, since each menu's text is chosen by its
		// position.
		int[] menus = { u.LV_TURRET_BTN, u.LV_RESERCH_BTN, u.LV_MSHIP_BTN, u.LV_PLANET_BTN, u.LV_SHOP_BTN, u.LV_ISHIP_BTN };
		for (int i = 0; i < menus.Length; i++)
			if (menus[i] == lv_) s.Add(Lang(282 + i));
		for (int i = 1; i <= TURRET_MAX_NUM; i++)
			if (dt.refTurret[i].ITEM_UNLOCK_LV == lv_) s.Add(Lang(300 + i));
		for (int i = 1; i <= FSHIP_MAX_NUM; i++)
			if (dt.refFship[i].ITEM_UNLOCK_LV == lv_) s.Add(Lang(400 + i));
		for (int i = 1; i <= TURRET_SP_MAX_NUM; i++)
			if (dt.refItem[i].ITEM_UNLOCK_LV == lv_) s.Add(Lang(500 + i));
		while (s.Count < 3) s.Add(string.Empty);
		return s.GetRange(0, 3).ToArray();
	}

	// 75 -> "01:15", 3725 -> "1:02:05"
	public string SecondToTime(int sec_)
	{
		// Negative input shows as 00:00.
		if (sec_ < 0) sec_ = 0;
		// For 3725: h = 1, m = 62 % 60 = 2, s = 5.
		int h = sec_ / 3600, m = sec_ / 60 % 60, s = sec_ % 60;
		if (h > 0)
			return h + ":" + m.ToString("00") + ":" + s.ToString("00");
		return m.ToString("00") + ":" + s.ToString("00");
	}

	// 0.2534 -> "25.3"
	public string View_Persent_Exp_String(float exp_)
	{
		// Invariant culture keeps the decimal point a dot whatever the device locale.
		return (exp_ * 100f).ToString("0.0", CultureInfo.InvariantCulture);
	}
}
