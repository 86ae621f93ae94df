/*
 * Tests of the shop, ads, in-app purchases, coupon and offerwall rewards, ticket refills and cloud
 * save. Each test ends the tutorial and most of them reach level 5 with Level5. The platform
 * plugin classes expose counters and switches that the tests read and set directly: the list of
 * shown ads, a flag that lets the next purchase be paid, reward callbacks fired by the test, and
 * the Play Games score, achievement and snapshot collections. Timers are shortened by writing the
 * remaining seconds directly, and RunUntil then advances play a second at a time. The refusal
 * tests take a copy of the state and check that it is unchanged after the taps.
 */
using System.Linq;
using System.Text.RegularExpressions;
using IgaworksUnityAOS;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Shop, ads, in-app purchases, coupon/offerwall rewards, ticket timers and cloud save.
public class ShopTests : GameTest
{
	// Level 5 by the debug button (shop at 1, ship material at 3, planets at 5), each popup closed;
	// level-ups fill the tickets (5/5, 3/3). The debug exp surplus is dropped so that kills don't
	// raise more levels (and popups) during the test.
	void Level5()
	{
		// Here the level-up popup is closed by sending DesThis to it, rather than by pressing
		// escape.
		for (int i = 0; i < 5; i++) Exec("send GameScript_Main totestlvup", "send UI_LV_Up(Clone) DesThis");
		Main.EXP = 0;
	}

	static bool Active(string path) => Game.Find(path).activeInHierarchy;

	// The number in a label's text, e.g. "+2200 SILVER" -> 2200.
	static int Number(string path) => int.Parse(Regex.Match(Game.Find(path).GetComponent<UILabel>().text, @"\d+").Value);

	/// <summary>
	/// Ads is the number of entries in Advertisement.shown. Tests compare it before and after a tap
	/// to count the videos played.
	/// </summary>
	static int Ads => Advertisement.shown.Count;

	void RunUntil(System.Func<bool> done, int seconds)
	{
		// done() is checked before each one-second step, so the loop stops as soon as it holds and
		// runs at most `seconds` steps. It asserts nothing, so callers check the outcome
		// afterwards.
		for (int i = 0; i < seconds && !done(); i++) Exec("run 1");
	}

	[Fact]
	public void Ad_buffs_pay_and_run_their_timers()
	{
		EndTutorial();
		Level5();
		int ads = Ads;
		Exec("click BTN_BOT_4", "click TAB_SHOP_3", "click BTN_Buy_GI_Video_0");
		// The check is exact, so it relies on there being no blue gems before the video.
		Assert.Equal(10, Main.bluegem);
		// The shop is reopened after each video, and "run 2" lets both timers count down.
		Exec("click BTN_BOT_4", "click BTN_Buy_Buff_Video", "click BTN_BOT_4", "run 2");
		Assert.Equal(ads + 2, Ads);
		Assert.True(Main.GI_ACTIVE[3]);
		Assert.False(Active("BTN_Buy_Buff_Video"));
		string s = Exec("screen");
		// Only the tens of seconds are matched, so it doesn't matter on which tick within the two
		// seconds the timers started.
		Assert.Contains("GI_STREAM_0/Label_GI_TIME: 09:5", s);
		Assert.Contains("GI_STREAM_3/Label_GI_TIME: 04:5", s);

		// The timers are kept in the save; a buff with seconds left runs out and its button comes back.
		Data.LastTime_GI_4 = 6;
		// The buff shown as GI_ACTIVE[3] is saved with 6 seconds left. The restart reloads that
		// save.
		DataManager.Instance.SaveData();
		Restart();
		Assert.True(Main.GI_ACTIVE[3]);
		// Up to 8 seconds are allowed for those 6 seconds to run out.
		RunUntil(() => !Main.GI_ACTIVE[3], 8);
		Exec("click BTN_BOT_4", "click TAB_SHOP_3");
		Assert.True(Active("BTN_Buy_Buff_Video"));
		// The other buff is still running after the restart, so its video button stays hidden.
		Assert.True(Main.GI_ACTIVE[0]);
		Assert.False(Active("BTN_Buy_GI_Video_0"));
	}

