/*
 * Each test reaches a lobby state through Exec, through direct writes on Data, Main or
 * Spwan_Manager, or through a restart on the same save, and then checks the singletons, the
 * scene's objects and the screen text. The helpers advance time in fixed steps, grant exactly one
 * level's experience, and dismiss the level-up popup that otherwise blocks the tabs. Ob finds
 * objects by path, and Clones counts copies of one prefab by their "(Clone)" suffix. Time only
 * moves when a test runs it, so each check sees exactly the frames the preceding runs produced.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The lobby: save, language, idle field, pickups, levels, skills, panels, info, links, badges and debug, played through the host's typed lines.
public class LobbyTests : GameTest
{
	static GameObject Ob(string path) => Game.Find(path);
	/// <summary>
	/// Unity names instantiated copies with a "(Clone)" suffix, so this counts the live copies of
	/// one prefab.
	/// </summary>
	static int Clones(string name) => Engine.SceneObjects.Count(g => g.name == name + "(Clone)");

	// Runs `step` seconds at a time until cond holds, at most `seconds`.
	void Until(Func<bool> cond, float seconds, float step = 1)
	{
		// The step is written with the invariant culture so the typed line reads like 0.5 even on
		// a machine that writes decimal commas. The final Assert fails the test if cond never
		// held.
		for (float t = 0; t < seconds && !cond(); t += step) Exec("run " + step.ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.True(cond());
	}

	// Exactly the experience the next level needs, then Escape closes the level-up popup.
	void LevelUp()
	{
		int lv = Main.LV;
		// The amount sent is the level's need minus the current EXP. Math.Max stops it from going
		// negative when EXP already meets the need; for example, a need of 10 with EXP 4 sends 6.
		Exec("send GameScript_Main GetExp " + Math.Max(0, LV_Manager.instance.Need_Exp(lv) - (int)Main.EXP), "escape");
		Assert.Equal(lv + 1, Main.LV);
	}

	// Kills level the player up: Escape closes the level-up popups, which block the tabs.
	void ClosePopups()
	{
		// Escape is sent only when a popup exists, because Escape with nothing open opens the
		// pause panel instead, as Panels_tabs_escape_and_tutorial shows.
		if (Clones("UI_LV_Up") > 0) Exec("escape");
		Assert.True(Main.UI_ACTIVE);
	}

	[Fact]
	public void First_start_creates_encrypted_save_and_next_start_loads_it()
	{
		// The constructor's start made the save: the key exists and the log records a create.
		Assert.True(PlayerPrefsPro2.HasKey("gameData"));
		Assert.Contains(Log, l => l.StartsWith("Data Create"));
		// GameData field names are absent from the raw prefs file, so the stored save is not plain
		// text.
		string raw = File.ReadAllText(Engine.PrefsPath);
		Assert.DoesNotContain("playerName", raw);
		Assert.DoesNotContain("turrethave", raw);
		EndTutorial();
		// Up to 30 s of field play to earn silver, so that the saved value is above zero.
		Until(() => Main.sliver > 0, 30);
		ClosePopups();
		Exec("click BTN_BOT_5", "click TAB_OPTION_1", "click BTN_to_s_save");
		double silver = Data.sliver;
		string name = Data.playerName;
		Assert.True(silver > 0);

		Restart();
		Assert.Contains(Log, l => l.StartsWith("Data Load"));
		// Single: the second start loads the save and does not create a new one.
		Assert.Single(Log, l => l.StartsWith("Data Create"));
		Assert.Equal(name, Data.playerName);
		// This uses >= because field play during the restart's 3 s run may earn more silver.
		Assert.True(Main.sliver >= silver);
		Assert.False(Main.InTutorialing);
	}

	// A new install on a device in that language.
	void FirstStartIn(string culture)
	{
		// Clearing PlayerPrefs makes the next start a first start, and the UI culture set here is
		// the device language it sees.
		PlayerPrefs.DeleteAll();
		System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo(culture);
		Game.Start(Engine.PrefsPath);
		Exec("run 0.3");
	}

	[Fact]
	public void Language_table_sets_label_texts_and_fonts()
	{
		FirstStartIn("ja-JP");   // no Japanese column: English
		Exec("run 3", "escape", "run 0.1");
		Assert.Equal("TURRET", Text("BTN_BOT_0/Label"));
		FirstStartIn("ko-KR");
		string tip = Text("TipText/Label_TipText");
		// The tip is any one of language entries 110 to 114, and the test accepts whichever the
		// game shows.
		Assert.Contains(tip, Enumerable.Range(110, 5).Select(DataTableManager.Instance.GetLanguageData));

		Exec("run 3", "escape", "run 0.1", "click BTN_BOT_5", "click TAB_OPTION_1");
		UILabel tab = Ob("BTN_BOT_0/Label").GetComponent<UILabel>();
		Assert.Equal("터렛", tab.text);
		// Korean labels use font 1 of Font_UI.
		Assert.Same(FontManager.Instance.Font_UI[1], tab.trueTypeFont);
		Assert.StartsWith("우주 No.", Main.Label_Space.text);
		// Korean cells left empty fall back to English.
		Assert.Equal("SAVE", Text("Label_Save"));
		Assert.Equal("SAVE / LOAD", Text("Label_SaveLoad"));
		// The English fallback text keeps the Korean font.
		Assert.Same(FontManager.Instance.Font_UI[1], Ob("Label_SaveLoad").GetComponent<UILabel>().trueTypeFont);
	}

	[Fact]
	public void Idle_field_waves_pay_and_a_killed_boss_advances_the_space()
	{
		// a save at space 5 with turret 1 upgraded, so the boss dies in time
		Data.NowSpace = 5;
		Data.turretlv[1] = 12;
		// Saving the edited Data before Restart makes the second start load space 5 from the save.
		DataManager.Instance.SaveData();
		Restart();
		Spwan_Manager sp = Spwan_Manager.instance;
		Assert.Equal(5, sp.Nowspace);
		bool boss = false, wave = false;
		// Up to 180 half-second runs (90 s) while still at space 5; the loop stops as soon as the
		// boss kill moves the space on.
		for (int i = 0; i < 180 && sp.Nowspace == 5; i++)
		{
			Exec("run 0.5");
			foreach (Enemy_Ship e in Engine.SceneObjects.Select(g => g.GetComponent<Enemy_Ship>()).Where(e => e != null))
			{
				// Every field ship carries the STAGE_LV of the table row for the current space.
				Assert.Equal(DataTableManager.Instance.refStage[5].STAGE_LV, e.Lv);
				wave = true;
			}
			if (!boss && sp.bossob_ins_ != null)
			{
				boss = true;
				// When the boss first appears, KillMonster has reached the killmonster_ threshold.
				Assert.True(sp.KillMonster >= sp.killmonster_);
			}
		}
		Assert.True(wave && boss);
		Assert.Equal(6, sp.Nowspace);
		Assert.True(Main.sliver > 0 && (Main.LV > 0 || Main.EXP > 0));
		// Reads the stored save directly, which proves the advance to 6 was written for both
		// NowSpace and Maxstageclear.
		DataManager.GameData saved = PlayerPrefsPro2.GetClass<DataManager.GameData>("gameData");
		Assert.Equal(6, saved.NowSpace);
		Assert.Equal(6, saved.Maxstageclear);
		// the next wave waits, then the map changes to stage 6's background
		Assert.False(sp.Working_);
		// Once Working_ is true again, the background index is stage 6's and differs from stage
		// 5's.
		Until(() => sp.Working_, 10);
		Assert.Equal(DataTableManager.Instance.refStage[6].STAGE_BG_NUM, sp.nowbgnum);
		Assert.NotEqual(DataTableManager.Instance.refStage[5].STAGE_BG_NUM, sp.nowbgnum);
		Assert.True(sp.BG_1[sp.nowbgnum].activeSelf && sp.BG_2[sp.nowbgnum].activeSelf);
		// Only one BG_1 entry is active, so the old background was switched off.
		Assert.Equal(1, sp.BG_1.Count(b => b.activeSelf));
	}

	[Fact]
	public void Boss_not_killed_in_time_escapes_without_advancing()
	{
		EndTutorial();
		Spwan_Manager sp = Spwan_Manager.instance;
		// Space 30 with KillMonster at 100 makes the boss appear within the next frame.
		sp.Nowspace = 30;
		sp.KillMonster = 100;
		Exec("run 0.1");
		Assert.True(sp.bossob_ins_ != null);
		Assert.Contains("WARNING BOSS", Game.Screen());
		Enemy_Ship_Boss boss = sp.bossob_ins_.GetComponent<Enemy_Ship_Boss>();
		// Half-second steps until phase 2; the extra second lets the time bar show.
		Until(() => boss.Phase == 2, 10, 0.5f);
		Exec("run 1");
		Assert.True(boss.TimeBar.activeSelf);   // the countdown shows while the boss waits
		Until(() => Game.Screen().Contains("BOSS ESCAPED"), 40);
		// After the escape, the boss object is gone, the space stays 30, the kill count restarts
		// at 0 and the next wave waits.
		Assert.True(sp.bossob_ins_ == null);
		Assert.Equal(30, sp.Nowspace);
		Assert.Equal(0, sp.KillMonster);
		Assert.False(sp.Working_);
		// This checks only that no advance reached the save; the direct write to Nowspace may not
		// have been saved at all.
		Assert.NotEqual(31, PlayerPrefsPro2.GetClass<DataManager.GameData>("gameData").NowSpace);
	}

	// Two shots land in the frame of a kill (Destroy waits for the frame's end): the second pays nothing.
	[Fact]
	public void A_kill_pays_once_when_more_shots_land_in_its_frame()
	{
		EndTutorial();
		Spwan_Manager sp = Spwan_Manager.instance;
		Until(() => Engine.SceneObjects.Any(g => g.GetComponent<Enemy_Ship>() != null), 10);
		GameObject ship = Engine.SceneObjects.First(g => g.GetComponent<Enemy_Ship>() != null);
		int kills = sp.KillMonster;
		// The first shot kills. Silver is read after it, so only the second shot's pay is
		// compared.
		ship.SendMessage("Damaged", 1000000);
		double silver = Main.sliver;
		ship.SendMessage("Damaged", 1000000);
		// Two killing shots raise KillMonster by exactly one.
		Assert.Equal(kills + 1, sp.KillMonster);
		Assert.Equal(silver, Main.sliver);

		sp.Nowspace = 30;
		sp.KillMonster = 100;
		Exec("run 1.5");   // the boss comes, and its spawn shield ends
		GameObject boss = sp.bossob_ins_;
		// Two killing shots on the boss advance the space by one only, from 30 to 31.
		boss.SendMessage("Damaged", 100000000);
		boss.SendMessage("Damaged", 100000000);
		Assert.Equal(31, sp.Nowspace);
	}

	[Fact]
	public void Pickups_home_in_and_pay_on_a_turret_and_the_magnet_pulls_at_once()
	{
		EndTutorial();
		Exec("click BTN_BOT_0", "escape");   // an open panel puts the ship back at the origin: the turret rows stay just below it
		Assert.Equal(Vector3.zero, Main.PlayerOb.transform.position);
		Assert.InRange(Main.TurretOb[1].transform.position.y, -1f, 0f);
		GameObject drop = InGameObManager.instance.Ob_Item[0];
		double gold = Main.gold;
		// The gold drop starts at (1.5, 3), above the turret row.
		GameObject item = UnityEngine.Object.Instantiate(drop, new Vector3(1.5f, 3, 0), Quaternion.identity);
		item.SendMessage("GetNum_", 50);
		Exec("run 1");
		// Without the magnet, the drop still exists and is still above y = 2 after a second.
		Assert.True(item != null && item.transform.position.y > 2);
		// Within 5 s it reaches the turret, is destroyed and pays at least the 50 it was given.
		Until(() => item == null, 5, 0.5f);
		Assert.True(Main.gold >= gold + 50);

		Main.bluegem = 500;
		// Buy_mag spends all 500 blue gems here, sets Item_Have[0] and shows the magnet effect.
		Exec("send GameScript_Main Buy_mag");
		Assert.True(Data.Item_Have[0]);
		Assert.Equal(0, Main.bluegem);
		Assert.True(Main.EF_MAG.activeSelf);
		gold = Main.gold;
		item = UnityEngine.Object.Instantiate(drop, new Vector3(1.5f, 3, 0), Quaternion.identity);
		item.SendMessage("GetNum_", 50);
		Exec("run 0.5");
		// With the magnet on, the same drop is gone within half a second.
		Assert.True(item == null);
		Assert.True(Main.gold >= gold + 50);
		Exec("send GameScript_Main mag_onoff");
		Assert.False(Main.EF_MAG.activeSelf);
	}

	[Fact]
	public void Level_up_refills_tickets_unlocks_shows_popup_and_opens_new_tab()
	{
		EndTutorial();
		// The shop tab is locked at level 0.
		Assert.Contains("is locked", Game.Exec("click BTN_BOT_4"));
		Exec("send GameScript_Main GetExp 2");
		Assert.Equal(1, Main.LV);
		Assert.Equal(1, Data.playerLevel);
		// The popup shows the old and new level, and while it is open UI_ACTIVE is false.
		Assert.Contains("LV.0 ->  [99ff00]LV.1", Game.Screen());
		Assert.False(Main.UI_ACTIVE);
		Assert.True(Main.Ticket_1 > 0);
		// A level up refills both tickets to the current maxima from DataBaseScript.
		Assert.Equal(DataBaseScript.instance.Max_Ticekt_1(), Main.Ticket_1);
		Assert.Equal(DataBaseScript.instance.Max_Ticekt_2(), Main.Ticket_2);
		Exec("escape");
		Assert.True(Main.UI_ACTIVE);
		Assert.Equal(0, Clones("UI_LV_Up"));
		Exec("click BTN_BOT_4");
		// The tab click sets State_Open to the tab's index 4 and State_OC to 0.
		Assert.Equal(4, Main.State_Open);
		Assert.Equal(0, Main.State_OC);

		// level 2 opens the mothership's skill tab when the popup closes
		LevelUp();
		// Closing the level-2 popup switches to tab 2 and shows the mothership's skill page
		// SKILL_0.
		Assert.Equal(2, Main.State_Open);
		Assert.Equal(0, Main.State_OC);
		Assert.Equal(1, Main.State_Mship);
		Assert.True(Ob("SKILL_0").activeInHierarchy);
	}

	[Fact]
	public void Level_up_gains_one_level_per_call_and_keeps_tickets_above_max()
	{
		EndTutorial();
		Main.Ticket_1 = 99;
		// 100 experience at level 0 gives only one level: 2 go to level 1 and the remaining 98
		// stay as EXP.
		Exec("send GameScript_Main GetExp 100");
		Assert.Equal(1, Main.LV);
		Assert.Equal(98, Main.EXP);
		// A ticket count of 99, above the max, is left as it is by the level up.
		Assert.Equal(99, Main.Ticket_1);
	}

	[Fact]
	public void Lobby_skills_fire_and_charge_by_hits_and_skill_items()
	{
		EndTutorial();
		Main.gold = 1000;
		// With 1000 gold all three skills are learned, and skill 3's charge starts full.
		Exec("send GameScript_Main SK_BUY 1", "send GameScript_Main SK_BUY 2", "send GameScript_Main SK_BUY 3");
		Assert.True(Data.Skill_Bool[1] && Data.Skill_Bool[2] && Data.Skill_Bool[3]);
		Assert.True(Ob("BTN_skill3").activeInHierarchy);
		Assert.Equal(Main.S3_CT, Main.S3_CT_Stream);
		Exec("click BTN_skill1", "click BTN_skill2", "click BTN_skill3");
		// Casting empties skill 1's charge.
		Assert.Equal(0, Main.S1_CT_Stream);
		Exec("run 1.1");
		Assert.True(Main.Skill_1 && Main.Skill_2);
		// While the cast skills run, MapSpeed reads 4 and exactly one Skill_3 copy exists.
		Assert.Equal(4, Spwan_Manager.instance.MapSpeed);
		Assert.Equal(1, Clones("Skill_3"));

		Until(() => Main.S3_CT_Stream > 0, 20, 0.5f);   // main-gun hits charge
		float s3 = Main.S3_CT_Stream;
		// A skill item (Ob_Item[4]) placed on turret 1 adds at least a tenth of S3_CT, truncated
		// to int.
		UnityEngine.Object.Instantiate(InGameObManager.instance.Ob_Item[4], Main.TurretOb[1].transform.position, Quaternion.identity);
		Exec("run 0.1");
		Assert.True(Main.S3_CT_Stream >= s3 + (int)(Main.S3_CT * 0.1f));

		GameObject charged = Main.PlayerOb.GetComponent<Done_PlayerController>().EF_ELECT_SHOT;
		Until(() => charged.activeSelf, 25);   // the passive charges with time
		Exec("click BTN_skill0");
		// Casting the passive drops its charge below 1, and the charged effect turns off within
		// 0.2 s.
		Assert.True(Main.S0_CT_Stream < 1);
		Exec("run 0.2");
		Assert.False(charged.activeSelf);
	}

	[Fact]
	public void Skills_refuse_unpaid_learning_and_recast_while_cooling_down()
	{
		EndTutorial();
		Main.gold = 5;
		// 5 gold is too little for skill 1: nothing is learned, no gold is taken and the button
		// stays hidden.
		Exec("send GameScript_Main SK_BUY 1");
		Assert.False(Data.Skill_Bool[1]);
		Assert.Equal(5, Main.gold);
		Assert.False(Ob("BTN_skill1").activeInHierarchy);

		Main.gold = 1000;
		Exec("send GameScript_Main SK_BUY 3", "click BTN_skill3", "click BTN_skill3", "run 1");
		// The second tap while skill 3 recharges makes no second Skill_3 copy.
		Assert.Equal(1, Clones("Skill_3"));
		float s0 = Main.S0_CT_Stream;
		Assert.True(s0 < Main.S0_CT);
		Exec("click BTN_skill0", "run 0.2");
		// The passive is still charging, so the tap fires nothing and the charge keeps growing.
		Assert.True(Main.S0_CT_Stream > s0);
		Assert.Equal(0, Clones("Skill_Click_Shot"));
	}

	[Fact]
	public void Panels_tabs_escape_and_tutorial()
	{
		// A fresh start shows the tutorial, with State_OC at 9.
		Assert.Equal(9, Main.State_OC);
		Assert.True(Main.UI_TUTORIAL.activeSelf);
		Exec("click BTN_toright", "click BTN_toright");
		Assert.Contains("( 3 / 5 )", Game.Screen());
		Exec("click BTN_toright", "click BTN_toright", "click BTN_toend");
		// Ending the tutorial sets State_OC to 1 and hides the tutorial panel.
		Assert.Equal(1, Main.State_OC);
		Assert.False(Main.InTutorialing);
		Assert.False(Main.UI_TUTORIAL.activeSelf);

		Exec("click BTN_BOT_0");
		Assert.True(Main.UI_OPEN.activeSelf && Main.UI_OPEN_INVEN[0].activeSelf);
		// The chosen bottom tab's sprite turns green.
		Assert.Equal(Color.green, Main.Sprite_B_Tap[0].color);
		Exec("click BTN_BOT_5", "click TAB_OPTION_1");
		Assert.False(Main.UI_OPEN_INVEN[0].activeSelf);
		Assert.True(Ob("OPTION_1").activeInHierarchy);
		Assert.False(Ob("OPTION_0").activeInHierarchy);
		// The first Escape closes the panel (State_OC 1), the second opens pause (2), and the
		// pause close button returns to 1.
		Exec("escape");
		Assert.Equal(1, Main.State_OC);
		Assert.False(Main.UI_OPEN.activeSelf);
		Exec("escape");
		Assert.Equal(2, Main.State_OC);
		Assert.True(Main.UI_PAUSE.activeSelf);
		Exec("click UI_PAUSE/BTN_tox");
		Assert.Equal(1, Main.State_OC);
	}

	[Fact]
	public void Options_damage_and_gold_text_banner_music_and_effects()
	{
		EndTutorial();
		// Clearing the banner means the later check sees only the banner set by the toggle.
		AdMobAndroid.banner = null;
		Exec("click BTN_BOT_5", "click BTN_Btn_BGM");
		Assert.True(InGameBgm.instance.thisaudio.mute);
		Assert.True(BGM_MANAGER.instance.Audio_Bgm.mute);
		Assert.False(BGM_MANAGER.instance.Audio_Effect.mute);
		// One toggle each for effect sound, damage text, gold text and banner type.
		Exec("click BTN_Btn_EFFECTSOUND", "click BTN_Btn_DT", "click BTN_Btn_GT", "click BTN_Btn_Banner");
		Assert.True(BGM_MANAGER.instance.Audio_Effect.mute);
		Assert.Equal("Btn_Off", Main.Sprite_O_Bgm.spriteName);
		Assert.Equal("Btn_Off", Main.Sprite_O_DamageText.spriteName);
		Assert.Equal("Btn_Off", Main.Sprite_O_GoldText.spriteName);
		Assert.Equal("TYPE 2", Main.Label_O_Banner.text);
		// Banner type 2 shows the smart banner.
		Assert.Equal(AdMobAndroidAd.smartBanner, AdMobAndroid.banner);
		// no damage or silver numbers while the field kills
		for (int i = 0; i < 100 && Main.sliver == 0; i++)
		{
			// Up to 20 s until silver is earned, checking every step that no number text copies
			// appear.
			Exec("run 0.2");
			Assert.Equal(0, Clones("Text_Damage") + Clones("Text_Critical") + Clones("Text_Silver"));
		}
		Assert.True(Main.sliver > 0);

		ClosePopups();
		// Toggling all four back unmutes the sound, and damage numbers show again within 10 s.
		Exec("click BTN_BOT_5", "click BTN_Btn_DT", "click BTN_Btn_GT", "click BTN_Btn_BGM", "click BTN_Btn_EFFECTSOUND");
		Assert.False(InGameBgm.instance.thisaudio.mute);
		Assert.False(BGM_MANAGER.instance.Audio_Bgm.mute);
		Assert.False(BGM_MANAGER.instance.Audio_Effect.mute);
		Until(() => Clones("Text_Damage") + Clones("Text_Critical") > 0, 10, 0.2f);
	}

	[Fact]
	public void Info_panel_shows_player_and_session_totals()
	{
		EndTutorial();
		LevelUp();
		LevelUp();
		Exec("click TAB_MSHIP_2");
		// Two level ups from 0 make the label show level 2.
		Assert.Equal("LV.2", Text("MSHIP_2/Label_Lv"));
		Assert.Equal(Data.playerName, Text("MSHIP_2/Label_Name"));
		Assert.Equal(DataBaseScript.instance.Get_Turret_Point_Now() + " / " + DataBaseScript.instance.Get_Turret_Point_Max_Now(), Text("MSHIP_2/Label_Tp"));

		Until(() => Main.Infor_KillMonster > 0, 30);
		int before = Data.Infor_KillMonster + Main.Infor_KillMonster;
		Exec("click TAB_MSHIP_2");
		int shown = int.Parse(Text("MSHIP_2/Label_KillMonster"));
		// The shown kills add the save's total to the session's, so they lie between the sum
		// before the click (at least 1) and the sum after it.
		Assert.InRange(shown, Math.Max(1, before), Data.Infor_KillMonster + Main.Infor_KillMonster);

		// a save moves the session's kills into the save without counting them twice
		Exec("click UI_OPEN/BTN_tox", "send GameScript_Main SaveAllData_InDataManager", "run 5");
		before = Data.Infor_KillMonster + Main.Infor_KillMonster;
		Exec("click BTN_BOT_2");
		// After the save, the shown total still lies within the combined sums, so session kills
		// moved into the save are not added twice.
		shown = int.Parse(Text("MSHIP_2/Label_KillMonster"));
		Assert.InRange(shown, before, Data.Infor_KillMonster + Main.Infor_KillMonster);
		// The play time label shows the saved seconds plus the session's seconds truncated to int,
		// formatted by SecondToTime.
		Assert.Equal(DataBaseScript.instance.SecondToTime(Data.Infor_PlayTime + (int)Main.Infor_Stream_Time), Text("MSHIP_2/Label_PlayTime"));
	}

	[Fact]
	public void Links_open_and_exit_saves_and_quits()
	{
		EndTutorial();
		Exec("click BTN_BOT_5", "click TAB_OPTION_1");
		// Each link button must log OpenURL with its URL from Lobby_Ingame.
		foreach (string b in new[] { "tofacebook", "tocommu", "toreview", "todonate", "tocafe" }) Exec("click BTN_" + b);
		Lobby_Ingame li = Lobby_Ingame.instnace;
		foreach (string url in new[] { li.URL_FACEBOOK, li.URL_COMMU, li.URL_REVIEW, li.URL_DONATE, li.URL_CAFE })
			Assert.Contains("OpenURL: " + url, Log);
		Exec("click BTN_toachieve");
		// The achievements button signs in to Play Games Services.
		Assert.True(Prime31.PlayGameServices.signedIn);
		Exec("click BTN_tohelp");
		// Help reopens the tutorial with State_OC at 9; two Escapes close it and then open pause.
		Assert.Equal(9, Main.State_OC);
		Exec("escape", "escape");
		Assert.Equal(2, Main.State_OC);
		Main.sliver = 777;
		Exec("click UI_PAUSE/BTN_toexit");
		Assert.Contains("Application.Quit", Log);
		// The exit button saves before quitting, so the stored silver is the 777 set just before.
		Assert.Equal(777, PlayerPrefsPro2.GetClass<DataManager.GameData>("gameData").sliver);
	}

	[Fact]
	public void Red_badges_follow_what_is_affordable_and_tabs_unlock_by_level()
	{
		EndTutorial();
		GameObject badge = Ob("UI_RED_TURRET_BOT");
		// The turret badge is hidden while turret 1's upgrade is unaffordable.
		Assert.False(badge.activeSelf);
		// Once silver covers that upgrade, both the bottom badge and turret 1's badge show.
		Until(() => Main.sliver >= DataBaseScript.instance.GetTurretPrice(1)[1], 40);
		Assert.True(badge.activeSelf && Ob("UI_RED_TURRET_1").activeSelf);
		ClosePopups();
		Exec("click BTN_BOT_0");
		// Upgrades, at most 20 times, while silver still covers the price; when it no longer does,
		// the badge hides.
		for (int i = 0; i < 20 && Main.sliver >= DataBaseScript.instance.GetTurretPrice(1)[1]; i++) Exec("click Btn_Turret_1/BTN_UPGRADE");
		Assert.True(Data.turretlv[1] > 0);
		Assert.False(badge.activeSelf);

		while (Main.LV < 2) LevelUp();
		// Tab 1 is still locked at level 2 and opens at level 3.
		Assert.Contains("is locked", Game.Exec("click BTN_BOT_1"));
		Assert.True(Ob("BTN_BOT_1/LOCK").activeSelf);
		LevelUp();
		Assert.False(Ob("BTN_BOT_1/LOCK").activeSelf);
		Exec("click UI_OPEN/BTN_tox", "click BTN_BOT_1");
		Assert.Equal(1, Main.State_Open);
	}

	[Fact]
	public void Debug_buttons_grant_clear_level_ticket_and_reset()
	{
		EndTutorial();
		Exec("click BTN_BOT_5", "click TAB_OPTION_2", "click BTN_totest_get");
		// totest_get grants 500000 of each currency, one level and 100 of material 7, and the
		// stored gem_red shows that it saved.
		Assert.True(Main.sliver >= 500000 && Main.gold >= 500000 && Main.redgem >= 500000 && Main.bluegem >= 500000 && Main.planet >= 500000);
		Assert.Equal(1, Main.LV);
		Assert.Equal(100, Data.material_etc[7]);
		Assert.Equal(500000, PlayerPrefsPro2.GetClass<DataManager.GameData>("gameData").gem_red);
		Exec("click BTN_tostageclear");
		Assert.Equal(100, Data.Maxstageclear);
		int t1 = Main.Ticket_1, t2 = Main.Ticket_2;
		// The ticket button adds one of each ticket.
		Exec("click BTN_toticket_test");
		Assert.Equal(t1 + 1, Main.Ticket_1);
		Assert.Equal(t2 + 1, Data.RaidTicket);
		Exec("click BTN_totestlvup");
		Assert.Equal(2, Main.LV);

		// Reset reloads GamePlay with a new save: a second Data Create, zero silver, level 0 and
		// the tutorial on.
		Exec("escape", "click BTN_BOT_5", "click BTN_resetall", "run 3");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(2, Log.Count(l => l.StartsWith("Data Create")));
		Assert.Equal(0, Data.sliver);
		Assert.Equal(0, Main.LV);
		Assert.True(Main.InTutorialing);
		// the kept managers that 0_Logo made again run once: one ticket timer, one music
		Assert.Single(Engine.SceneObjects, g => g.GetComponent<DataStreamManager>() != null);
		Assert.Single(Engine.SceneObjects, g => g.GetComponent<BGM_MANAGER>() != null);

		// Saving after the reset and restarting loads the cleared values.
		Exec("escape", "send GameScript_Main SaveAllData_InDataManager");
		Restart();
		Assert.Equal(0, Data.Maxstageclear_normal);
		Assert.Equal(0, Data.material_etc[7]);
	}
}
