using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Battles: tickets into the battle, planet battle, boss raid, the battle's own buttons.
public class BattleTests : GameTest
{
	static GameScript_Battle_Game Battle => GameScript_Battle_Game.instance;
	static Mission_Manager Mission => Mission_Manager.instance;
	static string Scene => Application.loadedLevelName;

	// Runs a second at a time until cond holds, at most max seconds.
	void RunUntil(Func<bool> cond, int max)
	{
		for (int i = 0; i < max && !cond(); i++) Exec("run 1");
		Assert.True(cond(), "timed out; scene " + Scene);
	}

	// One more ticket, then the battle through GameScript_Main's handler; waits until play starts.
	void StartBattle(string handler)
	{
		Exec("send GameScript_Main toticket_test", "send GameScript_Main " + handler + " 1");
		RunUntil(() => Scene == "Battle" && Battle.GameState == GameState.Act, 10);
	}

	// The state turns Win in a coroutine, after the panels' Update: one more frame shows them.
	void WinBattle()
	{
		RunUntil(() => Battle.GameState == GameState.Win, 90);
		Exec("run 0.1");
	}

	void ExitToLobby()
	{
		Exec("click BTN_EXIT");
		RunUntil(() => Scene == "GamePlay" && Main != null, 10);
	}

	[Fact]
	public void Planet_and_raid_rows_spend_a_ticket_and_load_the_battle()
	{
		EndTutorial();
		for (int i = 0; i < 9; i++) Exec("send GameScript_Main totest_get");
		Exec("send GameScript_Main totestlvup", "escape", "run 0.1");   // level 10: both tabs open, tickets refilled
		int t1 = Main.Ticket_1, t2 = Main.Ticket_2;
		Assert.True(t1 > 0 && t2 > 0);

		Exec("click BTN_BOT_3", "run 0.2", "click TAB_PLANET_1", "run 0.2");
		Assert.DoesNotContain("Btn_goplanet_0/", Exec("screen"));   // rows start at planet 1
		Assert.EndsWith("is locked", Game.Exec("click Btn_goplanet_2/BTN_GO"));   // nothing cleared yet
		Exec("click Btn_goplanet_1/BTN_GO");
		Assert.Equal(t1 - 1, Data.NormalTicket);
		RunUntil(() => Scene == "Battle", 5);
		Assert.Equal(0, Mission.MODE);
		Assert.Equal(1, Mission.STAGE_NUMBER);
		Assert.Contains("PLANET BATTLE 1", Exec("screen"));
		Exec("run 3", "click BTN_PAUSE", "run 0.1");
		ExitToLobby();
		Assert.Equal(t1 - 1, Main.Ticket_1);   // leaving a battle does not give the ticket back

		Exec("click BTN_BOT_3", "run 0.2", "click TAB_PLANET_2", "run 0.2");
		Assert.EndsWith("is locked", Game.Exec("click Btn_gobossraid_2/BTN_GO"));
		Exec("click Btn_gobossraid_1/BTN_GO");
		Assert.Equal(t2 - 1, Data.RaidTicket);
		RunUntil(() => Scene == "Battle", 5);
		Assert.Equal(1, Mission.MODE);
		Assert.Contains("BOSS RAID 1", Exec("screen"));
	}

	[Fact]
	public void No_ticket_refuses_both_battles()
	{
		EndTutorial();
		Exec("send GameScript_Main go_planet 1", "send GameScript_Main go_bossraid 1", "run 1");
		Assert.Equal("GamePlay", Scene);
		Assert.Equal(0, Main.Ticket_1);
		Assert.Equal(0, Main.Ticket_2);
		Assert.Contains("Not enough tickets.", Exec("screen"));
	}