	[Fact]
	public void Gem_packs_and_ad_rewards_pay_what_their_labels_show()
	{
		EndTutorial();
		Level5();
		Main.bluegem = 10;
		// "run 1.1" gives the shop time to set the buttons' alpha: 1 for a pack the gems can pay
		// for, 0.35 for one they can't.
		Exec("click BTN_BOT_4", "run 1.1");
		Assert.Equal(1f, Game.Find("BTN_buy_withgem_0").GetComponent<UISprite>().alpha);
		Assert.Equal(0.35f, Game.Find("BTN_buy_withgem_1").GetComponent<UISprite>().alpha);
		int pack = Number("BTN_buy_withgem_0/Label_SLIVER");
		double silver = Main.sliver;
		Exec("click BTN_buy_withgem_0");
		// Pack 0 costs exactly the 10 gems set above.
		Assert.Equal(0, Main.bluegem);
		Assert.Equal(silver + pack, Data.sliver);
		Exec("run 1.1");
		// With no gems left, pack 0 dims as well.
		Assert.Equal(0.35f, Game.Find("BTN_buy_withgem_0").GetComponent<UISprite>().alpha);

		Exec("click TAB_SHOP_3");
		// The reward is read from the button's label, so the check follows whatever amount the
		// label shows.
		int reward = Number("BTN_VideVideo_Gold/Label_SLIVER"), ads = Ads;
		double gold = Main.gold;
		Exec("click BTN_VideVideo_Gold");
		Assert.Equal(ads + 1, Ads);
		Assert.Equal(gold + reward, Data.gold);
		Assert.Contains("SystemMessage(Clone)/Label_This: +" + reward + " GOLD", Exec("screen"));
	}

	[Fact]
	public void Shop_tickets_material_draws_and_ad_cooldown()
	{
		EndTutorial();
		Level5();
		Main.bluegem = 50;
		Main.Ticket_1 = 0;                 // the planet tickets were spent
		Data.material_etc[0] = 10;         // ten ship souls
		int[] had = Data.material_etc.ToArray();
		Exec("click BTN_BOT_4", "click TAB_SHOP_2", "click TAB_TICKET_0", "click BTN_BUY_Ticket_planetbattle");
		// The planet-battle ticket uses up all 50 gems set above.
		Assert.Equal(0, Main.bluegem);
		Assert.Equal(1, Main.Ticket_1);

		Exec("click TAB_SHOP_1", "click BTN_BUY_ship_material");
		// The draw uses up all ten souls.
		Assert.Equal(0, Data.material_etc[0]);
		int ship = Number("UI_Draw_Ship(Clone)/Label_No");
		// The label shows the drawn ship's number, and the gain in that ship's material slot
		// equals the label's count.
		Assert.InRange(ship, 1, 41);
		Assert.Equal(Number("UI_Draw_Ship(Clone)/Label_Ship_Get"), Data.material_etc[ship] - had[ship]);
		Exec("send UI_Draw_Ship(Clone) DesThis");

		// A watched ad gives a ticket, then its button waits for the cooldown.
		int ads = Ads;
		// The shop is reopened after the ad so that the button and its cooldown label are drawn
		// again.
		Exec("click BTN_BOT_4", "click TAB_SHOP_2", "click TAB_TICKET_2", "click BTN_BUY_ticket_ads", "click BTN_BOT_4");
		Assert.Equal(ads + 1, Ads);
		Assert.Equal(2, Main.Ticket_1);
		Assert.False(Active("BTN_BUY_ticket_ads"));
		Assert.Contains("BTN_TIME_Ticket_ADS/Label_Time_Ticket_Ads: 09:5", Exec("screen"));
		DataStreamManager.instance.TimeBuff[1] = 1;   // as the timer would reach it
		RunUntil(() => !DataStreamManager.instance.BuffBool[1], 3);
		Assert.True(Active("BTN_BUY_ticket_ads"));
		Assert.False(Active("BTN_TIME_Ticket_ADS"));
	}

