/*
 * Checks the digging rules in level one: storage capacity and the Full! refusal, the energy needed
 * to dig, and a depth label gated by upgrade_game[6]. It also covers buried items that appear when
 * their block goes, a portal button gated by upgrade_add_game[2], and how upgrade_game[0] and [5]
 * change energy regain and walking speed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Digging and storage: capacity and "Full!", low energy, the depth meter, buried items, the
/// portal.
/// </summary>
public class rules_mine_test
{
	[Fact]
	public void storage_grows_with_upgrades_and_a_full_one_takes_no_more_minerals()
	{
		host h = start.playing();
		Global.upgrade_game[1] = 2;
		Global.upgrade_add_game[5] = 1;
		h.type("wait 0.1");
		// With storage level 2 and the extra storage slot, capacity shows as 60.
		Assert.Equal("Storage: 0/60", start.shown("storage"));
		h.lg().inter_storage = 60;
		GameObject block = start.above_mineral(h);
		h.type("press joystick 0.6 0 -1", "wait 0.1");
		// When full the block is still dug out, but no mineral is counted and Full! is shown.
		Assert.False(block);
		Assert.Equal(0, Global.mineral_game.Sum());
		Assert.Equal("Full!", start.shown("message"));
	}

	[Fact]
	public void digging_needs_energy_and_says_so_when_there_is_too_little()
	{
		host h = start.playing();
		h.lg().inter_energy = 1;
		GameObject block = start.above_mineral(h);
		h.type("press joystick 0.2 0 -1");
		Assert.True(block);
		// Energy 1 is too little to dig, so the block stays and the hero stays on the surface.
		Assert.Equal(0, h.hero_at().y);
		Assert.Equal("LOW ENERGY!", start.shown("message"));
	}

	[Fact]
	public void depth_shows_only_with_the_depth_meter()
	{
		host h = start.playing();
		h.type("press joystick 2.6 0 -1");
		Assert.Null(start.find("depth"));
		Global.upgrade_game[6] = 1;
		h.type("wait 0.1");
		// The label appears as soon as the meter is owned and shows the depth the hero has already
		// reached.
		Assert.Equal("depth: 15", start.shown("depth"));
	}

	[Fact]
	public void a_buried_item_shows_once_its_block_is_dug_out()
	{
		host h = start.playing();
		// Buried items stay inactive until their block is dug away.
		GameObject gel = start.items(h).First(go => go.name == "gel3" && !go.activeSelf);
		h.type("wait 0.2");
		Assert.False(gel.activeSelf);
		h.hero(gel.transform.position.x, gel.transform.position.y + 1);
		h.type("press joystick 0.1 0 -1");
		Assert.True(gel.activeSelf);
	}

	[Fact]
	public void the_portal_button_shows_only_when_owned_and_takes_the_hero_home_with_the_cargo()
	{
		host h = start.playing();
		h.type("press joystick 1 0 -1");
		Assert.Null(start.find("portal"));
		Global.upgrade_add_game[2] = 1;
		Global.mineral_game[3] = 2;
		h.lg().inter_storage = 2;
		h.type("wait 0.1", "tap portal");
		Assert.Equal(new Vector3(-11, 0, -2), h.hero_at());
		// The portal trip home keeps the cargo of 2 at index 3.
		Assert.Equal(2, Global.mineral_game[3]);
	}

	[Fact]
	public void the_generator_brings_energy_back_faster_and_the_speed_upgrade_moves_the_hero_faster()
	{
		host h = start.playing();
		h.lg().inter_energy = 50;
		h.type("wait 1");
		// With no generator energy regains 2 a second, 50 to 52; generator level 2 doubles that,
		// 52 to 56, within one decimal place.
		Assert.Equal(52, h.lg().inter_energy, 1);
		Global.upgrade_game[0] = 2;
		h.type("wait 1");
		Assert.Equal(56, h.lg().inter_energy, 1);
		Global.upgrade_game[5] = 2;
		h.lg().Teleport_hero(1);
		h.type("press joystick 0.95 1 0", "wait 0.3");
		// With speed level 2 the hero must end exactly at x -8 after 0.95 seconds.
		Assert.Equal(-8, h.hero_at().x);
	}
}
