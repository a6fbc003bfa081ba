/*
 * Checks combat numbers through lunageme.energey_min_damage and enemey.min_healt, called directly
 * or set off by enemies placed with h.enemy, where the type picks prefab gameobj[20 + type].
 * Enemies start at 100 health, as the 70 left after 30 damage shows. Setting stop keeps an enemy
 * in place so that only the effect under test changes its state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Enemies and weapons: damage reductions and the accurate shot, the enemies' attacks, the
/// emergency return, the hero's fields and rocket, patrols and the target panel.
/// </summary>
public class rules_combat_test
{
	[Fact]
	public void avatar_v3_takes_a_tenth_less_damage_and_the_energy_field_three_tenths_less()
	{
		host h = start.playing();
		lunageme lg = h.lg();
		float[] taken = new float[4];
		// Each row is (upgrade_add_game[0], upgrade_add_game[6]). 10 damage becomes 9 with avatar
		// level 2, 7 with field 1, and 10 × 0.9 × 0.7 = 6.3 with both.
		int[,] gear = { { 0, 0 }, { 2, 0 }, { 0, 1 }, { 2, 1 } };
		for (int i = 0; i < 4; i++)
		{
			Global.upgrade_add_game[0] = gear[i, 0];
			Global.upgrade_add_game[6] = gear[i, 1];
			lg.inter_energy = 100;
			// The flag is true only on the last round, and that round's -6.3 is the text expected
			// on screen.
			lg.energey_min_damage(10, i == 3);
			taken[i] = 100 - lg.inter_energy;
		}
		// Rounding to two decimals absorbs the float error in 10 × 0.9 × 0.7.
		Assert.Equal(new[] { 10f, 9f, 7f, 6.3f }, taken.Select(t => (float)System.Math.Round(t, 2)));
		Assert.Contains("mineratext: -6.3", h.show());
	}

	[Fact]
	public void the_accurate_shot_doubles_about_half_the_hits()
	{
		host h = start.playing();
		enemey plain = h.enemy(0, -8, -30), sharp = h.enemy(0, -6, -30);
		// Ten plain hits of 3 take 100 to exactly 70.
		for (int i = 0; i < 10; i++) plain.min_healt(3);
		Global.upgrade_add_game[7] = 1;
		for (int i = 0; i < 10; i++) sharp.min_healt(3);
		Assert.Equal(70, plain.healt);
		// Each doubled hit costs 3 more, so with k doubled hits health is 70 - 3k: 67 needs at
		// least one doubled hit, and 40 allows all ten.
		Assert.InRange(sharp.healt, 40, 67);
		Assert.Contains("-6x2", h.show());
	}

	[Fact]
	public void a_rocket_saucer_hits_the_hero_and_below_zero_energy_sends_it_home_without_cargo()
	{
		host h = start.playing();
		h.type("press joystick 1 1 0");
		// Cargo of 3 at index 2 with energy 8; type 3's hit takes energy below zero, which sends
		// the hero home with both cargo counts zeroed.
		Global.mineral_game[2] = 3;
		h.lg().inter_storage = 3;
		h.lg().inter_energy = 8;
		h.enemy(3, -7, 0);
		h.type("wait 1.5");
		Assert.Equal(new Vector3(-11, 0, -2), h.hero_at());
		Assert.Equal(0, Global.mineral_game[2]);
		Assert.Equal(0, h.lg().inter_storage);
	}

	[Fact]
	public void a_drain_saucer_takes_energy_down_to_five_and_a_freeze_saucer_halves_the_speed()
	{
		host h = start.playing();
		h.lg().inter_energy = 10;
		GameObject drainer = h.enemy(0, -14, 0).gameObject;
		h.type("wait 4");
		Assert.True(h.lg().gameobj[50].activeSelf);
		// The type 0 enemy drains energy from 10 down to about 5 over four seconds, and
		// gameobj[50] is active while it does.
		Assert.InRange(h.lg().inter_energy, 4.5f, 6);
		Object.Destroy(drainer);
		float speed = h.lg().hero_speed;
		GameObject freezer = h.enemy(4, -7, 0).gameObject;
		h.type("wait 0.2");
		// A type 4 enemy nearby halves hero_speed, and destroying it restores the exact value and
		// hides gameobj[50].
		Assert.Equal(speed / 2, h.lg().hero_speed);
		Object.Destroy(freezer);
		h.type("wait 0.2");
		Assert.Equal(speed, h.lg().hero_speed);
		Assert.False(h.lg().gameobj[50].activeSelf);
	}

	[Fact]
	public void the_damage_field_hurts_and_the_freeze_field_slows_enemies_nearby()
	{
		host h = start.playing();
		// Slot 3 is the damage field and slot 4 the freeze field, matching the shop's damagefield
		// and freezefield; one second near them leaves the enemy hurt and at speed 0.2.
		Global.upgrade_add_game[3] = 1;
		Global.upgrade_add_game[4] = 1;
		enemey e = h.enemy(0, -8.5f, 0);
		h.type("wait 1");
		Assert.True(e.healt < 100);
		Assert.Equal(0.2f, e.speed);
	}

	[Fact]
	public void the_heros_rocket_hits_the_target()
	{
		host h = start.playing();
		// upgrade_game[4] is the rocket, and one hit takes the held enemy from 100 to 70.
		Global.upgrade_game[4] = 1;
		enemey e = h.enemy(2, -7, 0);
		e.stop = true;
		h.type("wait 2");
		Assert.Equal(70, e.healt);
	}

	[Fact]
	public void a_saucer_patrols_its_cave_turning_at_the_ground()
	{
		host h = start.playing();
		// GetComponent yields nothing for items without enemey, and First(en => en) skips those
		// through Unity's bool conversion.
		enemey e = start.items(h).Select(go => go.GetComponent<enemey>()).First(en => en);
		float cave = e.transform.position.x;
		h.hero(cave, e.transform.position.y + 3);
		float min = cave, max = cave;
		for (int i = 0; i < 40; i++)
		{
			h.type("wait 0.1");
			min = System.Math.Min(min, e.transform.position.x);
			max = System.Math.Max(max, e.transform.position.x);
		}
		// Over four seconds the saucer must swing between 1 and 1.3 units each side of where it
		// started.
		Assert.InRange(max - cave, 1f, 1.3f);
		Assert.InRange(cave - min, 1f, 1.3f);
	}

	[Fact]
	public void the_target_panel_follows_the_nearest_enemy_and_hides_when_it_is_gone()
	{
		host h = start.playing();
		enemey far = h.enemy(0, -7, 0), near = h.enemy(0, -9.5f, 0);
		near.stop = far.stop = true;
		h.type("wait 0.3");
		// 25 damage to the near enemy shows as 75%, so the panel is tracking it and not the far
		// one.
		near.min_healt(25);
		h.type("wait 0.2");
		Assert.Contains("targethealth: 75%", h.show());
		near.min_healt(100);
		far.min_healt(100);
		h.type("wait 0.3");
		// Once both are dead the panel object is gone, not just hidden.
		Assert.Null(start.find("targetpanel"));
	}
}