	[Fact]
	public void Paid_purchase_grants_pack_and_remove_ads_hides_banner()
	{
		EndTutorial();
		Level5();
		// The flag is set again before the second purchase below.
		GoogleIAB.nextPurchasePaid = true;
		Exec("click BTN_BOT_4", "click BTN_purchase_inapp_0");
		// Pack 0 pays 110 blue gems and counts one purchase in INAPP[0].
		Assert.Equal(110, Main.bluegem);
		Assert.Equal(1, Data.INAPP[0]);
		Assert.Contains("SystemMessage_GetGem(Clone)/Label_This: +110", Exec("screen"));

		Assert.True(GameScript_UI_Lobby.instance.UI_TOP_BANNER.activeSelf);
		GoogleIAB.nextPurchasePaid = true;
		Exec("click BTN_BOT_4", "click BTN_purchase_inapp_4", "click BTN_BOT_4");
		Assert.Equal(1, Data.INAPP[(int)INAPP.REMOVE_AD]);
		// Removing ads hides both the AdMob banner and the lobby's top banner. The purchase button
		// is replaced by its bought mark.
		Assert.True(AdMobAndroid.bannerHidden);
		Assert.False(GameScript_UI_Lobby.instance.UI_TOP_BANNER.activeSelf);
		Assert.False(Active("BTN_purchase_inapp_4"));
		Assert.True(Active("BUYED_INAPP_4"));

		// Without ads the buff needs no video and lasts 100 minutes.
		int ads = Ads;
		Exec("click TAB_SHOP_3", "click BTN_Buy_Buff_Video", "click BTN_BOT_4");
		Assert.Equal(ads, Ads);
		Assert.Contains("GI_STREAM_3/Label_GI_TIME: 1:39:5", Exec("screen"));
	}

	[Fact]
	public void Unpaid_purchase_grants_nothing_and_shows_the_failure()
	{
		EndTutorial();
		Level5();
		// Without the paid flag, both purchases fail and a failure message is shown.
		Exec("click BTN_BOT_4", "click BTN_purchase_inapp_0", "click BTN_purchase_inapp_4");
		Assert.Contains(": ERROR 707", Exec("screen"));
		Assert.Equal(0, Main.bluegem);
		// Every entry in INAPP stays at 0.
		Assert.All(Data.INAPP, n => Assert.Equal(0, n));
		Assert.True(Active("BTN_purchase_inapp_4"));
		Assert.True(GameScript_UI_Lobby.instance.UI_TOP_BANNER.activeSelf);
	}

	[Fact]
	public void Coupon_adpopcorn_and_tapjoy_pay_blue_gems()
	{
		EndTutorial();
		Level5();
		int dialogs = IgaworksUnityPluginAOS.Coupon.dialogShown;
		Exec("click BTN_BOT_4", "click TAB_SHOP_3", "click TAB_FREE_1", "click BTN_tocou");
		// The tap only opens the coupon dialog. The test then fires the success callback with 100.
		Assert.Equal(dialogs + 1, IgaworksUnityPluginAOS.Coupon.dialogShown);
		IgaworksUnityPluginAOS.Coupon.Succeed(100);
		Assert.Equal(100, Data.gem_blue);

		// An offerwall reward is paid when it arrives, and a message shows the amount.
		IgaworksUnityPluginAOS.Adpopcorn.EarnRewardAndClose("offerwall_reward", 30);
		Assert.Equal(130, Data.gem_blue);
		Assert.Contains(": GET 30 BLUE GEM", Exec("screen"));

		// "tapjoy 40" sets the balance. The first tap collects it and sets it to 0, so the second
		// tap adds nothing and the total is 170, not 210.
		Exec("tapjoy 40", "click TAB_FREE_2", "click BTN_Get_Tapjoy", "click BTN_Get_Tapjoy");
		Assert.Equal(170, Data.gem_blue);
		Assert.Equal(0, TapjoyUnity.Tapjoy.currencyBalance);
	}

