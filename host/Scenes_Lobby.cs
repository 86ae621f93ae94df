// Scene builders for 0_Logo and GamePlay (lobby and idle field), and the shared prefabs and managers
// (Bullet, Enemy, Boss, Fx, Msg, Text, Item, ObManagers) that Scenes_Battle uses too.
// Names: a manager is an object named after its class ("GameScript_Main", "Shop_Script", ...); bottom tabs
// are "BTN_BOT_<n>" (selectbot n: 0 turret, 1 research, 2 mothership, 3 planet, 4 shop, 5 option, 6 fighter);
// sub-tabs "TAB_<GROUP>_<i>" open panels "<GROUP>_<i>"; rows are "<Class>_<num>" with their buttons as
// children ("Btn_Turret_3/BTN_UPGRADE"); other buttons are "BTN_<handler>[_<num>]".
using System;
using System.Linq;
using UnityEngine;
using static Build;

/// <summary>
/// Builds the 0_Logo and GamePlay scenes through the Build helpers. Every prefab comes from
/// Prefab(name, make), so a helper called again (here or from Scenes_Battle) with the same name
/// returns the asset already made. In that case its other arguments are ignored.
/// </summary>
public static class Scenes_Lobby
{
	/// <summary>
	/// Assigned at the top of GamePlay. Tabs and Row send their buttons to it, so they must only
	/// run after that assignment.
	/// </summary>
	static GameObject M;   // the GameScript_Main object, target of most buttons

	// ---- 0_Logo: the managers kept across scenes, then a fade to GamePlay
	public static void Logo()
	{
		Add<DataManager>(Ob("DataManager"), d => d.ThisScene = "0_Logo");
		Add<DataBaseScript>(Ob("DataBaseScript"));
		Add<DataTableManager>(Ob("DataTableManager"));
		Add<DataStreamManager>(Ob("DataStreamManager"));
		Add<SocialManager>(Ob("SocialManager"));
		GameObject bgm = Ob("BGM_MANAGER");
		// Both AudioSources go on the same object and are told apart only by the field that holds
		// each. The size entry makes Fill create two blank clips, Bgm_Clip0 and Bgm_Clip1.
		Add<BGM_MANAGER>(bgm, b => { b.Audio_Bgm = bgm.AddComponent<AudioSource>(); b.Audio_Effect = bgm.AddComponent<AudioSource>(); }, ("Bgm_Clip", 2));
		Add<FrameManager>(Ob("FrameManager"));
		Add<DebugManager>(Ob("DebugManager"));
		Add<UnityAds_PELDERIX>(Ob("UnityAds_PELDERIX"));
		GameObject fonts = Ob("FontManager");
		fonts.AddComponent<Main_DontDes>();
		// The size entry gives Font_UI ten blank fonts, named Font_UI0 to Font_UI9.
		Add<FontManager>(fonts, ("Font_UI", 10));
		GameObject em = Ob("EffectManager");
		em.AddComponent<AudioSource>();
		// Fill runs after the setter. The arrays set here keep their non-null elements, and only
		// the four AudioSound fields named in the size list get new arrays of blank clips (for
		// example AudioSound_0 to AudioSound_2).
		Add<EffectManager>(em, e =>
		{
			// Repeat copies one reference, so all six slots point to the same cached SystemMessage
			// asset, not to six separate objects.
			e.SystemMessageOb = Enumerable.Repeat(Msg("SystemMessage"), 6).ToArray();
			e.SystemMessageOb_Glow = Enumerable.Repeat(Msg("SystemMessage_Glow"), 4).ToArray();
			e.SystemMessageOb_Error = Enumerable.Repeat(Msg("SystemMessage_Error"), 3).ToArray();
			e.SystemMessageOb_GetGem = Msg("SystemMessage_GetGem");
			// The text argument takes effect only when this name is first made. Another
			// Msg("SystemMessage_Package", ...) later in the same Game.Start returns this asset
			// with "PACKAGE".
			e.SystemMessageOb_BuyInapp_Package = Enumerable.Repeat(Msg("SystemMessage_Package", "PACKAGE"), 10).ToArray();
			e.SMG_TP_NEED = Msg("SMG_TP_NEED", "NOT ENOUGH TURRET POINT");
			e.SMG_LP_NEED = Msg("SMG_LP_NEED", "NOT ENOUGH LEADER POINT");
			e.SystemMessageOb_Lvup = Prefab("UI_LV_Up", p => Add<UI_LV_Up>(p));
			e.UIEF_CRAFT_MSHIP = Prefab("UI_Craft_Ship", p => Add<UI_Craft_Ship>(p, ("Sprite_Flames", 3)));
			e.UIEF_GET_MSHIP_1 = Prefab("UI_Draw_Ship", p => Add<UI_Draw_Ship>(p, ("Sprite_Flames", 3)));
		}, ("AudioSound_", 3), ("AudioSound_Click", 2), ("AudioSound_Success", 1), ("AudioSound_Error", 1));
		Add<TipText>(Ob("TipText"));
		GameObject logo = Ob("Logo");
		logo.AddComponent<UISprite>();
		// This fade component is what moves the logo scene on, because its NextScne field names
		// GamePlay.
		Add<NextScene_Alpha>(logo, n => { n.ThisType = NextScene_Alpha.TYPE.FadeOut; n.TransTime = 1; n.WaitTime = 0.5f; n.NextScne = "GamePlay"; });
	}

	// ---- shared prefabs (made once per Game.Start)
	public static GameObject Fx(string name, float life = 0.5f) => Prefab(name, p => p.AddComponent<Des_S>().TimeDes = life);

	/// <summary>
	/// Cached by name, so a Msg name keeps the text of its first call for the whole Game.Start.
	/// Msg("SystemMessage") is therefore the same object everywhere it is asked for.
	/// </summary>
	public static GameObject Msg(string name, string text = "") => Prefab(name, p =>
	{
		// The text is written on the Label_This that Fill has just created inside the prefab.
		Add<Label_Message>(p).Label_This.text = text;
		// Its lifetime is 2, longer than the 0.5 that Fx uses by default.
		p.AddComponent<Des_S>().TimeDes = 2;
	});

	/// <summary>
	/// Fill makes six NumberRender and ten Sprite blanks. Des_S keeps whatever TimeDes it starts
	/// with.
	/// </summary>
	public static GameObject Text(string name) => Prefab(name, p => { Add<Img_Text>(p, ("NumberRender", 6), ("Sprite", 10)); p.AddComponent<Des_S>(); });

