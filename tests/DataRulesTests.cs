/*
 * Each test sets up a lobby by ending the tutorial, writing save fields on Data or calling
 * DataBaseScript directly, and then drives the game through Exec's typed lines. Expected values
 * are read back from DataBaseScript and DataTableManager rather than fixed in the test, so the
 * checks follow the tables as long as their ordering rules hold. Save data in Data, live values on
 * Main and label texts are compared against the same computed numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules DataBaseScript and DataTableManager give the lobby, through the game's own calls.
public class DataRulesTests : GameTest
{

	[Fact]
	public void Turret_upgrade_raises_its_price_and_damage()
	{
		EndTutorial();
		Main.sliver = 10000;
		Exec("click BTN_BOT_0");
		// The price and damage are read before any click, at level 0, so they can be compared with
		// the level-2 values later.
		int price = DataBaseScript.instance.GetTurretPrice(1)[1];
		float damage = DataBaseScript.instance.GetTurretData(1)[0];
		Assert.Equal("LV.0", Text("Btn_Turret_1/Label_Lv"));
		Exec("click Btn_Turret_1/BTN_UPGRADE", "click Btn_Turret_1/BTN_UPGRADE");
		Assert.Equal(2, Data.turretlv[1]);
		Assert.Equal("LV.2", Text("Btn_Turret_1/Label_Lv"));
		int price2 = DataBaseScript.instance.GetTurretPrice(1)[1];
		Assert.True(price2 > price);
		// Spending more than the first price alone shows that the second upgrade also took silver,
		// whatever its exact price is.
		Assert.True(Main.sliver < 10000 - price);
		float damage2 = DataBaseScript.instance.GetTurretData(1)[0];
		Assert.True(damage2 > damage);
		// The tower component holds the damage truncated to int, while the label prints the float
		// value followed by " -> ".
		Assert.Equal((int)damage2, Main.TurretOb[1].GetComponent<Parts_Tower>().Damage);
		Assert.StartsWith(damage2 + " -> ", Text("Btn_Turret_1/Label_Dam"));
	}

	[Fact]
	public void Turret_and_leader_points_refuse_an_over_budget_unit()
	{
		EndTutorial();
		// Owning turrets 2 to 5 and flagships 1 to 4 gives the loops more units than the point
		// budget can hold.
		for (int i = 2; i <= 5; i++) Data.turrethave[i] = true;
		for (int i = 1; i <= 4; i++) Data.fshiphave[i] = true;
		Exec("click BTN_BOT_0");
		int max = DataBaseScript.instance.Get_Turret_Point_Max_Now();
		int turret = 2;
		// Switches turrets on while the next one still fits. For example, with max 10, a total of
		// 8 and a next cost of 3, the loop stops and that turret is the one to be refused.
		for (; turret <= 5 && DataBaseScript.instance.Get_Turret_Point_Now() + DataTableManager.Instance.refTurret[turret].ITEM_TP <= max; turret++)
			Exec("click Btn_Turret_" + turret + "/BTN_ONOFF");
		// If every turret fit, no refusal could be tested.
		Assert.True(turret <= 5, "the turret points never ran out");
		// The refused click must leave the turret's flag off, its object inactive and the total at
		// or below max.
		Exec("click Btn_Turret_" + turret + "/BTN_ONOFF");
		Assert.False(Data.turret_onoff[turret]);
		Assert.False(Main.TurretOb[turret].activeSelf);
		Assert.True(DataBaseScript.instance.Get_Turret_Point_Now() <= max);
		Assert.Contains("NOT ENOUGH TURRET POINT", Game.Screen());
		// switching one off frees its points
		Exec("click Btn_Turret_2/BTN_ONOFF", "click Btn_Turret_" + turret + "/BTN_ONOFF");
		// This only holds when turret 2's points cover the refused turret's shortfall.
		Assert.True(Data.turret_onoff[turret]);
		Assert.True(Main.TurretOb[turret].activeSelf);

		int lmax = DataBaseScript.instance.Get_Leader_Point_Max_Now();
		int ship = 1;
		// The same budget check for leader points, sent as messages instead of clicks.
		for (; ship <= 4 && DataBaseScript.instance.Get_Leader_Point_Now() + DataTableManager.Instance.refFship[ship].ITEM_TP <= lmax; ship++)
			Exec("send GameScript_Main BFS_ONOFF " + ship);
		Assert.True(ship <= 4, "the leader points never ran out");
		Exec("send GameScript_Main BFS_ONOFF " + ship);
		Assert.False(Data.fship_onoff[ship]);
		Assert.False(Main.ShipOb[ship].activeSelf);
		// Ship 1 was switched on by the loop and must stay active after the refusal.
		Assert.True(Main.ShipOb[1].activeSelf);
		Assert.Contains("NOT ENOUGH LEADER POINT", Game.Screen());
	}

	[Fact]
	public void SecondToTime_shows_minutes_and_seconds_then_hours()
	{
		DataBaseScript db = DataBaseScript.instance;
		// Under an hour both fields have two digits. From 3600 on, an unpadded hours field is
		// added: 3725 s is 1 h 2 min 5 s, shown as 1:02:05.
		Assert.Equal("00:00", db.SecondToTime(0));
		Assert.Equal("01:15", db.SecondToTime(75));
		Assert.Equal("59:59", db.SecondToTime(3599));
		Assert.Equal("1:02:05", db.SecondToTime(3725));
		// the ad buff's timer label counts down through it
		EndTutorial();
		Exec("send GameScript_Main Get_Free_View_End 0", "run 74.5");
		// 08:45 is 525 s, so after the 74.5 s run the timer began close to 600 s.
		Assert.Equal("08:45", Main.Label_GI_TIME[0].text);
	}

	[Fact]
	public void Ship_draws_stay_in_range_of_the_motherships()
	{
		DataBaseScript db = DataBaseScript.instance;
		// 500 random draws check that every star lies in 1 to 5, every ship index lies in 1 to
		// MSHIP_MAX_NUM, and each drawn ship's ITEM_STAR matches the star asked for.
		for (int i = 0; i < 500; i++)
		{
			int star = db.Draw_Ship_Star_By_Material();
			Assert.InRange(star, 1, 5);
			int ship = db.Draw_Ship_By_Star(star);
			Assert.InRange(ship, 1, db.MSHIP_MAX_NUM);
			Assert.Equal(star, DataTableManager.Instance.refMship[ship].ITEM_STAR);
		}
		// every star can be drawn: each has a ship
		for (int star = 1; star <= 5; star++)
			Assert.Equal(star, DataTableManager.Instance.refMship[db.Draw_Ship_By_Star(star)].ITEM_STAR);

		// the shop's material draws land on motherships 1 to 41 only
		EndTutorial();
		// 200 of material 0 is all spent by 20 buys, which is 10 each if every buy costs the same.
		Data.material_etc[0] = 200;
		// Clone keeps a separate copy of the counts to compare against.
		int[] before = (int[])Data.material_etc.Clone();
		for (int i = 0; i < 20; i++) Exec("send Shop_Script BUY_ship_material");
		Assert.Equal(0, Data.material_etc[0]);
		int got = Enumerable.Range(1, db.MSHIP_MAX_NUM).Sum(i => Data.material_etc[i] - before[i]);
		// The 20 buys together must add between 20 and 80 mothership materials, which allows 1 to
		// 4 per buy.
		Assert.InRange(got, 20, 80);
		for (int i = db.MSHIP_MAX_NUM + 1; i < before.Length; i++) Assert.Equal(before[i], Data.material_etc[i]);
	}

	[Fact]
	public void Unknown_language_falls_back_to_English()
	{
		EndTutorial();
		Exec("send GameScript_Main GetExp 2", "escape");   // level 1 opens the shop
		// The language is read from PlayerPrefs when the shop opens, so changing it between
		// openings changes the label; 1 gives the Korean suffix.
		PlayerPrefs.SetInt("Language", 1);
		Exec("click BTN_BOT_4");
		Assert.EndsWith(" 실버", Text("BTN_buy_withgem_0/Label_SLIVER"));
		Exec("click UI_OPEN/BTN_tox");
		// 42 matches no language, so the English suffix is shown.
		PlayerPrefs.SetInt("Language", 42);
		Exec("click BTN_BOT_4");
		Assert.EndsWith(" SILVER", Text("BTN_buy_withgem_0/Label_SLIVER"));
	}
}
