/*
 * Tests that drive the lobby's rows through their buttons and check the results in Data, in the
 * objects held by Main and in the currency counters. Each test may first raise the player with
 * DebugTo, then opens a panel with Exec clicks on a bottom button and a tab, then presses a row's
 * buy, upgrade, on/off or select buttons. Most checks compare a value taken just before a click
 * with the value after it. Exact amounts appear only where a label is checked against
 * DataBaseScript's price tables. The refusal tests check that a tap on a hidden or locked button
 * reports "is not active" or "is locked" and leaves the saved state as it was.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The lobby's rows driven through their buttons, and the refusals they rest on.
public class RowTests : GameTest
{
	/// <summary>
	/// xUnit builds a new instance for each Fact, so the tutorial is ended before every test, and a
	/// test that never calls DebugTo starts at the beginning level with the beginning money.
	/// </summary>
	public RowTests() => EndTutorial();

	// The debug panel: totest_get (500000 of each currency, 100 of each material, +1 level) until one
	// below lv, then totestlvup for the last level (unlock check) and Escape to close the level-up popup.
	void DebugTo(int lv)
	{
		// Because this is a do-while, at least one totest_get is always sent, even when the level
		// already stands at lv - 1, so every DebugTo call also tops up currencies and materials.
		do Exec("send GameScript_Main totest_get"); while (Main.LV < lv - 1);
		Exec("send GameScript_Main totestlvup", "escape");
		// A level that misses the target fails here, at the setup, rather than later as a locked
		// button.
		Assert.Equal(lv, Main.LV);
	}

	/// <summary>
	/// activeInHierarchy is also false when any parent is inactive, so a button inside a closed
	/// panel counts as inactive, just as a button hidden on its own does.
	/// </summary>
	static bool Active(string path) => Game.Find(path).activeInHierarchy;

	// A row's buy label shows its buy price and its upgrade label its upgrade price.
	static void Prices(string row, int[] price)
	{
		// The label text must match the integer's plain ToString() form, so a label formatted in
		// any other way fails.
		Assert.Equal(price[0].ToString(), Text(row + "/Label_BuyPrice"));
		Assert.Equal(price[1].ToString(), Text(row + "/Label_UpgradePrice"));
	}

	[Fact]
	public void Turret_row_buys_upgrades_and_switches()
	{
		DebugTo(2);
		Exec("click BTN_BOT_0", "click TAB_TURRET_0");
		Prices("Btn_Turret_2", DataBaseScript.instance.GetTurretPrice(2));
		int gem = Main.redgem;
		// A turret is paid for with red gems. Buying it also switches it on and shows its object.
		Exec("click Btn_Turret_2/BTN_BUY");
		Assert.True(Data.turrethave[2]);
		Assert.True(Data.turret_onoff[2]);
		Assert.True(Main.TurretOb[2].activeSelf);
		Assert.True(Main.redgem < gem);
		double silver = Main.sliver;
		// Upgrades are paid for with silver. Level 1 after one click shows that a bought turret
		// starts at level 0.
		Exec("click Btn_Turret_2/BTN_UPGRADE");
		Assert.Equal(1, Data.turretlv[2]);
		Assert.True(Main.sliver < silver);
		// Game.Screen() lists visible labels as "path: text", so this checks the row's level label
		// text.
		Assert.Contains("Btn_Turret_2/Label_Lv: LV.1", Game.Screen());
		// The on/off button clears both the saved flag and the active state of the scene object.
		Exec("click Btn_Turret_2/BTN_ONOFF");
		Assert.False(Data.turret_onoff[2]);
		Assert.False(Main.TurretOb[2].activeSelf);
	}

	[Fact]
	public void Fighter_ship_row_buys_upgrades_and_switches()
	{
		DebugTo(4);
		Exec("click BTN_BOT_6", "click TAB_ISHIP_0");
		Prices("Btn_Fship_1", DataBaseScript.instance.GetFshipPrice(1));
		Exec("click Btn_Fship_1/BTN_BUY");
		Assert.True(Data.fshiphave[1]);
		Assert.True(Data.fship_onoff[1]);
		Assert.True(Main.ShipOb[1].activeSelf);
		Exec("click Btn_Fship_1/BTN_UPGRADE");
		Assert.Equal(1, Data.fshiplv[1]);
		Assert.Contains("Btn_Fship_1/Label_Lv: LV.1", Game.Screen());
		Exec("click Btn_Fship_1/BTN_ONOFF");
		Assert.False(Data.fship_onoff[1]);
		Assert.False(Main.ShipOb[1].activeSelf);
	}

	[Fact]
	public void Item_row_buys_with_planets_upgrades_and_switches()
	{
		DebugTo(8);
		Exec("click BTN_BOT_0", "click TAB_TURRET_3");
		Prices("Btn_Item_1", DataBaseScript.instance.GetItemPrice(1));
		int planet = Main.planet;
		Exec("click Btn_Item_1/BTN_BUY");
		Assert.True(Data.Item_Have[1]);
		Assert.True(Data.Item_onoff[1]);
		Assert.True(Main.OB_ITEM_ETC[1].activeSelf);
		// This row is paid for with planets, not gems or silver.
		Assert.True(Main.planet < planet);
		Exec("click Btn_Item_1/BTN_UPGRADE");
		Assert.Equal(1, Data.Item_Lv[1]);
		Exec("click Btn_Item_1/BTN_ONOFF");
		Assert.False(Data.Item_onoff[1]);
		Assert.False(Main.OB_ITEM_ETC[1].activeSelf);
	}

	[Fact]
	public void Mothership_craft_upgrade_select_and_book()
	{
		DebugTo(4);
		int mat = Data.material_etc[2];
		// Crafting mothership 2 spends the material in slot 2 of material_etc and selects the new
		// ship at once.
		Exec("click BTN_BOT_2", "click TAB_MSHIP_0", "click TAB_STAR_0", "click Btn_Mship_2/BTN_BUY");
		Assert.True(Data.shiphave[2]);
		Assert.Equal(2, Data.NowMShip);
		Assert.True(Data.material_etc[2] < mat);
		Assert.Contains("UI_Craft_Ship(Clone)/Label_No: No.2", Game.Screen());
		// While the craft popup is open, UI_ACTIVE is false. Escape closes the popup and sets the
		// flag back.
		Assert.False(Main.UI_ACTIVE);
		Exec("escape");
		Assert.True(Main.UI_ACTIVE);
		mat = Data.material_etc[2];
		Exec("click BTN_BOT_2", "click Btn_Mship_2/BTN_UPGRADE");
		Assert.Equal(1, Data.shiplv[2]);
		Assert.True(Data.material_etc[2] < mat);
		Exec("click Btn_Mship_1/BTN_SELECT");
		Assert.Equal(1, Data.NowMShip);
		// After ship 1 is selected, ship 2's select button is visible again.
		Assert.True(Active("Btn_Mship_2/BTN_SELECT"));
		// Selecting through the book's OB_ACTIVE switches NowMShip just as the row's select button
		// does.
		Exec("click BTN_BOT_6", "click TAB_ISHIP_1", "click TAB_BOOK_0", "click Lobby_Book_Mship_2/OB_ACTIVE");
		Assert.Equal(2, Data.NowMShip);
		Assert.False(Active("Lobby_Book_Mship_3/OB_ACTIVE"));   // not owned: no select in the book
		mat = Data.material_etc[2];
		Exec("click TAB_BOOK_1", "click Lobby_Book_Mship_2/OB_ACTIVE");   // the bag only shows the souls
		Assert.Equal(mat, Data.material_etc[2]);
	}

	[Fact]
	public void Skill_is_learned_then_upgraded_with_gold()
	{
		DebugTo(2);
		Exec("click BTN_BOT_2", "click TAB_MSHIP_1", "click TAB_SKILL_0");
		// Skill 0's upgrade button is hidden at first. After skill 1 is learned with gold, skill 0
		// can be upgraded, and this is also paid in gold.
		Assert.False(Active("Btn_Skill_0/BTN_UPGRADE"));
		double gold = Main.gold;
		Exec("click Btn_Skill_Buy_1/BTN_BUY");
		Assert.True(Data.Skill_Bool[1]);
		Assert.True(Main.UI_OB_SKILL[1].activeSelf);
		Assert.True(Main.gold < gold);
		gold = Main.gold;
		Exec("click BTN_BOT_2", "click Btn_Skill_0/BTN_UPGRADE");
		Assert.Equal(1, Data.SkillLv[0]);
		Assert.True(Main.gold < gold);
		// A learned skill's buy button disappears.
		Assert.False(Active("Btn_Skill_Buy_1/BTN_BUY"));
	}

	[Fact]
	public void Research_upgrade_raises_ticket_maximum()
	{
		DebugTo(9);
		int max = DataStreamManager.instance.max_ticket_1_ins;
		int blue = Main.bluegem;
		// Research 10 is paid for with blue gems.
		Exec("click BTN_BOT_1", "click TAB_RESERCH_3", "click Btn_Planet_10/BTN_UPGRADE");
		Assert.Equal(1, Data.UpgradeLv[10]);
		Assert.True(Main.bluegem < blue);
		Assert.True(DataStreamManager.instance.max_ticket_1_ins > max);
		// The new maximum equals DataBaseScript's Max_Ticekt_1(), so the value is worked out again
		// from the research level rather than just raised.
		Assert.Equal(DataBaseScript.instance.Max_Ticekt_1(), DataStreamManager.instance.max_ticket_1_ins);
		Assert.Contains("Btn_Planet_10/Label_Lv: LV.1", Game.Screen());
	}

	[Fact]
	public void Magnet_is_bought_with_blue_gems_and_switched()
	{
		DebugTo(8);
		Exec("click BTN_BOT_0", "click TAB_TURRET_3");
		int blue = Main.bluegem;
		Exec("click BTN_Buy_mag");
		// Item slot 0 belongs to the magnet. It is bought with blue gems, and buying it switches
		// it on.
		Assert.True(Data.Item_Have[0]);
		Assert.True(Main.bluegem < blue);
		Assert.True(Main.EF_MAG.activeSelf);
		Assert.False(Active("BTN_Buy_mag"));
		Exec("click BTN_mag_onoff");
		Assert.False(Main.EF_MAG.activeSelf);
		// The magnet's on/off state is kept in PlayerPrefs under "Magnet", not in Data.
		Assert.Equal(0, PlayerPrefs.GetInt("Magnet"));
		Exec("click BTN_mag_onoff");
		Assert.True(Main.EF_MAG.activeSelf);
	}

	[Fact]
	public void Gospace_moves_the_field_to_a_cleared_space()
	{
		DebugTo(5);
		Exec("click BTN_BOT_3", "click TAB_PLANET_0");
		// Before any stage clear, the go button for space 50 refuses the tap as locked.
		Assert.Contains("is locked", Game.Exec("click Btn_gospace_50/BTN_GO"));
		// After tostageclear, the test opens TAB_PLANET_1 and then TAB_PLANET_0 again before the
		// go click. "run 0.1" lets the move take effect.
		Exec("send GameScript_Main tostageclear", "click TAB_PLANET_1", "click TAB_PLANET_0", "click Btn_gospace_50/BTN_GO", "run 0.1");
		Assert.Equal(50, Data.NowSpace);
		// The move must reach both the saved NowSpace and the spawner's own Nowspace.
		Assert.Equal(50, Spwan_Manager.instance.Nowspace);
		Assert.Contains("SPACE No.50", Game.Screen());
	}

	[Fact]
	public void Return_all_data_resets_for_planets()
	{
		DebugTo(5);
		// A bought turret and an upgraded turret give the reset something to undo.
		Exec("click BTN_BOT_0", "click TAB_TURRET_0", "click Btn_Turret_2/BTN_BUY", "click Btn_Turret_1/BTN_UPGRADE");
		Exec("send GameScript_Main tostageclear", "click BTN_BOT_3", "click TAB_PLANET_0", "click Btn_gospace_50/BTN_GO", "run 0.1");
		int planet = Main.planet, blue = Main.bluegem;
		Exec("click BTN_BOT_1", "click BTN_ReturnAllData", "run 0.1");
		// The payout equals CalPlanet(50) for the space reached. Blue gems, level 5 and nothing
		// else the test checks are carried through. Turrets are cleared, and silver and gold fall
		// below the debug grant of 500000.
		Assert.Equal(planet + DataBaseScript.instance.CalPlanet(50), Main.planet);
		Assert.True(planet < Main.planet);
		Assert.Equal(blue, Main.bluegem);
		Assert.Equal(1, Spwan_Manager.instance.Nowspace);
		Assert.False(Data.turrethave[2]);
		Assert.Equal(0, Data.turretlv[1]);
		Assert.True(Main.sliver < 500000 && Main.gold < 500000);
		Assert.Equal(5, Main.LV);
	}

	[Fact]
	public void Purchases_without_enough_money_change_nothing()
	{
		Exec("click BTN_BOT_0", "click TAB_TURRET_0");
		double silver = Main.sliver;
		Exec("click Btn_Turret_2/BTN_BUY", "click Btn_Turret_1/BTN_UPGRADE");
		Assert.False(Data.turrethave[2]);
		Assert.Equal(0, Data.turretlv[1]);
		// The check only rules out a decrease, which is enough to show that neither refused tap
		// charged anything.
		Assert.True(Main.sliver >= silver);
		// Level-ups alone grant no debug currency, so silver stays below research 0's price, as
		// the next check asserts.
		for (int i = 0; i < 3; i++) Exec("send GameScript_Main totestlvup", "escape");
		silver = Main.sliver;
		Assert.True(silver < DataBaseScript.instance.GetPlanetPrice(0));
		Exec("click BTN_BOT_1", "click TAB_RESERCH_0", "click Btn_Planet_0/BTN_UPGRADE");
		Assert.Equal(0, Data.UpgradeLv[0]);
		Assert.True(Main.sliver >= silver);
	}

	[Fact]
	public void Upgrade_buttons_are_gone_at_max_level()
	{
		DebugTo(5);
		Exec("click BTN_BOT_0", "click TAB_TURRET_0");
		while (Active("Btn_Turret_1/BTN_UPGRADE")) Exec("click Btn_Turret_1/BTN_UPGRADE");
		Assert.Equal(DataBaseScript.instance.Get_Turret_MaxLv(), Data.turretlv[1]);
		Exec("click BTN_BOT_1", "click TAB_RESERCH_1");
		while (Active("Btn_Planet_4/BTN_UPGRADE")) Exec("click Btn_Planet_4/BTN_UPGRADE");
		Assert.Equal(DataBaseScript.instance.GetPlanet_Max_Lv(4), Data.UpgradeLv[4]);
		// At maximum level, the research row shows its lock in place of the upgrade button.
		Assert.True(Active("Btn_Planet_4/BTN_LOCK"));
	}

	[Fact]
	public void Locked_rows_and_tabs_refuse_taps_until_their_level()
	{
		Exec("click BTN_BOT_0", "click TAB_TURRET_0");
		// A row under the level gives a hidden buy button, which the click reports as not active.
		// A locked tab and a locked bottom button report "is locked".
		Assert.Contains("is not active", Game.Exec("click Btn_Turret_3/BTN_BUY"));
		Assert.True(Active("Btn_Turret_3/BTN_LOCK"));
		Assert.Contains("is locked", Game.Exec("click TAB_TURRET_1"));
		Assert.Contains("is locked", Game.Exec("click BTN_BOT_2"));
		DebugTo(3);
		// After DebugTo(3), TAB_TURRET_1 opens, and the test goes back to TAB_TURRET_0 before
		// buying turret 3.
		Exec("click BTN_BOT_0", "click TAB_TURRET_1", "click TAB_TURRET_0", "click Btn_Turret_3/BTN_BUY");
		Assert.True(Data.turrethave[3]);
	}

	[Fact]
	public void Equipping_over_the_turret_point_budget_is_refused()
	{
		DebugTo(6);
		Exec("click BTN_BOT_0", "click TAB_TURRET_0");
		// Each purchase tries to switch its turret on. By turret 5 the point budget is full, so
		// turret 5 is owned but stays off, with the warning on screen.
		foreach (int i in new[] { 2, 3, 4, 5 }) Exec($"click Btn_Turret_{i}/BTN_BUY");
		Assert.Equal(DataBaseScript.instance.Get_Turret_Point_Max_Now(), DataBaseScript.instance.Get_Turret_Point_Now());
		Assert.True(Data.turrethave[5]);
		Assert.False(Data.turret_onoff[5]);
		Assert.Contains("NOT ENOUGH TURRET POINT", Game.Screen());
		// A direct on/off tap is refused too, until switching turret 2 off frees its points.
		Exec("click Btn_Turret_5/BTN_ONOFF");
		Assert.False(Data.turret_onoff[5]);
		Exec("click Btn_Turret_2/BTN_ONOFF", "click Btn_Turret_5/BTN_ONOFF");
		Assert.True(Data.turret_onoff[5]);
		Assert.True(Main.TurretOb[5].activeSelf);
	}
}