	/// <summary>
	/// Tags the object and adds a Rigidbody2D only when body is true. It returns the new collider
	/// so that callers can set its size or radius.
	/// </summary>
	static T Trigger<T>(GameObject p, string tag, bool body) where T : Collider2D
	{
		p.tag = tag;
		if (body) p.AddComponent<Rigidbody2D>();
		return p.AddComponent<T>();
	}

	// Bullet_S flying up at 8/s (AddForce once, as Unity's Force mode over a 0.02 s step).
	public static GameObject Bullet(string name, float width = 0.2f, Action<Bullet_S> set = null) => Prefab(name, p =>
	{
		// Bullets are Untagged and carry their own Rigidbody2D. The box is width × 0.4, with a
		// width of 0.2 unless given.
		Trigger<BoxCollider2D>(p, "Untagged", true).size = new Vector2(width, 0.4f);
		// set runs last inside the setter, so a caller's values override these defaults. Skill_3's
		// Speed of 200 works out to 200 × 0.02 = 4 per second, under the rule in the comment
		// above.
		Add<Bullet_S>(p, b => { b.Speed = 400; b.DesTime = 3; b.FX_HIT = Fx("FX_HIT"); set?.Invoke(b); });
	});

	/// <summary>
	/// Enemies get the ENEMY tag and no Rigidbody2D. The golden flag is the only difference between
	/// normal and gold variants of the same hp.
	/// </summary>
	public static GameObject Enemy(string name, int hp, bool golden) => Prefab(name, p =>
	{
		Trigger<BoxCollider2D>(p, "ENEMY", false);
		Add<Enemy_Ship>(p, e =>
		{
			// The SpriteRenderer goes on the prefab itself before Fill runs, so Fill sees
			// ThisSprite as set and makes no blank child for it.
			e.ThisSprite = p.AddComponent<SpriteRenderer>();
			e.Hp = hp; e.Speed_Down = 1.5f; e.Speed = 1; e.WaitTime = 4; e.PersentItem = 20; e.PersentSkillItem = 3;
			e.GoldenShip = golden; e.FX_DIE = Fx("FX_DIE");
		});
	});

	public static GameObject Boss(string name, int hp) => Prefab(name, p =>
	{
		// The boss box is 2 × 1.5. Like Enemy, it has the ENEMY tag and no body.
		Trigger<BoxCollider2D>(p, "ENEMY", false).size = new Vector2(2, 1.5f);
		Add<Enemy_Ship_Boss>(p, e =>
		{
			e.ThisSprite = p.AddComponent<SpriteRenderer>();
			e.Hp = hp; e.Speed_Down = 1; e.Speed = 1; e.WaitTime = 15; e.undeadTime = 1; e.PersentItem = 90; e.PersentSkillItem = 30;
			e.FX_DIE = Fx("FX_DIE");
		});
	});

	// Pickups home in after 2 s (or at once inside the magnet) and pay on touching a TURRET.
	public static GameObject Item(string name, Item_Ob.TYPETHIS type, int num) => Prefab(name, p =>
	{
		// Unity reports trigger contacts only when one collider of the pair has a Rigidbody2D.
		// Turrets have none, so the body on the pickup lets the TURRET touch register.
		Trigger<CircleCollider2D>(p, "Untagged", true).radius = 0.2f;
		// The last argument becomes Num. The three skill pickups carry 1, 2 and 3, and gold, gems
		// and Earth carry 1.
		Add<Item_Ob>(p, i => { i.TYPE_ITEM = type; i.Num = num; i.Mag_On = true; });
	});

	// InGameObManager and InGameEFManager with their prefabs (lobby and battle).
	public static void ObManagers()
	{
		Add<InGameObManager>(Ob("InGameObManager"), o =>
		{
			o.Ob_Item = new[] {
				Item("Item_Gold", Item_Ob.TYPETHIS.GOLD, 1), Item("Item_RedGem", Item_Ob.TYPETHIS.REDGEM, 1),
				Item("Item_Skill_1", Item_Ob.TYPETHIS.SKILL, 1), Item("Item_Skill_2", Item_Ob.TYPETHIS.SKILL, 2),
				Item("Item_Skill_3", Item_Ob.TYPETHIS.SKILL, 3), Item("Item_BlueGem", Item_Ob.TYPETHIS.BLUEGEM, 1),
				Item("Item_Earth", Item_Ob.TYPETHIS.EARTH, 1) };
			// Ob_Ship_Icon gets 42 blanks, the same count as the MShip_ slots built in GamePlay.
			o.Ob_Item_Ship = Prefab("Item_Ship", p => { Trigger<CircleCollider2D>(p, "Untagged", true); Add<Item_Ob_ship>(p, ("Ob_Ship_Icon", 42)); });
			o.Ob_Item_Ship_0 = Prefab("Item_Ship_0", p => { Trigger<CircleCollider2D>(p, "Untagged", true); Add<Item_Ob_ship_0>(p); });
			// Skill_0 and Skill_2 are timed effects that live for 2. Skill_3 is a 5-wide bullet at
			// Speed 200.
			o.Ob_Skill = new[] { Fx("Skill_0", 2), Fx("Skill_2", 2),
				Bullet("Skill_3", 5, b => { b.Skill_3 = true; b.Speed = 200; }) };
			// The Shot children are made inside the Skill_Click_Home make call. Their parent is a
			// prefab, so Ob makes each of them part of that asset rather than a scene object.
			o.Ob_Skill_Click = new[] {
				Prefab("Skill_Click_Laser", p => { Trigger<BoxCollider2D>(p, "Untagged", true).size = new Vector2(0.5f, 12); Add<Bullet_S>(p, b => { b.Laser = true; b.DesTime = 1; }); }),
				Bullet("Skill_Click_Shot", 1),
				Prefab("Skill_Click_Home", p => Add<Bullet_Home>(p, h => { h.DesTime = 3; h.bim_in_ob = new[] { -1f, 0f, 1f }.Select(x => Shot(p, x)).ToArray(); })) };
			o.Ob_Text = new[] { Text("Text_Damage"), Text("Text_Critical"), Text("Text_Silver"), Text("Text_Bomb") };
			o.Ob_UI = new[] { Msg("UI_Space_Clear", "SPACE CLEAR"), Msg("UI_Boss_Escaped", "BOSS ESCAPED"), Fx("UI_2", 2), Fx("UI_3", 2), Msg("UI_Boss_Warning", "WARNING BOSS") };
			o.ob_EF_2D = new[] { Fx("EF_Get"), Fx("EF_1"), Fx("EF_Upgrade"), Fx("EF_Buy") };
			// Going through Scenes_Battle.EnemyShot means the lobby and the battle share one
			// cached Enemy_Bim asset.
			o.Ob_Enemy_Bim = new[] { Scenes_Battle.EnemyShot("Enemy_Bim", 0.4f) };
		});
		GameObject ef = Ob("InGameEFManager");
		ef.AddComponent<AudioSource>();
		// The AudioSource is added before the manager. The size entries give five SFX_EF clips and
		// seven SFX_Item_Get clips.
		Add<InGameEFManager>(ef, e => e.EF_ETC = new[] { Fx("EF_Skill"), Fx("EF_Skill_0") }, ("SFX_EF", 5), ("SFX_Item_Get", 7));
	}