	[Fact]
	public void Planet_battle_waves_boss_red_gems_and_clear_save()
	{
		EndTutorial();
		for (int i = 0; i < 5; i++) Exec("send GameScript_Main totest_get");   // level 5: the planet tab opens in the next lobby
		double silver = Data.sliver;
		int gems = Data.gem_red;
		StartBattle("go_planet");
		Assert.Equal(0, Data.NormalTicket);
		RunUntil(() => Mission.BOSS_BOOL, 40);   // the boss comes after the wave
		Assert.True(Mission.Out_Enemy > Mission.Max_Enemy);
		Assert.Contains("OB_BAR_BOSSHP/Label_Boss_Hp", Exec("run 0.1", "screen"));   // the boss fills its bar in its first Update

		WinBattle();
		GameScript_Battle_Game b = Battle;
		Assert.True(b.Get_Redgem >= DataTableManager.Instance.refPlanetBattle[1].PB_REDGEM);   // all boss gems picked up
		Assert.True(b.Get_Silver > 0);
		Assert.Equal(1, Data.Maxstageclear_normal);
		Assert.Equal(gems + b.Get_Redgem, Data.gem_red);
		Assert.Equal(silver + b.Get_Silver, Data.sliver);
		string screen = Exec("screen");
		Assert.Contains("Label_redgem: +" + b.Get_Redgem, screen);
		Assert.Contains("Label_silver: +" + b.Get_Silver, screen);

		ExitToLobby();
		Assert.True(Main.redgem >= gems + b.Get_Redgem);
		Exec("send GameScript_Main toticket_test", "click BTN_BOT_3", "run 0.2", "click TAB_PLANET_1", "run 0.2", "click Btn_goplanet_2/BTN_GO");   // next planet open
		RunUntil(() => Scene == "Battle", 5);
		Assert.Equal(2, Mission.STAGE_NUMBER);
	}

	// A stone and a ship of the planet battle take two killing shots in one frame: the second pays nothing.
	// Nor does a shot in the frame a stone reaches the planet.
	[Fact]
	public void A_battle_kill_pays_once_when_more_shots_land_in_its_frame()
	{
		EndTutorial();
		StartBattle("go_planet");
		foreach (GameObject prefab in Mission.OB_ENEMY.Take(2))
		{
			GameObject e = UnityEngine.Object.Instantiate(prefab, Mission.Pos_Enemy.position, Quaternion.identity) as GameObject;
			e.SendMessage("SetLv", 1);
			int silver = Battle.Get_Silver;
			e.SendMessage("Damaged", 1000000);
			Assert.True(Battle.Get_Silver > silver);
			silver = Battle.Get_Silver;
			e.SendMessage("Damaged", 1000000);
			Assert.Equal(silver, Battle.Get_Silver);
		}
		// a stone that reaches the planet pays nothing for a shot in that frame
		GameObject stone = UnityEngine.Object.Instantiate(Mission.OB_ENEMY[0], Mission.Pos_Enemy.position, Quaternion.identity) as GameObject;
		stone.SendMessage("SetLv", 1);
		int paid = Battle.Get_Silver;
		stone.SendMessage("OnTriggerEnter2D", Engine.SceneObjects.First(g => g.tag == "PLANET").GetComponent<Collider2D>());
		stone.SendMessage("Damaged", 1000000);
		Assert.Equal(paid, Battle.Get_Silver);
	}

	[Fact]
	public void Boss_raid_boss_beams_drops_and_clear()
	{
		EndTutorial();
		int mat = Data.material_etc[DataTableManager.Instance.refBossRaid[1].BR_MATERIAL_1_INDEX], mat0 = Data.material_etc[0];
		StartBattle("go_bossraid");
		RunUntil(() => Engine.SceneObjects.Any(g => g.GetComponent<Enemy_stone_battle>() != null), 10);
		foreach (GameObject g in Engine.SceneObjects.Where(g => g.GetComponent<Enemy_stone_battle>() != null))
			g.GetComponent<Enemy_stone_battle>().planet_persent = 100;   // these stones drop planet stones when killed
		RunUntil(() => Mission.BOSS_BOOL, 40);
		Assert.True(Battle.Get_Planet > 0);
		RunUntil(() => Engine.SceneObjects.Any(g => g.name.StartsWith("Boss_Beam")), 20);   // the boss fires

		WinBattle();
		GameScript_Battle_Game b = Battle;
		Assert.True(b.Get_Planet >= DataTableManager.Instance.refBossRaid[1].BR_PLANET);   // the boss's planet stones picked up
		Assert.Equal(1, Data.Maxstageclear_hard);
		Assert.Equal(b.Get_Planet, Data.planet);
		Assert.Equal(mat + b.Get_Mship_Numb, Data.material_etc[b.Get_Mship_Index]);
		Assert.Equal(mat0 + b.Get_Mship_0, Data.material_etc[0]);
		Assert.Contains("BOSS RAID 1", Exec("screen"));
		ExitToLobby();
		Assert.True(Main.planet >= b.Get_Planet);
	}

