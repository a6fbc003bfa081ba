/*
 * Walks from the start screen into play. A first run's start tap opens help (type_game 4), while a
 * saved later level goes straight to play (type_game 0). A tapped language survives a restart. The
 * six help pages lead into level one. In play, the hero moves, digs and regains energy. Restarts
 * use start.fresh(true), which resets statics but keeps the PlayerPrefs file, so saved values are
 * what carry over.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The start screen, the language, the help and play.
/// </summary>
public class jobs_start_test
{
	[Fact]
	public void start_button_opens_help_on_the_first_level_and_play_on_a_saved_later_one()
	{
		host h = start.fresh();
		Assert.Equal(6, h.world.mc.type_game);
		// The label is read through Global.Select_Language, so the check holds whatever language
		// the start picked.
		Assert.Contains("start_label: " + Global.str_start[Global.Select_Language], h.show());
		h.type("tap start", "wait 0.2");
		Assert.Equal(4, h.world.mc.type_game);
		Assert.Equal(0, Global.level_active);

		// These saved values are read only by the restart below; with them, the start tap skips
		// help and plays level index 2.
		PlayerPrefs.SetInt("level_select", 2);
		PlayerPrefs.SetInt("level_open", 3);
		PlayerPrefs.Save();
		h = start.fresh(true);
		h.type("tap start", "wait 0.2");
		Assert.Equal(0, h.world.mc.type_game);
		Assert.Equal(2, Global.level_active);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void chosen_language_is_saved_and_wins_over_the_system_language_on_the_next_start()
	{
		host h = start.fresh();
		// Tapping de sets Select_Language to 2 and saves it, so the fresh(true) restart shows the
		// start label in that language.
		h.type("tap de");
		Assert.Equal(2, Global.Select_Language);
		h = start.fresh(true);
		Assert.Contains("start_label: " + Global.str_start[2], h.show());
		h.type("tap start", "wait 0.2");
		Assert.Equal(2, Global.Select_Language);
		Assert.Contains(Global.str_txthel1[2], h.show());
		// After a restart and the start tap, exactly one badge and one music object must exist in
		// the scene.
		Assert.Single(Engine.scene_objects(), go => go.name == "playerbadge(Clone)");
		Assert.Single(Engine.scene_objects(), go => go.name == "Music(Clone)");
	}

	[Fact]
	public void help_shows_six_pages_then_plays_level_one()
	{
		host h = start.fresh();
		h.type("tap start");
		string[][] pages = { Global.str_txthel1, Global.str_txthel2, Global.str_txthel3, Global.str_txthel4, Global.str_txthel5, Global.str_txthel6 };
		foreach (string[] page in pages)
		{
			Assert.Contains(page[Global.Select_Language], h.show());
			h.type("tap help_next");
		}
		h.type("wait 0.2");
		Assert.Equal(0, h.world.mc.type_game);
		Assert.Equal(0, Global.level_active);
		Assert.True(h.lg().enabled);
	}

	[Fact]
	public void hero_moves_digs_and_mines_while_energy_falls_and_comes_back()
	{
		host h = start.playing();
		Vector3 from = h.hero_at();
		h.type("press joystick 1 1 0", "wait 1");
		Assert.True(h.hero_at().x > from.x + 0.9f);
		// The camera's x must equal the hero's to three decimals, so it follows the hero as he
		// walks.
		Assert.Equal(Camera.main.transform.position.x, h.hero_at().x, 3);
		GameObject block = start.above_mineral(h);
		// Digging down from the surface destroys the block (a destroyed Unity object compares
		// false), puts the hero at y -1, and counts one mineral into both mineral_game and
		// inter_storage.
		h.type("press joystick 0.5 0 -1", "wait 0.2");
		Assert.False(block);
		Assert.Equal(-1, h.hero_at().y);
		Assert.Equal(1, Global.mineral_game.Sum());
		Assert.Equal(1, h.lg().inter_storage);
		Assert.True(h.lg().inter_score > 0);
		Assert.Contains("mineratext: +", h.show());
		Assert.True(h.lg().inter_energy < 100);
		// Eight seconds of rest must refill energy to exactly 100, so the refill stops at that
		// value.
		h.type("wait 8");
		Assert.Equal(100, h.lg().inter_energy);
		Assert.Equal(0, Engine.errors);
	}
}