	/// <summary>
	/// One of the three guns of the homing skill. Each has its own collider and Bullet_S, and all
	/// of them share the cached FX_HIT effect.
	/// </summary>
	static GameObject Shot(GameObject home, float x)
	{
		GameObject s = Ob("Shot", home);
		s.transform.localPosition = new Vector3(x, 0, 0);
		Trigger<BoxCollider2D>(s, "Untagged", true).size = new Vector2(0.3f, 0.4f);
		Add<Bullet_S>(s, b => { b.Speed = 400; b.DesTime = 3; b.FX_HIT = Fx("FX_HIT"); });
		return s;
	}

	// ---- UI helpers
	static UILabel L(string name, GameObject parent) => Ob(name, parent).AddComponent<UILabel>();

	// A tappable button: BoxCollider + Btn_Num sending handler(num) to target on OnClick.
	public static GameObject Btn(string name, GameObject parent, GameObject target, string handler, int num = 0)
	{
		// The 3D BoxCollider is what Game.Exec checks on click. When it is disabled, click reports
		// "<name> is locked" and sends nothing.
		GameObject b = Ob(name, parent);
		b.AddComponent<BoxCollider>();
		// Btn_Num holds the target, the handler and the number that a click forwards.
		Btn_Num n = b.AddComponent<Btn_Num>();
		n.target = target; n.handler = handler; n.num = num;
		return b;
	}

	/// <summary>
	/// A num of -1 (the default) leaves the suffix off and sends 0. B(p, M, "tox") gives BTN_tox
	/// with 0, and B(p, shop, "purchase_inapp", 3) gives BTN_purchase_inapp_3 with 3.
	/// </summary>
	static GameObject B(GameObject parent, GameObject target, string handler, int num = -1) =>
		Btn("BTN_" + handler + (num < 0 ? "" : "_" + num), parent, target, handler, Math.Max(num, 0));

