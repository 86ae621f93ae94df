// Scene builders for the battle: 4_Loading_togame -> Battle (MODE/STAGE from PlayerPrefs) -> 5_Loading_tolobby -> GamePlay.
// Names: the managers are "GameScript" (skill1..3), "Battle_UI" (topause, toresume, togiveup, toexit, toreward2x),
// "Player" (toskill_0), "Mission_Manager"; the buttons for them are "BTN_PAUSE", "BTN_RESUME", "BTN_GIVEUP",
// "BTN_EXIT", "BTN_REWARD2X", "BTN_SKILL0".."BTN_SKILL3" (shown while their panel or learned skill is).
// Field: enemies come down from y 5 to the planet (top at y -3.5); the player ship and its guns sit at y -2.5.
using UnityEngine;
using static Build;
using static Scenes_Lobby;

public static class Scenes_Battle
{
	public const string Battle = "Battle";

	public static void Register()
	{
		Engine.RegisterScene("4_Loading_togame", () => Loading(Battle));
		Engine.RegisterScene(Battle, BattleScene);
		Engine.RegisterScene("5_Loading_tolobby", () => Loading("GamePlay"));
	}

	static void Loading(string next)
	{
		Add<loading>(Ob("Loading"), l => { l.Time_Next = 2f; l.NextScene = next; });
		Add<TipText>(Ob("TipText"));
	}