	[Fact]
	public void Coupon_failure_and_a_reward_key_already_paid_grant_nothing()
	{
		EndTutorial();
		// The failure callback fires without the dialog having been opened, and its reason is
		// shown in the error message.
		IgaworksUnityPluginAOS.Coupon.Fail("USED");
		Exec("run 0.1");
		Assert.Contains(": ERROR : USED", Exec("screen"));
		Assert.Equal(0, Main.bluegem);
		IgaworksUnityPluginAOS.Adpopcorn.EarnRewardAndClose("paid_twice", 30);
		// The second reward with the same key adds nothing, so only 30 gems are paid.
		IgaworksUnityPluginAOS.Adpopcorn.EarnRewardAndClose("paid_twice", 30);
		Assert.Equal(30, Main.bluegem);
	}

	[Fact]
	public void Tickets_refill_over_time_and_show_in_the_labels()
	{
		EndTutorial();
		Level5();
		Main.Ticket_1 = 3;                 // two planet battles were played
		Exec("click BTN_BOT_3");
		DataStreamManager.instance.Time_occupation_T = 2;   // as the timer would reach it
		// With 2 seconds left on the refill timer, up to 4 one-second steps are allowed for the
		// ticket to arrive.
		RunUntil(() => Main.Ticket_1 == 4, 4);
		Assert.Equal(4, Main.Ticket_1);
		Exec("run 1");
		// After the refill, the countdown has restarted and reads 19:5x.
		Assert.Contains("UI_OPEN_INVEN3/Label_PlanetBattle: 4 / 5 (19:5", Exec("screen"));
	}

	[Fact]
	public void Full_tickets_neither_refill_nor_take_ad_tickets()
	{
		EndTutorial();
		Level5();                          // tickets full: 5/5 and 3/3
		DataStreamManager.instance.Time_occupation_T = 1;
		DataStreamManager.instance.Time_raid_T = 1;
		int ads = Ads;
		// After "run 2", both timers have run out while the tickets are full. The two ad-ticket
		// taps then play no video.
		Exec("run 2", "click BTN_BOT_4", "click TAB_SHOP_2", "click TAB_TICKET_2", "click BTN_BUY_ticket_ads", "click BTN_BUY_ticket_ads_2");
		Assert.Equal(5, Main.Ticket_1);
		Assert.Equal(3, Main.Ticket_2);
		// The occupation timer starts again above 1000 seconds instead of adding a ticket.
		Assert.True(DataStreamManager.instance.Time_occupation_T > 1000);
		Assert.Equal(ads, Ads);
		Assert.False(DataStreamManager.instance.BuffBool[1] || DataStreamManager.instance.BuffBool[2]);
		// The ad-ticket button is dimmed to 0.3 while the tickets are full.
		Assert.Equal(0.3f, Game.Find("BTN_BUY_ticket_ads").GetComponent<UISprite>().alpha);
	}

	[Fact]
	public void Not_enough_gems_or_souls_buy_nothing()
	{
		EndTutorial();
		Level5();
		// Nine gems and nine souls are each one short of the prices met earlier in the other
		// tests: 10 for gem pack 0 and 10 souls for a draw.
		Main.bluegem = 9;
		Data.material_etc[0] = 9;
		int[] materials = Data.material_etc.ToArray();
		Exec("click BTN_BOT_4", "click BTN_buy_withgem_0", "click BTN_buy_withgem_2",
			"click TAB_SHOP_2", "click TAB_TICKET_0", "click BTN_BUY_Ticket_planetbattle", "click TAB_TICKET_1", "click BTN_BUY_Ticket_bossraid",
			"click TAB_SHOP_1", "click BTN_BUY_ship_material", "click BTN_BUY_ship_material_gem_1");
		Assert.Equal(9, Main.bluegem);
		Assert.Equal((5, 3), (Main.Ticket_1, Main.Ticket_2));
		Assert.Equal(materials, Data.material_etc);
		// No draw popup appears when the draw is refused.
		Assert.Null(Game.Find("UI_Draw_Ship(Clone)"));
	}

