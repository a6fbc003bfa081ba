using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The level map, the settings buttons, save and load, the leaderboard, ads and
/// quit, the player badge and the remove-ads button.
/// </summary>
public class jobs_menus_test
{
	[Fact]
	public void map_shows_open_levels_selects_asks_and_plays_the_chosen_level()
	{
		host h = start.playing();
		// The 500 set here comes back as the record shown for level 1 after the win.
		h.lg().inter_score = 500;
		start.win(h);
		h.type("wait 0.2", "tap victory_next", "wait 0.2");
		string screen = h.show();
		Assert.Contains("level1*3 level2*0 level3(faded)", screen);
		h.type("tap level1");
		screen = h.show();
		Assert.Contains("map_level: Level: 1", screen);
		Assert.Contains("map_depth: depth: 90", screen);
		Assert.Contains("map_record: record: 500", screen);
		// A first tap on a level only selects it and shows its details; the play button appears on
		// a second tap of the same level.
		Assert.DoesNotContain("map_play", screen);
		h.type("tap level1");
		Assert.Contains("map_play", h.show());
		h.type("tap map_cancel");
		Assert.DoesNotContain("map_play", h.show());
		h.type("tap level2", "tap level2", "tap map_play", "wait 0.2");
		Assert.Equal(0, h.world.mc.type_game);
		Assert.Equal(1, Global.level_active);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void settings_buttons_switch_music_sound_and_joystick_and_show_their_state()
	{
		host h = start.playing();
		Assert.Contains(Engine.scene_objects(), go => go.name.StartsWith("music_"));
		h.type("tap iconmusicoff", "wait 0.1");
		Assert.DoesNotContain(Engine.scene_objects(), go => go.name.StartsWith("music_"));
		Assert.Contains("iconmusicoff[off]", h.show());
		h.type("tap iconmusicoff");
		Assert.True(Global.music_onoff);
		Assert.Contains("iconmusicoff[on]", h.show());

		h.type("tap iconsoundonoff");
		// The clip count is taken after sound is switched off, so the joystick press must add no
		// clip.
		int played = AudioSource.played;
		h.type("press joystick 1 0 -1");
		Assert.Equal(played, AudioSource.played);
		Assert.Contains("iconsoundonoff[off]", h.show());

		h.type("tap iconjostickoff");
		Assert.False(start.find("joystick"));
		// With the joystick gone, holding the left arrow 0.4 s and then waiting 0.3 s must move
		// the hero exactly one unit left, to three decimals.
		Vector3 from = h.hero_at();
		h.type("press arrows/left 0.4", "wait 0.3");
		Assert.Equal(from.x - 1, h.hero_at().x, 3);
	}

	[Fact]
	public void progress_and_settings_survive_a_restart()
	{
		host h = start.fresh();
		Global.num_monet = 1234;
		Global.open_level = 4;
		Global.num_star_level[2] = 3;
		Global.num_score_level[2] = 777;
		Global.upgrade_game[3] = 2;
		Global.upgrade_add_game[5] = 1;
		Global.jostick_onoff = false;
		// The values are saved here, then a second host is started with true and checked after the
		// start tap.
		h.world.mc.save_game();
		h = start.fresh(true);
		h.type("tap start");
		Assert.Equal(1234, Global.num_monet);
		Assert.Equal(4, Global.open_level);
		Assert.Equal(3, Global.num_star_level[2]);
		Assert.Equal(777, Global.num_score_level[2]);
		Assert.Equal(2, Global.upgrade_game[3]);
		Assert.Equal(1, Global.upgrade_add_game[5]);
		Assert.False(Global.jostick_onoff);
	}

	[Fact]
	public void back_key_asks_once_and_quit_saves_submits_and_returns_to_the_start_screen_then_ends_the_game()
	{
		host h = start.playing();
		Global.score_all_game = 321;
		string said = h.type("key escape", "key escape");
		// Split gives one part more than there are marks, so two [dialog] marks in the output make
		// 3 - 1 = 2.
		Assert.Equal(2, said.Split("[dialog]").Length - 1);
		said = h.type("dialog positive", "wait 0.2");
		Assert.Equal(6, h.world.mc.type_game);
		Assert.Contains("score 321 submitted", said);
		Assert.Equal(321, PlayerPrefs.GetInt("score"));
		// After the second confirmation the quit flag is still unset at 2.5 s and set by 3.1 s.
		h.type("key escape", "dialog positive", "wait 2.5");
		Assert.False(Application.quit_asked);
		h.type("wait 0.6");
		Assert.True(Application.quit_asked);
	}

	[Fact]
	public void player_badge_shows_on_the_start_screen_and_names_the_player_once_signed_in()
	{
		host h = start.fresh();
		Assert.Contains("txtname: Player Disconnected", h.show());
		h.type("key escape", "dialog neutral", "wait 0.1");
		Assert.Contains("txtname: " + System.Environment.UserName, h.show());
		GameObject badge = start.find("playerbadge(Clone)");
		Assert.Equal(Camera.main.transform.position.x - 6.5f, badge.transform.position.x, 3);
		Assert.Contains("[leaderboard", h.type("tap playerbadge(Clone)"));
		h.type("tap start", "wait 0.2");
		Assert.Null(start.find("playerbadge(Clone)/txtname"));
	}

	[Fact]
	public void remove_ads_purchase_answers_unpaid_and_ads_stay()
	{
		host h = start.fresh();
		Assert.True(GooglePurchase.isInited);
		string said = h.type("tap removeads");
		Assert.Contains("Product Purchase Failed", said);
		Assert.Equal(0, GooglePurchase.remove_ads);
		Assert.True(start.find("removeads"));
		Assert.Equal(0, PlayerPrefs.GetInt("purchaseads"));
	}
}