	static void BattleScene()
	{
		DataBaseScript db = DataBaseScript.instance;

		// The player ship ("Player": pickups home in on it and pay on touching a TURRET), its main gun (slot 0,
		// its hits charge skills 1-3), turrets, fighter ships, items and motherships, which
		// GameScript_Battle_Game switches on from the save.
		GameObject player = Trigger(Ob("Player"), "TURRET", 1f, 0.8f, true);
		player.transform.position = new Vector3(0, -2.5f, 0);
		Add<Done_PlayerController>(player, p => { p.inBattle = true; p.speed = 10; p.movespeed = 2; });
		GameObject[] turrets = new GameObject[db.TURRET_MAX_NUM + 1];
		turrets[0] = Gun(player, "Turret0", 0, 0.4f, true);
		for (int i = 1; i < turrets.Length; i++) turrets[i] = Gun(player, "Turret" + i, -1.2f + (i - 1) % 5 * 0.6f, -0.3f - (i - 1) / 5 * 0.2f);
		GameObject[] ships = Obs("Fship", player.transform, db.FSHIP_MAX_NUM + 1);
		for (int i = 1; i < ships.Length; i++)
		{
			ships[i].transform.localPosition = new Vector3(-1.2f + (i - 1) % 5 * 0.6f, 0.8f + (i - 1) / 5 * 0.3f, 0);
			Add<PlayerF_AI>(ships[i], f => { f.Speed = 0.5f; f.WaitTime = 2; f.Ob_Turret = new[] { Gun(ships[i], "Gun", 0, 0) }; });
		}
		GameObject[] items = new GameObject[db.TURRET_SP_MAX_NUM + 1];
		items[0] = Ob("Item0", player);
		for (int i = 1; i < items.Length; i++) items[i] = Gun(player, "Item" + i, -1.25f + i * 0.35f, 1.3f);

		GameScript_Battle_Game game = Add<GameScript_Battle_Game>(Ob("GameScript"), g =>
		{
			g.PlayerOb = player;
			g.TurretOb = turrets;
			g.ShipOb = ships;
			g.MShipOb = Obs("MShip", player.transform, db.MSHIP_MAX_NUM + 1);
			g.OB_ITEM_ETC = items;
			Put(g, g.gameObject, "OB_BAR_PLAYERHP", "OB_BAR_BOSSHP");
			Put(g, g.OB_BAR_PLAYERHP, "UI_BAR_PLAYER_HP", "Label_Player_Hp");
			Put(g, g.OB_BAR_BOSSHP, "UI_BAR_BOSS_HP", "Label_Boss_Hp");
			g.UI_OB_SKILL = Obs("UI_SKILL", g.transform, 4);
			GameObject s0 = Ob("SKILL0", g.gameObject);   // the passive (tap on the ship), always there
			Put(g, s0, "Sprite_Skill0", "Bar_SK_0", "Label_Skill0");
			Txt(s0, "BTN_SKILL0", 744, player, "toskill_0");
			for (int i = 1; i < 4; i++)
			{
				Put(g, g.UI_OB_SKILL[i], "Sprite_Skill" + i, "Bar_SK_" + i, "Label_Skill" + i, "EF_SKILLON_" + i);
				Txt(g.UI_OB_SKILL[i], "BTN_SKILL" + i, 740 + i, g.gameObject, "skill" + i);
			}
		});
		game.OB_BAR_BOSSHP.SetActive(false);
		game.Skill_1_EF.SetActive(false);

		// The panels that Game_Battle_UI switches by GameState.
		Game_Battle_UI ui = Add<Game_Battle_UI>(Ob("Battle_UI"), u =>
		{
			GameObject go = u.gameObject;
			Put(u, go, "UI_START", "UI_NORMAL", "UI_PAUSE", "UI_OVER_WAIT", "UI_OVER_END", "UI_CLEAR_WAIT", "UI_CLEAR_END", "UI_LOOT_END");
			u.UI_START_VIEW = new[] { Txt(u.UI_START, "VIEW_PLANET", 254), Txt(u.UI_START, "VIEW_RAID", 255) };
			Txt(u.UI_NORMAL, "BTN_PAUSE", 30, go, "topause");
			Txt(u.UI_PAUSE, "TITLE", 30);
			Txt(u.UI_PAUSE, "BTN_RESUME", 31, go, "toresume");
			Txt(u.UI_PAUSE, "BTN_GIVEUP", 32, go, "togiveup");
			Txt(u.UI_PAUSE, "BTN_EXIT", 28, go, "toexit");
			Txt(u.UI_OVER_WAIT, "TITLE", 34);
			Txt(u.UI_OVER_END, "TITLE", 34);
			Txt(u.UI_CLEAR_WAIT, "TITLE", 33);
			Txt(u.UI_CLEAR_END, "TITLE", 33);
			Put(u, u.UI_CLEAR_END, "UI_REWARD_2X", "UI_REWARD_2X_END");
			Txt(u.UI_REWARD_2X, "BTN_REWARD2X", 46, go, "toreward2x");
			Txt(u.UI_REWARD_2X_END, "TITLE", 46);
			Txt(u.UI_LOOT_END, "TITLE", 35);
			Txt(u.UI_LOOT_END, "BTN_EXIT", 28, go, "toexit");
			u.UI_ITEM_OB = Obs("UI_ITEM", u.UI_LOOT_END.transform, 5);
			Put(u, u.UI_ITEM_OB[0], "Label_silver");
			Put(u, u.UI_ITEM_OB[1], "Label_redgem");
			Put(u, u.UI_ITEM_OB[2], "Label_planet");
			Put(u, u.UI_ITEM_OB[3], "Label_mship_mat", "Sprite_Mship_mat");
			Put(u, u.UI_ITEM_OB[4], "Label_mship0_mat");
		});
		ui.OB_DEATH.SetActive(false);

		Add<Mission_Manager>(Ob("Mission_Manager"), m =>
		{
			Put(m, ui.UI_START, "Label_Now_Stage");
			Put(m, ui.UI_CLEAR_END, "Label_Now_Stage_end");
			Put(m, ui.UI_NORMAL, "Label_enemy");
			Put(m, m.gameObject, "Pos_Enemy");
			m.Pos_Enemy.position = new Vector3(0, 5, 0);
			m.OB_ENEMY = m.OB_ENEMY_BR = new[] { Stone("Enemy_Stone", 10, 0.4f, 1), Ship, Stone("Enemy_Stone_Big", 30, 0.3f, 2) };
			m.OB_BOSS = PlanetBoss;
			m.OB_BOSS_BR = new[] { RaidBoss, RaidBoss, RaidBoss, RaidBoss, RaidBoss };
			m.Player_X_Speed = 1;
		}, ("OB_MAP", 3));

		ObManagers();
		Add<InGameBgm_Battle>(Ob("InGameBgm_Battle"), ("Bgm_Clip", 2));
		Add<Planet_Player>(Trigger(Ob("Planet"), "PLANET", 8, 2, false)).transform.position = new Vector3(0, -4.5f, 0);
		Trigger(Ob("DESBOX"), "DESBOX", 10, 1, false).transform.position = new Vector3(0, 6.5f, 0);
	}

