/*
 * Plays the world screens from level one. Walking left reaches the base's mineral report, sale and
 * shop, and walking right from x 11 reaches the base upgrade screen. The file also covers combat
 * with a placed enemy and its loot, the helium and teleport pickups, an accepted quest's payout,
 * and a win by taking every artifact. Things are placed with the put helpers, which instantiate
 * lunageme prefabs under gameobj[47] with the names the game checks for.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The base and shop, the base upgrade, combat, mine items, quests, victory.
/// </summary>
public class jobs_world_test
{
	[Fact]
	public void base_reports_the_cargo_sells_it_and_the_shop_sells_an_upgrade()
	{
		host h = start.playing();
		// The report prices index 1 as Gold at 20 and index 8 as UFO Remains at 100, so 2x20 plus
		// 1x100 gives the 140 total that becomes num_monet.
		Global.mineral_game[1] = 2;
		Global.mineral_game[8] = 1;
		h.type("press joystick 1.5 -1 0", "wait 1.5");
		Assert.Equal(1, h.world.mc.type_game);
		string screen = h.show();
		Assert.Contains("Gold - 2x20 - 40$", screen);
		Assert.Contains("UFO Remains - 1x100 - 100$", screen);
		Assert.Contains("Total : 140$", screen);
		Assert.Equal(140, Global.num_monet);

		Global.num_monet = 1000;
		// The generator at level 0 costs 300, so 1000 leaves 700.
		h.type("tap to_shop", "tap generator");
		Assert.Equal(1, Global.upgrade_game[0]);
		Assert.Equal(700, Global.num_monet);
		h.type("tap shop_exit", "wait 0.2");
		Assert.Equal(0, h.world.mc.type_game);
		// Leaving the shop puts the hero at the home position (-11, 0, -2) and saves the coins to
		// PlayerPrefs.
		Assert.Equal(new Vector3(-11, 0, -2), h.hero_at());
		Assert.Equal(700, PlayerPrefs.GetInt("num_monet"));
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void base_upgrade_is_bought_at_nlo_1()
	{
		host h = start.playing();
		Global.num_monet = 6000;
		// From x 11, walking right reaches the base upgrade screen, type_game 3.
		h.hero(11, 0);
		h.type("press joystick 1.5 1 0", "wait 0.2");
		Assert.Equal(3, h.world.mc.type_game);
		Assert.Contains("upgrade_cost: $5000", h.show());
		h.type("tap upgrade_buy", "wait 0.2");
		Assert.Equal(1, Global.upgrade_game[7]);
		// 6000 less the 5000 cost leaves 1000, and the screen closes back to play.
		Assert.Equal(1000, Global.num_monet);
		Assert.Equal(0, h.world.mc.type_game);
	}

	[Fact]
	public void an_enemy_laser_hurts_the_hero_and_the_heros_laser_kills_it_for_loot()
	{
		host h = start.playing();
		// Laser level 5 is high enough for the hero to destroy the enemy within the waits that
		// follow.
		Global.upgrade_game[2] = 5;
		// Enemy type 1 is lunageme prefab 21, tagged enemey.
		enemey e = h.enemy(1, -9, 0);
		h.type("wait 0.3");
		Assert.Contains("targethealth: 100%", h.show());
		h.type("wait 1");
		Assert.True(h.lg().inter_energy < 100);
		Assert.True(e.healt < 100);
		h.type("wait 3");
		// The destroyed enemy compares false and leaves an nlodead object behind.
		Assert.False(e);
		GameObject loot = start.find("nlodead");
		Assert.NotNull(loot);
		int score = h.lg().inter_score;
		h.hero(loot.transform.position.x - 1, 0);
		h.type("press joystick 1 1 0", "wait 0.5");
		// Walking into the loot adds exactly 100 score and one index 8 mineral.
		Assert.Equal(score + 100, h.lg().inter_score);
		Assert.Equal(1, Global.mineral_game[8]);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void helium_gives_energy_and_a_teleport_sends_the_hero_home()
	{
		host h = start.playing();
		h.lg().inter_energy = 50;
		// Both are named as the game matches them; gel3 is the helium, and walking over it raises
		// energy from 50 to at least 75 and removes it.
		h.item(33, "gel3", -10, 0);
		h.item(34, "teleport", -9, 0);
		h.type("press joystick 0.7 1 0", "wait 0.3");
		Assert.True(h.lg().inter_energy >= 75);
		Assert.False(start.find("gel3"));
		h.type("press joystick 0.7 1 0", "wait 0.3");
		// The teleport pickup puts the hero at the home position.
		Assert.Equal(new Vector3(-11, 0, -2), h.hero_at());
	}

	[Fact]
	public void an_accepted_quest_counts_and_pays_coins_and_half_as_score()
	{
		host h = start.playing();
		h.type("tap quest_button");
		Assert.Contains("$" + quest.quest_cost, start.shown("quest_text"));
		h.type("tap quest_yes");
		Assert.True(quest.quest_vzyt);
		int cost = quest.quest_cost, coins = Global.num_monet;
		// The accepted quest can be of any kind, so each kind is completed its own way: gel3 items
		// collected, the glaz object reached, or enemies of quest_idkill killed.
		switch(quest.quest_active)
		{
		case 2:
			for (int i = 0; i < quest.quest_num; i++) h.item(33, "gel3", -10 + i, 0);
			h.type("press joystick 3 1 0");
			break;
		case 3:
			Vector3 eye = start.find("glaz").transform.position;
			h.hero(eye.x, eye.y);
			break;
		default:
			// Each enemy is placed far below at y -20, and 1000 damage is far more than the 100
			// health an enemy starts with, so each dies at once and counts.
			for (int i = quest.quest_num; i > 0; i--) h.enemy(quest.quest_idkill, -8, -20).min_healt(1000);
			break;
		}
		h.type("wait 0.3");
		Assert.Equal(coins + cost, Global.num_monet);
		// Score starts at 0 here, and the quest pays half its cost as score by integer division,
		// so a cost of 2500 gives 1250.
		Assert.Equal(cost / 2, h.lg().inter_score);
	}

	[Fact]
	public void taking_every_artifact_ends_the_level_in_victory()
	{
		host h = start.playing();
		// No trip home happened, so the win gives all three stars, records 500 as a new record,
		// and opens a second level.
		h.lg().inter_score = 500;
		start.win(h);
		h.type("wait 0.2");
		Assert.Equal(2, h.world.mc.type_game);
		string screen = h.show();
		Assert.Contains("victory_title: " + Global.text_victory[Global.Select_Language], screen);
		Assert.Contains("victory_newrecord: " + Global.text_newrecord[Global.Select_Language], screen);
		Assert.Contains("victory_score: 500", screen);
		Assert.Equal(3, Global.num_star_level[0]);
		Assert.Equal(2, PlayerPrefs.GetInt("level_open"));
		h.type("tap victory_next", "wait 0.2");
		Assert.Equal(5, h.world.mc.type_game);
	}
}