	[Fact]
	public void Cloud_save_load_achievements_and_leaderboards()
	{
		EndTutorial();
		Level5();
		PlayGameServices.scores.Clear();
		PlayGameServices.achievements.Clear();
		// Signing in first makes the save tap save straight away.
		PlayGameServices.authenticate();
		Exec("click BTN_BOT_5", "click TAB_OPTION_1", "click BTN_to_s_save", "click BTN_tosave", "run 0.1");
		// The snapshot is stored under "USERDATA_GCC".
		Assert.True(PlayGameServices.snapshots.ContainsKey("USERDATA_GCC"));
		Assert.Contains(": Data Save(Complete)", Exec("screen"));

		Exec("send GameScript_Main totestlvup", "send UI_LV_Up(Clone) DesThis");   // LV 6 kept only on the phone
		Exec("click BTN_BOT_5", "click BTN_to_s_load", "click BTN_toload", "run 0.5");
		// The load puts back the saved level 5, both in Main and in Data.
		Assert.Equal(5, Main.LV);
		Assert.Equal(5, Data.playerLevel);

		// Reaching space 20 unlocks the first achievement; entering a planet battle submits the DPS score.
		Exec("send GameScript_Main tostageclear", "click BTN_BOT_3", "click TAB_PLANET_0", "click Btn_gospace_20/BTN_GO", "run 0.5");
		Assert.Contains("achieve_space10", PlayGameServices.achievements);
		Exec("click BTN_BOT_3", "click TAB_PLANET_1", "click Btn_goplanet_1/BTN_GO");
		// Entering the planet battle submits a DPS score above zero before the scene changes.
		Assert.True(PlayGameServices.scores["rank_dps"] > 0);
		RunUntil(() => Application.loadedLevelName == "Battle", 5);
		Exec("run 3", "click BTN_PAUSE", "click BTN_EXIT");
		// The test waits until the lobby scene is back and Main is set again before tapping.
		RunUntil(() => Application.loadedLevelName == "GamePlay" && Main != null, 10);
		Exec("click BTN_BOT_5", "click TAB_OPTION_1", "click BTN_toachieve", "click BTN_toleader");
		Assert.Contains("Achievements: achieve_space10", Log);
		// The achievements and leaderboards buttons write their lists to Log, including the
		// submitted score.
		Assert.Contains("Leaderboards: rank_dps " + PlayGameServices.scores["rank_dps"], Log);
	}

	[Fact]
	public void Not_signed_in_saves_and_submits_nothing_and_an_empty_cloud_loads_nothing()
	{
		EndTutorial();
		Level5();
		PlayGameServices.achievements.Clear();
		Exec("send GameScript_Main tostageclear", "click BTN_BOT_3", "click TAB_PLANET_0", "click Btn_gospace_20/BTN_GO", "run 0.5");
		// Without sign-in, reaching space 20 unlocks no achievement.
		Assert.Empty(PlayGameServices.achievements);

		// The first tap only signs in.
		Exec("click BTN_BOT_5", "click TAB_OPTION_1", "click BTN_to_s_save", "click BTN_tosave", "run 0.1");
		Assert.Empty(PlayGameServices.snapshots);
		Assert.True(PlayGameServices.isSignedIn());

		// Signed in with nothing saved: the load is refused and the game goes on as it was.
		Exec("click UI_SAVE/BTN_tox", "click BTN_BOT_5", "click BTN_to_s_load", "click BTN_toload", "run 0.1");
		// The refused load shows its message, and the level and space stay as they were before the
		// tap.
		Assert.Contains(": hasDataAvailable", Exec("screen"));
		Assert.Equal(5, Main.LV);
		Assert.Equal(20, Data.NowSpace);
	}
}