	// n tab buttons "TAB_<group>_<i>" (their sprites turn green) and their panels "<group>_<i>".
	static GameObject[] Tabs(GameObject parent, string group, string handler, int n, out UISprite[] sprites)
	{
		// Example: Tabs(p0, "TURRET", h, 4) makes TAB_TURRET_0..3, each sending h(i) to M, and
		// panels TURRET_0..3. The panels are siblings of the tabs under parent, not children of
		// them.
		sprites = new UISprite[n];
		GameObject[] panels = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			// The UISprite is added to the tab button itself, so the sprites array and the
			// colliders used later by the unlock manager belong to the same objects.
			sprites[i] = Btn("TAB_" + group + "_" + i, parent, M, handler, i).AddComponent<UISprite>();
			panels[i] = Ob(group + "_" + i, parent);
		}
		return panels;
	}

	// A lobby row: its buttons ("FIELD=handler", sent to GameScript_Main), inspector values, then blanks.
	static T Row<T>(string name, GameObject parent, Action<T> set, params string[] btns) where T : Component
	{
		// Row does not go through Add because the buttons must exist before set runs. set can then
		// read them, as the BTN_GO collider lookups do.
		GameObject go = Ob(name, parent);
		T c = go.AddComponent<T>();
		foreach (string b in btns)
		{
			// "BTN_BUY=BTR" fills the public field BTN_BUY with a child named BTN_BUY that sends
			// BTR with 0 to M.
			string[] p = b.Split('=');
			typeof(T).GetField(p[0]).SetValue(c, Btn(p[0], go, M, p[1]));
		}
		set(c);
		// Fill runs last, so it only creates blanks for fields that neither the buttons nor set
		// assigned.
		Fill(c);
		return c;
	}

	static void Csv(UILabel l, int csv)
	{
		l.gameObject.AddComponent<Language_Set_Csv>().CSVNUM = csv;
	}

	// ---- GamePlay: lobby UI and the idle field
	public static void GamePlay()
	{
		// Row keys are read from these tables while the scene is being built, so this depends on
		// the DataTableManager created in 0_Logo.
		DataTableManager dt = DataTableManager.Instance;
		// Assigned before anything below that calls Tabs, Row or B with M as target.
		M = Ob("GameScript_Main");
		// Added without Fill. The single Fill(m) near the end runs after every field has been
		// wired, so only what is still null there becomes a blank.
		GameScript_Main m = M.AddComponent<GameScript_Main>();
		GameObject field = Ob("Field");
		GameObject player = Ob("Player", field);
		player.transform.position = Vector3.zero;   // where SetCamPos puts it back when a panel opens
		player.AddComponent<Rigidbody2D>();
		Add<Done_PlayerController>(player, p => { p.speed = 5; p.movespeed = 2; p.boundary = new Done_Boundary { xMin = -2, xMax = 2, zMin = 0, zMax = 0 }; });
		m.PlayerOb = player;
		m.EF_MAG = Ob("EF_MAG", player);
		// The magnet circle has a radius of 8 and no body. Trigger contacts with it come from the
		// pickups' own Rigidbody2D.
		Trigger<CircleCollider2D>(m.EF_MAG, "MAG", false).radius = 8;
		GameObject des = Ob("DESBOX", field);
		des.transform.position = new Vector3(0, 7, 0);
		// A 10 × 1 box at y 7, above the spawn lanes at y 5.5.
		Trigger<BoxCollider2D>(des, "DESBOX", false).size = new Vector2(10, 1);

		// turrets (0 is the main gun on the ship), fighter ships, items, motherships
		GameObject[] bims = { Bullet("Bullet_1"), Bullet("Bullet_2", 0.3f), Bullet("Bullet_3", 0.4f) };
		// Turrets, item slots and spawn lanes index this array. Turret 7, for example, lands at
		// xs[7 % 5] = 0.6 and y = -0.4 - 0.2 × (7 / 5) = -0.6.
		float[] xs = { 0, -0.6f, 0.6f, -0.3f, 0.3f };
		m.TurretOb = new GameObject[25];
		for (int i = 0; i < 25; i++)
		{
			// Turret 0 is parented to the player, and the other turrets to the field.
			m.TurretOb[i] = Turret("Turret_" + i, i == 0 ? player : field, bims, i == 0);
			// the main gun sits on the ship, where pickups home in (Item_Ob pays on touching a TURRET)
			m.TurretOb[i].transform.position = i == 0 ? player.transform.position : new Vector3(xs[i % 5], -0.4f - 0.2f * (i / 5), 0);
		}
		// slot 0 of the ships and items is never switched by the game: a blank ship and the magnet's slot
		m.ShipOb = new GameObject[11];
		m.ShipOb[0] = Ob("Fship_0", field);
		for (int i = 1; i < 11; i++)
		{
			// Every fighter starts at (0, 0.8). The Turret call inside the setter runs during Add,
			// while s is this pass's ship.
			GameObject s = m.ShipOb[i] = Ob("Fship_" + i, field);
			s.transform.position = new Vector3(0, 0.8f, 0);
			// Each fighter's gun is named Gun. Game.Find therefore needs a tail such as
			// Fship_3/Gun to pick one.
			Add<PlayerF_AI>(s, a => { a.Speed = 1; a.WaitTime = 2; a.Ob_Turret = new[] { Turret("Gun", s, bims, false) }; });
		}
		m.OB_ITEM_ETC = new GameObject[7];
		m.OB_ITEM_ETC[0] = Ob("ItemOb_0", field);
		for (int i = 1; i < 7; i++)
		{
			m.OB_ITEM_ETC[i] = Turret("ItemOb_" + i, field, bims, false);
			// Item i takes x from xs[i % 5], so item 5 sits at x 0. All item slots sit at y 0.4.
			m.OB_ITEM_ETC[i].transform.position = new Vector3(xs[i % 5], 0.4f, 0);
		}
		// Obs makes MShip_0 to MShip_41 under the player, one more than the 41 Btn_Mship rows
		// built below.
		m.MShipOb = Obs("MShip_", player.transform, 42);
		m.Cam_2D = Ob("Cam_2D").AddComponent<Animator>();
		GameObject uiCam = Ob("UICamera");
		// This sets a static field on UICamera, not a field of this scene's objects.
		UICamera.currentCamera = uiCam.AddComponent<Camera>();

		// HUD: currencies, space, level, skills, bottom tabs
		m.UI_ALL = Ob("UI_ALL", M);
		// Labels placed under UI_ALL, filled into GameScript_Main by field name.
		Put(m, m.UI_ALL, "Label_Sliver", "Label_Gold", "Label_RedGem", "Label_BlueGem", "Label_Planet", "Label_Space", "Label_KillMonster", "Label_max_Space");
		// the passive (0) is fired by tapping the ship; skills 1-3 show once learned
		m.UI_OB_SKILL = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Slot 0 of UI_OB_SKILL is never assigned. Its null is turned into a blank named
			// UI_OB_SKILL0 by the final Fill(m). Skills 1–3 get BTN_skill1..3, which send 0 to M.
			GameObject b = i == 0 ? Btn("BTN_skill0", m.UI_ALL, player, "toskill_0") : m.UI_OB_SKILL[i] = B(m.UI_ALL, M, "skill" + i);
			Put(m, b, "Label_Skill" + i, "Bar_SK_" + i, "Sprite_Skill" + i);
			// Only the three learned skills have an EF_SKILLON effect field.
			if (i > 0) Put(m, b, "EF_SKILLON_" + i);
		}
		m.Sprite_B_Tap = new UISprite[7];
		int[] botCsv = { 1, 4, 2, 6, 5, 14, 3 };
		for (int i = 0; i < 7; i++)
		{
			// Tab i sends selectbot(i), and its Label child gets its language-table number from
			// botCsv[i].
			GameObject b = Btn("BTN_BOT_" + i, m.UI_ALL, M, "selectbot", i);
			m.Sprite_B_Tap[i] = b.AddComponent<UISprite>();
			Csv(L("Label", b), botCsv[i]);
		}
		m.UI_OPEN = Ob("UI_OPEN", M);
		B(m.UI_OPEN, M, "tox");
		// UI_OPEN_INVEN0..6 are the panels, indexed by the same number that selectbot receives.
		m.UI_OPEN_INVEN = Obs("UI_OPEN_INVEN", m.UI_OPEN.transform, 7);

		// 0 turrets: main, side, sub, special items (and the magnet)
		GameObject p0 = m.UI_OPEN_INVEN[0];
		Put(m, p0, "Label_Dps", "Label_Dps_fship", "Label_Tp", "Label_Lp", "Label_Dps_TOTAL", "Label_Tp_MAX", "Label_Lp_MAX");
		m.UI_T_Inven_Turret = Tabs(p0, "TURRET", "SelectTurretInven", 4, out m.Sprite_T_Turret);
		// These three lists cover turret numbers 1–24 once each (5 + 8 + 11). Turret 0, the main
		// gun, gets no row.
		int[][] turretTabs = { new[] { 1, 2, 3, 4, 5 }, new[] { 8, 9, 10, 11, 14, 15, 21, 22 }, new[] { 6, 7, 12, 13, 16, 17, 18, 19, 20, 23, 24 } };
		for (int t = 0; t < 3; t++)
			foreach (int i in turretTabs[t])
				Row<Btn_Turret>("Btn_Turret_" + i, m.UI_T_Inven_Turret[t], r => r.NUMTHIS = i, "BTN_BUY=BTR", "BTN_UPGRADE=UTR", "BTN_ONOFF=BTR_ONOFF");
		// Six item rows, one for each item slot 1–6 built above.
		for (int i = 1; i <= 6; i++)
			Row<Btn_Item>("Btn_Item_" + i, m.UI_T_Inven_Turret[3], r => r.NUMTHIS = i, "BTN_BUY=BITEM", "BTN_UPGRADE=UITEM", "BTN_ONOFF=BITEM_ONOFF");
		m.BTN_MAG_BUY = B(m.UI_T_Inven_Turret[3], M, "Buy_mag");
		m.BTN_MAG_EQUIPED = B(m.UI_T_Inven_Turret[3], M, "mag_onoff");
		m.Sprite_Mag_Onoff = m.BTN_MAG_EQUIPED.AddComponent<UISprite>();

		// 1 research
		GameObject p1 = m.UI_OPEN_INVEN[1];
		m.UI_T_Inven_Reserch = Tabs(p1, "RESERCH", "SelectReserchInven", 4, out m.Sprite_T_Reserch);
		foreach (int i in dt.refResearch.Keys)
			Row<Btn_Planet>("Btn_Planet_" + i, m.UI_T_Inven_Reserch[i < 4 ? 0 : i < 6 ? 1 : i < 10 ? 2 : 3], r => r.NUMTHIS = i, "BTN_UPGRADE=UPN");
		m.BTN_PLANET_RETURN = B(p1, M, "ReturnAllData");
		Put(m, p1, "BTN_PLANET_RETURN_LOCK", "Label_ReturnGet");

		// 2 mothership: ships by star, skills, info
		GameObject p2 = m.UI_OPEN_INVEN[2];
		m.UI_T_Inven_MShip = Tabs(p2, "MSHIP", "SelectMShipInven", 3, out m.Sprite_T_MShip);
		m.Ob_UI_Middle_3_1 = Tabs(m.UI_T_Inven_MShip[0], "STAR", "select_middle_3_1", 5, out m.Sprite_UI_Middle_3_1);
		for (int i = 1; i <= 41; i++)
			Row<Btn_Mship>("Btn_Mship_" + i, m.Ob_UI_Middle_3_1[dt.refMship[i].ITEM_STAR - 1], r => r.NUMTHIS = i, "BTN_BUY=BMS", "BTN_UPGRADE=UMS", "BTN_SELECT=SMS");
		m.Ob_UI_Middle_3_2 = Tabs(m.UI_T_Inven_MShip[1], "SKILL", "select_middle_3_2", 4, out m.Sprite_UI_Middle_3_2);
		for (int s = 1; s <= 4; s++)
			Row<Btn_Skill_Buy>("Btn_Skill_Buy_" + s, m.Ob_UI_Middle_3_2[s - 1], r => r.Skill_Index = s, "BTN_BUY=SK_BUY");
		foreach (int n in dt.refSkill.Keys)
		{
			// Key 2 goes to skill 1 directly. Any other key goes to the first base skill whose CT
			// or DR row equals it, and First throws if there is none.
			int s = n == 2 ? 1 : dt.refSkillBase.First(b => b.Value.SB_CT_ROW == n || b.Value.SB_DR_ROW == n).Key;
			Row<Btn_Skill>("Btn_Skill_" + n, m.Ob_UI_Middle_3_2[s - 1], r => { r.NUMTHIS = n; r.Skill_Index = s; }, "BTN_UPGRADE=SKU");
		}
		Add<Lobby_Infor_UI>(m.UI_T_Inven_MShip[2]);

		// 3 planet: spaces, planet battles, boss raids, with the ticket labels
		GameObject p3 = m.UI_OPEN_INVEN[3];
		Put(m, p3, "Label_PlanetBattle", "Label_BossRaid");
		m.UI_T_Inven_Planet = Tabs(p3, "PLANET", "SelectPlanetInven", 3, out m.Sprite_T_Planet);
		foreach (int i in new[] { 0, 1, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 })
			Row<Btn_gospace>(i == 0 ? "Btn_gospace_max" : "Btn_gospace_" + i, m.UI_T_Inven_Planet[0],
				r => { r.Now_Bool = i == 0; r.NUMTHIS = i; r.BTN_GO_boxcollider = r.BTN_GO.GetComponent<BoxCollider>(); }, "BTN_GO=gospace");
		foreach (int i in dt.refPlanetBattle.Keys.Where(k => k > 0))   // rows start at 1; the tables keep key 0
			Row<Btn_goplanet>("Btn_goplanet_" + i, m.UI_T_Inven_Planet[1], r => { r.NUMTHIS = i; r.BTN_GO_boxcollider = r.BTN_GO.GetComponent<BoxCollider>(); }, "BTN_GO=go_planet");
		foreach (int i in dt.refBossRaid.Keys.Where(k => k > 0))
			Row<Btn_gobossraid>("Btn_gobossraid_" + i, m.UI_T_Inven_Planet[2], r =>
			{
				r.NUMTHIS = i; r.BTN_GO_boxcollider = r.BTN_GO.GetComponent<BoxCollider>();
				// Two ship icons per raid row, made as children of the row.
				r.Sprite_Ship = new[] { Ob("Ship_0", r.gameObject).AddComponent<UISprite>(), Ob("Ship_1", r.gameObject).AddComponent<UISprite>() };
			}, "BTN_GO=go_bossraid");

		// 4 shop: packs, ship material, tickets, free (ad buffs, ad rewards, coupon, Tapjoy)
		GameObject p4 = m.UI_OPEN_INVEN[4];
		Put(m, p4, "Label_PlanetBattle_inshop", "Label_BossRaid_inshop");
		m.UI_T_Inven_Shop = Tabs(p4, "SHOP", "SelectShopInven", 4, out m.Sprite_T_Shop);
		// The shop component lives on its own root object. Its buttons sit under the shop panels
		// but send to this object.
		GameObject shopGo = Ob("Shop_Script");
		Shop_Script shop = shopGo.AddComponent<Shop_Script>();
		GameObject[] sh = m.UI_T_Inven_Shop;
		shop.BTN_BUY_INAPP = Enumerable.Range(0, 10).Select(i => B(sh[0], shopGo, "purchase_inapp", i)).ToArray();
		shop.BTN_BUYED_INAPP = Obs("BUYED_INAPP_", sh[0].transform, 10);
		int[] gems = { 10, 500 };
		// k 0–1 make silver packs and k 2–3 make gold packs, priced 10 and 500 by k % 2. The
		// lambdas run inside Add straight away, so they read this pass's k.
		for (int k = 0; k < 4; k++)
		{
			GameObject pack = B(sh[0], M, "buy_withgem", k);
			Add<Btn_Alpha_Gold>(pack, a => { a.TSA = Btn_Alpha_Gold.Type_State_ALPHA.BLUEGEM; a.Value_Need = gems[k % 2]; a.Sprite_Btn = pack.AddComponent<UISprite>(); });
			if (k < 2) Add<Btn_sliverpack>(pack, x => x.gemnum = gems[k % 2]); else Add<Btn_goldpack>(pack, x => x.gemnum = gems[k % 2]);
		}
		Add<Btn_Item_ship_material>(B(sh[1], shopGo, "BUY_ship_material"));
		// BTN_BUY_ship_material_gem_1 to _5, each sending its k.
		for (int k = 1; k <= 5; k++) B(sh[1], shopGo, "BUY_ship_material_gem", k);
		shop.BTN_BUY_MATERIAL_ADS = B(sh[1], shopGo, "BUY_ship_material_ads");
		shop.BTN_TIME_MATERIAL_ADS = Ob("BTN_TIME_MATERIAL_ADS", sh[1]);
		shop.Label_Time_Material_Ads = L("Label_Time_Material_Ads", shop.BTN_TIME_MATERIAL_ADS);
		m.Ob_UI_Middle_5_2 = Tabs(sh[2], "TICKET", "select_middle_5_2", 3, out m.Sprite_UI_Middle_5_2);
		shop.Label_Price_Ticket_1 = L("Label_Price_Ticket_1", B(m.Ob_UI_Middle_5_2[0], shopGo, "BUY_Ticket_planetbattle"));
		shop.Label_Price_Ticket_2 = L("Label_Price_Ticket_2", B(m.Ob_UI_Middle_5_2[1], shopGo, "BUY_Ticket_bossraid"));
		GameObject ads = m.Ob_UI_Middle_5_2[2];
		shop.BTN_BUY_Ticket_ADS = B(ads, shopGo, "BUY_ticket_ads");
		shop.Sprite_Btn_Buy_Ticket_Ads = shop.BTN_BUY_Ticket_ADS.AddComponent<UISprite>();
		shop.BTN_TIME_Ticket_ADS = Ob("BTN_TIME_Ticket_ADS", ads);
		shop.Label_Time_Ticket_Ads = L("Label_Time_Ticket_Ads", shop.BTN_TIME_Ticket_ADS);
		shop.BTN_BUY_Ticket_ADS2 = B(ads, shopGo, "BUY_ticket_ads_2");
		shop.Sprite_Btn_Buy_Ticket_Ads2 = shop.BTN_BUY_Ticket_ADS2.AddComponent<UISprite>();
		shop.BTN_TIME_Ticket_ADS2 = Ob("BTN_TIME_Ticket_ADS2", ads);
		shop.Label_Time_Ticket_Ads2 = L("Label_Time_Ticket_Ads2", shop.BTN_TIME_Ticket_ADS2);
		// The shop was added without Fill, so its remaining null fields are filled only now, after
		// the wiring above.
		Fill(shop);
		Add<InApp_Manager>(Ob("InApp_Manager"));
		m.Ob_UI_Middle_5_1 = Tabs(sh[3], "FREE", "select_middle_5_1", 3, out m.Sprite_UI_Middle_5_1);
		GameObject free = m.Ob_UI_Middle_5_1[0];
		for (int k = 0; k < 4; k++)
		{
			// These arrays are indexed before the final Fill(m), so they must already hold four
			// slots. k 0–2 give BTN_Buy_GI_Video_0..2, and k 3 gives BTN_Buy_Buff_Video with 0.
			m.BTN_GI_BUY[k] = k < 3 ? B(free, M, "Buy_GI_Video", k) : B(free, M, "Buy_Buff_Video");
			m.Sprite_GI_ALPHA[k] = m.BTN_GI_BUY[k].AddComponent<UISprite>();
			m.BTN_GI_STREAM[k] = Ob("GI_STREAM_" + k, free);
			m.Label_GI_TIME[k] = L("Label_GI_TIME", m.BTN_GI_STREAM[k]);
		}
		// Uses the static instance of the UnityAds_PELDERIX built in 0_Logo.
		GameObject video = UnityAds_PELDERIX.instance.gameObject;
		Add<Btn_Unityads>(B(free, video, "VideVideo_Sliver"));
		Add<Btn_Unityads>(B(free, video, "VideVideo_Gold"), u => u.GoldForm = true);
		GameObject coupon = Ob("Coupon_Cymelix");
		coupon.AddComponent<Coupon_Cymelix>();
		B(m.Ob_UI_Middle_5_1[1], coupon, "tocou");
		GameObject adpop = Ob("Adpopcon");
		adpop.AddComponent<Adpopcon_Script>();
		// The listener reports to its own object.
		Add<Adpopcon_Listener>(adpop, a => a.SENDGETGOLDOB = adpop);
		GameObject lobby = Ob("Lobby_Ingame");
		Lobby_Ingame li = lobby.AddComponent<Lobby_Ingame>();
		li.URL_FACEBOOK = "https://facebook.com/"; li.URL_COMMU = "https://community/"; li.URL_REVIEW = "market://details"; li.URL_DONATE = "https://donate/"; li.URL_CAFE = "https://cafe/";
		B(m.Ob_UI_Middle_5_1[2], lobby, "ShowTapjoy");
		B(m.Ob_UI_Middle_5_1[2], lobby, "Get_Tapjoy");

		// 5 option: settings, save and links, debug
		GameObject p5 = m.UI_OPEN_INVEN[5];
		m.UI_T_Inven_Option = Tabs(p5, "OPTION", "SelectOptionInven", 3, out m.Sprite_T_Option);
		GameObject o0 = m.UI_T_Inven_Option[0];
		string[] opts = { "Btn_DT", "Btn_GT", "Btn_Banner", "Btn_BGM", "Btn_EFFECTSOUND" };
		string[] optSprites = { "Sprite_O_DamageText", "Sprite_O_GoldText", "Sprite_O_Banner_Type", "Sprite_O_Bgm", "Sprite_O_EffectSound" };
		for (int k = 0; k < 5; k++)
		{
			GameObject b = B(o0, M, opts[k]);
			// Each sprite is stored by reflection under the matching name. k 2, for example, gives
			// BTN_Btn_Banner, Sprite_O_Banner_Type and language entry 17.
			typeof(GameScript_Main).GetField(optSprites[k]).SetValue(m, b.AddComponent<UISprite>());
			Csv(L("Label", b), 15 + k);
		}
		m.Label_O_Banner = L("Label_O_Banner", o0);
		GameObject o1 = m.UI_T_Inven_Option[1];
		foreach (string h in new[] { "to_s_save", "to_s_load", "toexit" }) B(o1, M, h);
		foreach (string h in new[] { "tofacebook", "tocommu", "toreview", "todonate", "toachieve", "toleader", "tocafe", "tohelp" }) B(o1, lobby, h);
		// Lobby_Ingame was added without Fill. Put places these two labels under the save panel
		// first, so Fill(li) then creates blanks only for whatever is left.
		Put(li, o1, "Label_Version", "Label_UserID");
		Fill(li);
		L("Label_Save", o1).gameObject.AddComponent<Set_Csv_Added>().CSVNUM = 26;
		Set_Csv_Mix mix = L("Label_SaveLoad", o1).gameObject.AddComponent<Set_Csv_Mix>();
		mix.CSVNUM = 26; mix.BAC = " / "; mix.CSVNUM_2 = 27;
		// The ticket label goes on the planet panel, although it is built in the option section.
		Language_Set_Csv_Added tk = L("Label_Ticket", p3).gameObject.AddComponent<Language_Set_Csv_Added>();
		tk.CSVNUM = 36; tk.BACKWARD = " :";
		foreach (string h in new[] { "totest_get", "tostageclear", "totestlvup", "toticket_test", "resetall" }) B(m.UI_T_Inven_Option[2], M, h);

		// 6 fighter ships and the mothership book (a bag slot shows its souls, a book slot selects its ship)
		GameObject p6 = m.UI_OPEN_INVEN[6];
		m.UI_T_Inven_Iship = Tabs(p6, "ISHIP", "SelectIShipInven", 2, out m.Sprite_T_Iship);
		for (int i = 1; i <= 10; i++)
			Row<Btn_Fship>("Btn_Fship_" + i, m.UI_T_Inven_Iship[0], r => r.NUMTHIS = i, "BTN_BUY=BFS", "BTN_UPGRADE=UFS", "BTN_ONOFF=BFS_ONOFF");
		m.UI_T_Inven_Book = Tabs(m.UI_T_Inven_Iship[1], "BOOK", "SelectBookInven", 2, out m.Sprite_T_Book);
		for (int i = 0; i <= 41; i++)
			for (int bag = 0; bag < 2; bag++)
				if (i > 0 || bag == 1)
					Row<Lobby_Book_Mship>("Lobby_Book_Mship_" + i, m.UI_T_Inven_Book[bag], r => { r.Numb = i; r.InBag = bag == 1; r.Sprite_Flame = new UISprite[2]; if (bag == 0) r.OB_ACTIVE = Btn("OB_ACTIVE", r.gameObject, M, "SMS"); });

		// the other panels: closed, pause, loading, save, load, tutorial
		m.UI_CLOSE = Ob("UI_CLOSE", M);
		m.UI_PAUSE = Ob("UI_PAUSE", M);
		B(m.UI_PAUSE, M, "tox");
		B(m.UI_PAUSE, M, "toexit");
		m.UI_LOADING = Ob("UI_LOADING", M);
		m.UI_SAVE = Ob("UI_SAVE", M);
		B(m.UI_SAVE, M, "tosave");
		B(m.UI_SAVE, M, "tox");
		m.UI_LOAD = Ob("UI_LOAD", M);
		foreach (string h in new[] { "toload", "toload_new", "load_cancel_new", "tox" }) B(m.UI_LOAD, M, h);
		m.UI_TUTORIAL = Ob("UI_TUTORIAL", M);
		GameObject tut = Ob("Lobby_Tutorial");
		Add<Lobby_Tutorial>(tut, t =>
		{
			t.UI_INVEN_TUTORIAL = Obs("PAGE_", m.UI_TUTORIAL.transform, 5);
			t.Label_Number = L("Label_Number", m.UI_TUTORIAL);
			t.BTN_RIGHT = B(m.UI_TUTORIAL, tut, "toright");
			t.BTN_LEFT = B(m.UI_TUTORIAL, tut, "toleft");
			t.BTN_END = B(m.UI_TUTORIAL, tut, "toend");
		});
		// This single Fill creates blanks for everything on GameScript_Main still null. The two
		// named arrays get two blanks each, such as Ob_UI_Middle_8_10 and Ob_UI_Middle_8_11.
		Fill(m, ("Ob_UI_Middle_8_1", 2), ("Sprite_UI_Middle_8_1", 2));

		// lobby managers
		GameObject lb = Ob("GameScript_UI_Lobby");
		// The level and exp labels sit in the HUD under UI_ALL, although they are fields of
		// GameScript_UI_Lobby.
		Add<GameScript_UI_Lobby>(lb, u => Put(u, m.UI_ALL, "Label_LV", "Label_Exp", "Bar_Exp"),
			("UI_RED_FSHIP_BOT", 2), ("UI_RED_MSHIP_MSHIP_BOT", 2), ("UI_RED_MSHIP_STAR", 5), ("UI_RED_MSHIP_SKILL_BOT", 2));
		Add<LV_Manager>(Ob("LV_Manager"), l => l.Minus_Persent = 1);
		Add<Unlock_Lv_Manager>(Ob("Unlock_Lv_Manager"), u =>
		{
			u.LV_TURRET_BTN = 0; u.LV_SHOP_BTN = 1; u.LV_MSHIP_BTN = 2; u.LV_RESERCH_BTN = 3; u.LV_ISHIP_BTN = 4; u.LV_PLANET_BTN = 5;
			u.LV_TURRET_TAP_SIDE = 3; u.LV_TURRET_TAP_SUB = 6; u.LV_TURRET_TAP_SP = 8;
			u.LV_RESERCH_TAP_2 = 5; u.LV_RESERCH_TAP_3 = 7; u.LV_RESERCH_TAP_4 = 9;
			u.LV_SKILL_TAP = 2; u.LV_MSHIP_TAP = 4; u.LV_PLANET_BATTLE_TAP = 5; u.LV_BOSS_RAID_TAP = 7; u.LV_SHOP_ITEM_TAP = 3;
			u.LV_SKILL_1_INTAP = 2; u.LV_SKILL_2_INTAP = 4; u.LV_SKILL_3_INTAP = 6; u.LV_SKILL_4_INTAP = 8;
		});
		// locks: bottom tabs (research, mothership, planet, shop, fighter), sub-tabs, skill tabs
		GameObject[] bots = new[] { 0, 1, 2, 3, 4, 6 }.Select(i => m.Sprite_B_Tap[i].gameObject).ToArray();
		// The order of this list is kept in BTN_TAP_COLLIDER and BTN_TAP_LOCKIMG, MShip tab 1
		// before tab 0 included.
		GameObject[] taps = new[] { m.Sprite_T_Turret[1], m.Sprite_T_Turret[2], m.Sprite_T_Turret[3], m.Sprite_T_Reserch[1], m.Sprite_T_Reserch[2],
			m.Sprite_T_Reserch[3], m.Sprite_T_MShip[1], m.Sprite_T_MShip[0], m.Sprite_T_Planet[1], m.Sprite_T_Planet[2], m.Sprite_T_Shop[1] }.Select(s => s.gameObject).ToArray();
		GameObject[] intaps = m.Sprite_UI_Middle_3_2.Select(s => s.gameObject).ToArray();
		Add<Lobby_Btn_UnlockManager>(Ob("Lobby_Btn_UnlockManager"), u =>
		{
			// The option tab (5) is not in bots. The colliders are those added by Btn, so
			// disabling one makes click on that tab report it as locked.
			u.BTN_BOT_COLLIDER = bots.Select(b => b.GetComponent<BoxCollider>()).ToArray();
			// Each lock marker is a blank child named LOCK under its own button.
			u.BTN_BOT_LOCKIMG = bots.Select(b => Ob("LOCK", b)).ToArray();
			u.BTN_TAP_COLLIDER = taps.Select(b => b.GetComponent<BoxCollider>()).ToArray();
			u.BTN_TAP_LOCKIMG = taps.Select(b => Ob("LOCK", b)).ToArray();
			u.BTN_INTAP_COLLIDER = intaps.Select(b => b.GetComponent<BoxCollider>()).ToArray();
			u.BTN_INTAP_LOCKIMG = intaps.Select(b => Ob("LOCK", b)).ToArray();
			u.BTN_PLUS_TP = B(p0, M, "toreserch_tp");
			// Built with Btn directly: B with the same handler would also have named it
			// BTN_toreserch_tp.
			u.BTN_PLUS_LP = Btn("BTN_toreserch_lp", p0, M, "toreserch_tp");
		});
		// The sizes follow the counts built above: 25 turrets, 7 item slots, 42 motherships and 11
		// fighter slots.
		Add<UIEF_W_Script>(Ob("UIEF_W_Script"), ("UI_EFFECT", 1), ("UNLOCK_NGUI_EF", 6), ("LVUP_TURRET", 25), ("LVUP_TURRET_SP", 7),
			("LVUP_SKILL", 9), ("LVUP_MSHIP", 42), ("LVUP_FSHIP", 11), ("LVUP_RESERCH", 14));
		Add<LobbyObManager>(Ob("LobbyObManager"), l => l.UI_EF = new[] { Fx("UI_EF_Buy") });
		ObManagers();
		GameObject music = Ob("InGameBgm");
		Add<InGameBgm>(music, b => b.thisaudio = music.AddComponent<AudioSource>());
		GameObject ad = Ob("FullAD_Ingame");
		Add<FullAD_Ingame>(ad, a => a.InterstitalADMOB = "YOUR_ADMOB_INTERSTITIAL_ID");
		ad.AddComponent<Admob_Main>();
		Add<UnityAds_GSS>(Ob("UnityAds_GSS"));
		Add<Tapjoy_Cymelix_Placement>(Ob("Tapjoy_Cymelix_Placement"));
		Add<Main_Popup>(Ob("Main_Popup"), p => p.SpaceKey = "lobby");

		// the idle field's spawner: three lanes, a looping map, enemy/gold/boss prefabs by table index
		GameObject sp = Ob("Spwan_Manager");
		Add<Spwan_Manager>(sp, s =>
		{
			// The three lanes take xs[0..2], which are x 0, -0.6 and 0.6, all at y 5.5.
			s.EnemyPos = xs.Take(3).Select(x => { Transform t = Ob("EnemyPos", sp).transform; t.position = new Vector3(x, 5.5f, 0); return t; }).ToArray();
			// The map pieces sit at y 0, 6.9 and 13.8.
			s.MapOb = Enumerable.Range(0, 3).Select(k => { Transform t = Ob("Map_" + k, sp).transform; t.position = new Vector3(0, 6.9f * k, 0); return t; }).ToArray();
			s.golden_enemy_persent = 3;
			s.Boss_UI_OB = Ob("Boss_UI_OB", sp);
			Put(s, s.Boss_UI_OB, "Label_Boss_Hp", "Label_Boss_Time", "Bar_Boss_Hp", "Bar_Boss_Time");
			// Normal enemies get hp 20, 30, 40, 50 and 60. Gold ones get 30 and 50, and bosses 200
			// to 600. Each has its own prefab name, so each is cached separately.
			s.ENEMY = Enumerable.Range(0, 5).Select(k => Enemy("Enemy_" + k, 20 + 10 * k, false)).ToArray();
			s.ENEMY_GOLD = Enumerable.Range(0, 2).Select(k => Enemy("Enemy_Gold_" + k, 30 + 20 * k, true)).ToArray();
			s.ENEMYOB_BOSS = Enumerable.Range(0, 5).Select(k => Boss("Boss_" + k, 200 + 100 * k)).ToArray();
		}, ("BG_1", 3), ("BG_2", 3), ("BG_3", 3));
	}

	static GameObject Turret(string name, GameObject parent, GameObject[] bims, bool main)
	{
		GameObject t = Ob(name, parent);
		// Turrets carry no Rigidbody2D. Contacts with pickups rely on the pickup's body.
		Trigger<BoxCollider2D>(t, "TURRET", false).size = new Vector2(0.5f, 0.5f);
		// Every turret made from one call site shares the same bims array instance. Pos_Bim is a
		// child of the turret, made inside the setter.
		Add<Parts_Tower>(t, p => { p.Ob_Bim_All = bims; p.Ob_Bim = bims[0]; p.Main_Turret = main; p.Damage = 5; p.at_speed = 0.5f; p.Pos_Bim = Ob("Pos_Bim", t).transform; });
		return t;
	}
}
