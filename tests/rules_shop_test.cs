/*
 * Drives the shop through start.shop, which walks left to the base, waits past the mineral report
 * and taps to_shop; tests then read the item_cost and coins labels. It covers price growth per
 * level and the base upgrade discount, and refusals for a full slot row or too few coins. It also
 * covers avatar purchases that open equipment slots, and the base upgrade screen reached from x
 * 11.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The shop's prices and refusals, the avatars and their equipment slots, the base upgrade.
/// </summary>
public class rules_shop_test
{
	[Fact]
	public void item_cost_grows_with_its_level_and_falls_after_each_base_upgrade()
	{
		host h = start.playing();
		Global.num_monet = 10000;
		start.shop(h);
		Assert.Equal("cost: 300$, Level: 0", start.shown("item_cost"));
		h.type("tap generator");
		Assert.Equal(9700, Global.num_monet);
		// The generator costs 300 at level 0 and 600 at level 1.
		Assert.Equal("cost: 600$, Level: 1", start.shown("item_cost"));
		Global.upgrade_game[7] = 1;
		h.type("tap storage", "tap generator");
		// Tapping storage then generator reselects the item so its label refreshes; one base
		// upgrade takes 600 to 480 (-20%), two take it to 300 (-50%).
		Assert.Equal("cost: 480$, Level: 1 -20%", start.shown("item_cost"));
		Global.upgrade_game[7] = 2;
		h.type("tap storage", "tap generator");
		Assert.Equal("cost: 300$, Level: 1 -50%", start.shown("item_cost"));
	}

	[Fact]
	public void a_full_slot_row_or_an_empty_purse_refuses_the_purchase()
	{
		host h = start.playing();
		Global.upgrade_game[0] = Global.upgrade_game[1] = Global.upgrade_game[5] = 1;
		Global.upgrade_game[2] = Global.upgrade_game[3] = 1;
		Global.num_monet = 5000;
		start.shop(h);
		// Paired taps select an item and then buy it. With slots 0, 1 and 5 owned the depth meter
		// is refused, and with 2 and 3 owned the rocket is refused, while the owned laser can
		// still rise from 1 to 2.
		h.type("tap depthmeter", "tap depthmeter");
		Assert.Equal("slot busy", start.shown("coins"));
		h.type("tap rocket", "tap rocket");
		Assert.Equal("slot busy", start.shown("coins"));
		Assert.Equal(0, Global.upgrade_game[4]);
		h.type("tap laser", "tap laser");
		Assert.Equal(2, Global.upgrade_game[2]);
		Global.num_monet = 10;
		h.type("tap laser");
		// With 10 coins the laser's next level is refused and its level stays at 2.
		Assert.Equal("No money", start.shown("coins"));
		Assert.Equal(2, Global.upgrade_game[2]);
	}

	[Fact]
	public void equipment_needs_an_avatar_with_free_slots_two_on_v2_and_four_on_v3()
	{
		host h = start.playing();
		Global.num_monet = 100000;
		start.shop(h);
		h.type("tap tab_equipment", "tap powergen");
		// Without an avatar no equipment slot is free.
		Assert.Equal("slot busy", start.shown("coins"));
		h.type("tap avatar_next", "tap avatar_buy");
		Assert.Equal(1, Global.upgrade_add_game[0]);
		// Avatar v2 costs 3000 and gives two slots, so powergen and portalgen fit and damagefield
		// is refused.
		Assert.Equal(97000, Global.num_monet);
		foreach (string e in new[] { "powergen", "portalgen", "damagefield" })
			h.type("tap " + e, "tap " + e);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { Global.upgrade_add_game[1], Global.upgrade_add_game[2], Global.upgrade_add_game[3] });
		// Avatar v3 adds two slots. Damagefield is still selected, so one tap buys it; freezefield
		// fills the last slot, and extrastorage is refused.
		h.type("tap avatar_next", "tap avatar_buy", "tap damagefield", "tap freezefield", "tap freezefield", "tap extrastorage", "tap extrastorage");
		Assert.Equal(2, Global.upgrade_add_game[0]);
		Assert.Equal(new[] { 1, 1, 0 }, new[] { Global.upgrade_add_game[3], Global.upgrade_add_game[4], Global.upgrade_add_game[5] });
		h.type("tap shop_exit", "wait 0.2");
		Assert.Equal("avatar_v3", h.lg().gameobj[8].GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void an_avatar_without_the_coins_is_refused()
	{
		host h = start.playing();
		Global.num_monet = 2999;
		start.shop(h);
		h.type("tap avatar_next");
		// The next avatar costs 3000, so 2999 is refused and the avatar level stays 0.
		Assert.Equal("cost: 3000$, Level: 1 -0%", start.shown("item_cost"));
		h.type("tap avatar_buy");
		Assert.Equal("No money", start.shown("coins"));
		Assert.Equal(0, Global.upgrade_add_game[0]);
	}

	[Fact]
	public void base_upgrade_without_the_coins_buys_nothing_and_the_second_costs_more()
	{
		host h = start.playing();
		Global.num_monet = 4999;
		h.hero(11, 0);
		h.type("press joystick 1.5 1 0", "tap upgrade_buy", "wait 0.2");
		Assert.Equal(0, Global.upgrade_game[7]);
		// 4999 is short of the 5000 cost, so nothing changes and the screen closes back to play.
		Assert.Equal(4999, Global.num_monet);
		Assert.Equal(0, h.world.mc.type_game);

		Global.upgrade_game[7] = 1;
		// Walking left then right reopens the screen, where a second upgrade costs 15000 and shows
		// the -50% bonus.
		h.type("press joystick 1.5 -1 0", "press joystick 1.5 1 0", "wait 0.2");
		Assert.Equal("$15000", start.shown("upgrade_cost"));
		Assert.Contains("-50%", start.shown("upgrade_bonus"));
		h.type("tap upgrade_close", "wait 0.2");
		Assert.Equal(0, h.world.mc.type_game);
	}
}