	// Battle prefabs (shared ones come from Scenes_Lobby; all made once per Game.Start).
	// Top gun tier (level 15+): a bomb whose blast (Bomb_Trigger) hits everything near for 0.5 s.
	static GameObject Missile => Bullet("Missile", 0.3f, b =>
	{
		b.Bomb_Type = true;
		b.FX_HIT = Prefab("Blast", p =>
		{
			Trigger(p, "Untagged", 3, 3, false);
			Add<Bomb_Trigger>(p, t => { t.Collider_ = p.GetComponent<Collider2D>(); t.normal_bomb = true; });
			p.AddComponent<Des_S>();
		});
	});

	// Enemy shots fall on the planet and can be shot down (ENEMY); also InGameObManager.Ob_Enemy_Bim[0].
	public static GameObject EnemyShot(string name, float h) => Prefab(name, p =>
	{
		Trigger(p, "ENEMY", 0.4f, h, true);
		Add<Bullet_Enemy>(p, b => { b.Speed = 150; b.Damage = 1; b.DesTime = 6; b.FX_HIT = Fx("FX_HIT"); });
	});

	static GameObject Stone(string name, int hp, float speed, int damage) => Prefab(name, p =>
		Add<Enemy_stone_battle>(Enemy(p, 0.6f), e => { e.Hp = hp; e.Speed_Down = speed; e.Damage = damage; e.BarExist = true; e.FX_DIE = Fx("FX_DIE"); }));

	static GameObject Ship => Prefab("Enemy_Ship_battle", p =>
		Add<Enemy_Ship_battle>(Enemy(p, 0.6f), e => { e.Hp = 20; e.Speed_Down = 0.8f; e.WaitTime = 1; e.at_speed = 3; e.BarExist = true; e.FX_DIE = Fx("FX_DIE"); }));

	static GameObject PlanetBoss => Prefab("Enemy_Boss_Planet", p =>
		Add<Enemy_Boss_Planet>(Enemy(p, 1.5f), b => { b.Hp = 100; b.Speed_Move = 0.25f; }, ("ThisSprite", 5)));

	static GameObject RaidBoss => Prefab("Enemy_Boss_BR", p =>
	{
		Enemy_Boss_BR b = Add<Enemy_Boss_BR>(Enemy(p, 1.5f), e =>
		{
			e.Hp = 50; e.Bim_Persent = 10; e.Speed_Move = 0.5f; e.Speed_Move_RL = 0.3f; e.at_speed = 4; e.WaitTime = 1;
			e.Bim = EnemyShot("Boss_Beam", 0.8f);
		}, ("Bim_Pos", 2));
		b.Bim_Pos[0].transform.localPosition = new Vector3(-0.8f, -0.8f, 0);
		b.Bim_Pos[1].transform.localPosition = new Vector3(0.8f, -0.8f, 0);
	});

	// Battle enemies are 3 wide so that guns anywhere along the ship reach every lane; moved by Translate.
	static GameObject Enemy(GameObject p, float h)
	{
		Trigger(p, "ENEMY", 3, h, true).GetComponent<Rigidbody2D>().isKinematic = true;
		return p;
	}

	static GameObject Trigger(GameObject go, string tag, float w, float h, bool body)
	{
		go.tag = tag;
		go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		if (body) go.AddComponent<Rigidbody2D>();
		return go;
	}

	static GameObject Gun(GameObject parent, string name, float x, float y, bool main = false)
	{
		GameObject go = Ob(name, parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		Add<Parts_Tower_battle>(go, t =>
		{
			t.Damage = 5;
			t.at_speed = 0.5f;
			t.Ob_Bim_All = new[] { Bullet("Bullet_1"), Bullet("Bullet_2", 0.3f), Bullet("Bullet_3", 0.4f), Missile };
			t.Ob_Bim = t.Ob_Bim_All[0];
			t.Main_Turret = t.Main_Turret_Battle = main;
		});
		return go;
	}

	// A label from the language table; with a handler it is a button (Btn_Num) too.
	static GameObject Txt(GameObject parent, string name, int csv, GameObject target = null, string handler = null)
	{
		GameObject go = target ? Btn(name, parent, target, handler) : Ob(name, parent);
		go.AddComponent<UILabel>();
		go.AddComponent<Language_Set_Csv_InGame>().CSVNUM = csv;
		return go;
	}
}
