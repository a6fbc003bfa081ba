/*
 * Exercises menu-side rules. It covers quest.QuestAcept counting by event code, the quest offer's
 * buttons, a victory that keeps a higher saved record and the open levels, a star lost per empty
 * trip home, and the map's level lock. It also covers the ad and Google Play lines printed during
 * play and victory, the quit dialog's buttons, and a purchase event dispatched straight to
 * AndroidInAppPurchaseManager. h.type returns everything printed to Console while its commands
 * run, which is how those lines are read.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Quests, the victory's record and next-level rules, the map's locked levels, the ad cycle, the
/// quit dialog, the leader badge and a paid purchase.
/// </summary>
public class rules_menu_test
{
	[Fact]
	public void a_quest_counts_only_its_own_target_and_its_reward_resets_it()
	{
		host h = start.playing();
		// With no quest taken, an event sets nothing.
		quest.QuestAcept(0);
		Assert.False(quest.quest_priz);
		quest.quest_vzyt = true;
		quest.quest_active = 1;
		quest.quest_idkill = 2;
		quest.quest_num = 1;
		// For kill quest 1 with quest_idkill 2, codes 1 and 255 are ignored and code 2 meets the
		// single kill needed.
		quest.QuestAcept(1);
		quest.QuestAcept(255);
		Assert.False(quest.quest_priz);
		quest.QuestAcept(2);
		Assert.True(quest.quest_priz);
		quest.quest_priz = false;
		quest.quest_active = 2;
		quest.quest_num = 2;
		// Collect quest 2 counts only 255, so 256 is ignored and the second 255 reaches quest_num
		// 2.
		quest.QuestAcept(256);
		quest.QuestAcept(255);
		Assert.False(quest.quest_priz);
		quest.QuestAcept(255);
		Assert.True(quest.quest_priz);
		quest.quest_priz = false;
		quest.quest_active = 3;
		quest.quest_cost = 2500;
		// Quest 3 ends on 256, not 255; its reward of 2500 coins and 1250 score arrives on the
		// next frame, which also clears quest_vzyt and quest_active.
		quest.QuestAcept(255);
		Assert.False(quest.quest_priz);
		quest.QuestAcept(256);
		h.type("wait 0.1");
		Assert.Equal(2500, Global.num_monet);
		Assert.Equal(1250, h.lg().inter_score);
		Assert.False(quest.quest_vzyt);
		Assert.Equal(0, quest.quest_active);
	}

	[Fact]
	public void the_quest_button_shows_near_the_base_only_and_a_declined_offer_is_not_taken()
	{
		host h = start.playing();
		Assert.True(start.find("quest_button"));
		h.type("tap quest_button", "tap quest_no");
		Assert.False(quest.quest_vzyt);
		Assert.False(start.find("quest_panel"));
		// Walking right away from the base hides the quest button.
		h.type("press joystick 1.5 1 0", "wait 0.5");
		Assert.False(start.find("quest_button"));
	}

	[Fact]
	public void replaying_an_open_level_keeps_the_open_levels_and_a_lower_score_keeps_the_record()
	{
		host h = start.fresh();
		Global.num_score_level[0] = 900;
		Global.num_star_level[0] = 3;
		Global.open_level = 3;
		// The record of 900, three stars and three open levels are saved, so playing(true) reloads
		// them.
		h.world.mc.save_game();
		h = start.playing(true);
		h.lg().inter_score = 100;
		start.win(h);
		h.type("wait 0.2");
		string screen = h.show();
		Assert.Contains("victory_record: record:900", screen);
		Assert.DoesNotContain("victory_newrecord", screen);
		Assert.Equal(900, Global.num_score_level[0]);
		Assert.Equal(3, Global.num_star_level[0]);
		// A win with 100 must neither lower the record nor cut the open levels from 3 to the 2
		// that a first win gives.
		Assert.Equal(3, Global.open_level);
	}

	[Fact]
	public void each_time_the_hero_is_sent_home_empty_costs_a_star()
	{
		host h = start.playing();
		h.lg().inter_energy = -1;
		// Energy below zero makes this trip home an empty one, which costs a star: three becomes
		// two.
		h.lg().Teleport_hero(0);
		h.lg().inter_energy = 100;
		start.win(h);
		h.type("wait 0.2");
		Assert.Equal(2, Global.num_star_level[0]);
	}

	[Fact]
	public void a_locked_level_on_the_map_cannot_be_chosen()
	{
		host h = start.playing();
		start.win(h);
		// After one win only two levels are open, so the double tap on level3 leaves select_level
		// at 1 and shows no map_play button.
		h.type("wait 0.2", "tap victory_next", "wait 0.2", "tap level3", "tap level3");
		Assert.Equal(1, Global.select_level);
		Assert.Null(start.find("map_play"));
	}

	[Fact]
	public void an_interstitial_loads_in_play_and_shows_once_on_the_map_while_the_banner_hides_there()
	{
		host h = start.fresh();
		string said = h.type("tap start", "tap help_next", "tap help_next", "tap help_next", "tap help_next", "tap help_next", "tap help_next", "wait 0.2");
		Assert.Contains("Ads: banner 1 shown", said);
		Assert.Contains("Ads: interstitial loaded", said);
		start.win(h);
		said = h.type("wait 0.2", "tap victory_next", "wait 2");
		// Exactly one line of the output may report the interstitial shown, even after two seconds
		// on the map.
		Assert.Single(said.Split('\n'), l => l == "Ads: interstitial shown");
		Assert.Contains("Ads: banner 1 hidden", said);
		Assert.Contains("Google Play: score", said);
	}

	[Fact]
	public void return_closes_the_quit_dialog_and_rating_opens_the_leaderboard_with_the_leader()
	{
		host h = start.playing();
		Global.score_all_game = 55;
		h.type("key escape", "dialog negative");
		Assert.Equal(0, h.world.mc.type_game);
		// The negative button closed the dialog, so a positive press now finds none.
		Assert.Contains("no dialog", h.type("dialog positive"));
		string said = h.type("key escape", "dialog neutral", "wait 0.1");
		// The neutral button opens the leaderboard with the user's name and score 55, and the
		// leader object shows txtscore 55.
		Assert.Contains("[leaderboard YOUR_LEADERBOARD_ID] " + System.Environment.UserName + " 55", said);
		Assert.Contains("txtscore: 55", h.show());
		// Scores that come in after the scene is gone reach none of its objects.
		Object.Destroy(start.find("leader"));
		Object.Destroy(h.world.main);
		h.type("wait 0.1");
		// The test passes only if this late callback throws nothing.
		GooglePlayManager.instance.LoadTopScores("YOUR_LEADERBOARD_ID", GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL, 1);
	}

	[Fact]
	public void a_paid_purchase_hides_the_button_and_is_saved()
	{
		host h = start.fresh();
		// Result code 0 with the REMOVE_AD SKU; after one frame the removeads button is gone and
		// purchaseads 1 is saved.
		AndroidInAppPurchaseManager.instance.dispatch("on_product_purchased",
			new BillingResult(0, "OK", new GooglePurchaseTemplate { SKU = GooglePurchase.REMOVE_AD }));
		h.type("wait 0.1");
		Assert.Null(start.find("removeads"));
		Assert.Equal(1, PlayerPrefs.GetInt("purchaseads"));
	}
}