	[Fact]
	public void Pause_resume_skills_exit_and_doubled_reward()
	{
		EndTutorial();
		Exec("send GameScript_Main totest_get", "send GameScript_Main SK_BUY 1", "send GameScript_Main SK_BUY 2", "send GameScript_Main SK_BUY 3");
		StartBattle("go_planet");

		Exec("click BTN_PAUSE", "run 0.1");
		Assert.Equal(GameState.Pause, Battle.GameState);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("UI_PAUSE/BTN_GIVEUP", Exec("screen"));
		Exec("click BTN_RESUME", "run 0.1");
		Assert.Equal(GameState.Act, Battle.GameState);
		Assert.Equal(1, Time.timeScale);
		Exec("escape", "run 0.1");
		Assert.Equal(GameState.Pause, Battle.GameState);
		Exec("escape", "run 0.1");
		Assert.Equal(GameState.Act, Battle.GameState);

		// Skills 1-3 come charged from the lobby; the passive (0) charges with time.
		Assert.True(Battle.S1_CT_Stream >= Battle.S1_CT && Battle.S2_CT_Stream >= Battle.S2_CT && Battle.S3_CT_Stream >= Battle.S3_CT);
		Exec("click BTN_SKILL1", "click BTN_SKILL2", "click BTN_SKILL3", "run 1.1");
		Assert.True(Battle.Skill_1);
		Assert.True(Battle.Skill_2);
		Assert.True(Battle.S3_CT_Stream < Battle.S3_CT);
		Assert.Contains(Engine.SceneObjects, g => g.name.StartsWith("Skill_3"));
		RunUntil(() => Battle.S0_Charged, 20);
		Exec("click BTN_SKILL0", "run 0.2");
		Assert.False(Battle.S0_Charged);
		Assert.True(Battle.S0_CT_Stream < Battle.S0_CT);

		WinBattle();
		GameScript_Battle_Game b = Battle;
		double silver = Data.sliver;
		int gems = Data.gem_red, ads = Advertisement.shown.Count;
		Exec("click BTN_REWARD2X", "run 0.1");
		Assert.Equal(ads + 1, Advertisement.shown.Count);
		Assert.Equal(silver + b.Get_Silver, Data.sliver);
		Assert.Equal(gems + b.Get_Redgem, Data.gem_red);
		string screen = Exec("screen");
		Assert.Contains("Label_redgem: +" + b.Get_Redgem * 2, screen);
		Assert.DoesNotContain("BTN_REWARD2X", screen);   // once only
		ExitToLobby();
		Assert.True(Main.redgem >= gems + b.Get_Redgem);
	}

	[Fact]
	public void Giving_up_is_a_loss_that_refunds_the_ticket_and_pays_nothing()
	{
		EndTutorial();
		foreach (string handler in new[] { "go_planet", "go_bossraid" })
		{
			StartBattle(handler);
			Exec("send Battle_UI togiveup", "run 0.1");   // only from the pause panel
			Assert.Equal(GameState.Act, Battle.GameState);
			Exec("escape", "run 0.1", "click BTN_GIVEUP");
			Assert.Equal(GameState.Wait, Battle.GameState);
			Exec("escape", "run 0.1");   // no pause during the end sequence
			Assert.Equal(GameState.Wait, Battle.GameState);
			Assert.Equal(1, Time.timeScale);
			int tickets = Data.NormalTicket + Data.RaidTicket;
			RunUntil(() => Battle.GameState == GameState.Lose, 10);
			Assert.Equal(tickets + 1, Data.NormalTicket + Data.RaidTicket);
			Assert.DoesNotContain("UI_ITEM", Exec("screen"));
			ExitToLobby();
		}
		Assert.Equal(2, Main.Ticket_1);   // two added, none spent
		Assert.Equal(2, Main.Ticket_2);
		Assert.Equal(0, Data.Maxstageclear_normal + Data.Maxstageclear_hard);
		Assert.Equal(0, Data.gem_red + Data.planet);
	}
}
