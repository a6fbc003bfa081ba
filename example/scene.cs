/*
 * Builds in code the whole object tree that the game scripts read: a camera, a maincontrol object
 * carrying Highscore, and a game object carrying lunageme and itemworld. The constructor makes
 * these first, then build_game fills lunageme.gameobj and creates maincontrol.gmobj, which
 * build_screens reads and fills further, so the two must run in that order. Small helpers stack:
 * obj parents and places, sprite adds the shared blank sprite, and button adds a square collider.
 * Detached objects become prefabs through Engine.make_prefab. host builds one scene and reads
 * mc.type_game and these objects by name.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// Does the engine's scene: builds in code every object, child and inspector array that the
/// scripts read, wired as they expect, with blank sprites and plain balance data. Screens and the
/// HUD are children of the camera; the mine is under the game object (maincontrol.mainobj[0]).
/// </summary>
public class scene
{
	/// <summary>
	/// main carries maincontrol and Highscore; game carries lunageme and itemworld and becomes
	/// maincontrol.mainobj[0]; mc and lg are those two scripts, kept for direct wiring.
	/// </summary>
	public GameObject main;
	public GameObject game;
	public maincontrol mc;
	public lunageme lg;

	/// <summary>
	/// One shared sprite named "blank"; host.state_of leaves this name out of the tap list, so only
	/// pictures that scripts swap in show there.
	/// </summary>
	Sprite blank = make_sprite("blank");

	static Sprite make_sprite(string name)
	{
		// A 1x1 texture at 100 pixels per unit makes each sprite 0.01 units wide; tapping and the
		// text map go by positions and colliders, not by sprite size.
		Sprite s = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100);
		s.name = name;
		return s;
	}

	static GameObject obj(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
		{
			// The local position is set after parenting, so x, y and z are relative to the parent;
			// with a null parent they are world coordinates.
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	GameObject sprite(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject go = obj(name, parent, x, y, z);
		go.AddComponent<SpriteRenderer>().sprite = blank;
		return go;
	}

	GameObject button(string name, GameObject parent, float x, float y, float size = 1f)
	{
		GameObject go = sprite(name, parent, x, y);
		// A square collider of side size (1 by default) is what the raycasts in host.press and
		// lunageme hit.
		go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		go.AddComponent<Animator>();
		return go;
	}

	static GameObject text(string name, GameObject parent, float x, float y, string value = "")
	{
		GameObject go = obj(name, parent, x, y);
		// Empty by default; host.show lists only non-empty texts, so such a text stays out of the
		// dump until a script writes it.
		go.AddComponent<TextMeshPro>().text = value;
		go.AddComponent<Animator>();
		return go;
	}

	static GameObject hidden(GameObject go)
	{
		// Returns the same object so a build call can be wrapped; host.find and show skip anything
		// not active in the hierarchy, children included.
		go.SetActive(false);
		return go;
	}

	GameObject block(string name)
	{
		GameObject go = sprite(name, null, 0, 0);
		// Layer 8 is the one lunageme.terranmask (1 << 8) selects, and host.show leaves this layer
		// out of the tap list.
		go.layer = 8;
		go.AddComponent<BoxCollider2D>();
		return Engine.make_prefab(go);
	}

	GameObject item_prefab(string name, float radius, bool trigger)
	{
		// At z -1, in front of blocks at z 0; host's map keeps the lowest z per cell, so an item
		// shows over its block. Among the calls only the artifact (nlohead) is a trigger.
		GameObject go = sprite(name, null, 0, 0, -1);
		CircleCollider2D c = go.AddComponent<CircleCollider2D>();
		c.radius = radius;
		c.isTrigger = trigger;
		return Engine.make_prefab(go);
	}

	static GameObject effect(string name)
	{
		GameObject go = obj(name, null, 0, 0);
		go.AddComponent<ParticleSystem>();
		go.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 1f;
		go.AddComponent<CFX_Demo_Translate>();
		return Engine.make_prefab(go);
	}

	static GameObject music(string name)
	{
		GameObject go = obj(name, null, 0, 0);
		go.AddComponent<AudioSource>();
		return Engine.make_prefab(go);
	}

	static AudioClip[] clips(int n)
	{
		// A few blank clips fill the sound arrays; lunageme.play_sound indexes sound[id] directly,
		// so lg.sound's eight clips cover ids 0 to 7.
		AudioClip[] a = new AudioClip[n];
		for (int i = 0; i < n; i++)
		{
			a[i] = new AudioClip();
		}
		return a;
	}

	/// <summary>
	/// A beam (liser) that grows along its up axis: 0.05 units a unit of height scale.
	/// </summary>
	GameObject beam(string name, GameObject parent)
	{
		GameObject go = hidden(sprite(name, parent, 0, 0));
		go.transform.localScale = new Vector3(1, 0, 1);
		BoxCollider2D c = go.AddComponent<BoxCollider2D>();
		// With the bottom edge at the pivot, fire_beam sets max_delta to range / 0.05: range 4
		// gives 80, or 100 with the power generator's extra unit.
		c.size = new Vector2(0.1f, 0.05f);
		c.offset = new Vector2(0, 0.025f);
		c.isTrigger = true;
		// Reads the game field, which the constructor sets before build_game, so every beam gets
		// it.
		go.AddComponent<liser>().lunagame = game;
		return go;
	}

	/// <summary>
	/// An icon with a picture child and a text child, as the shop's slots hold them.
	/// </summary>
	GameObject slot(string name, GameObject parent, float x, float y)
	{
		GameObject go = sprite(name, parent, x, y);
		// picicon holds the picture and the text; the text sits 0.3 right and 0.3 down of the
		// centre.
		GameObject pic = obj("picicon", go, 0, 0);
		sprite("iconpic", pic, 0, 0);
		text("itemtxt", pic, 0.3f, -0.3f);
		return go;
	}

	public scene()
	{
		// The camera starts at x -11, where the spawn point and hero stand; lunageme.Update then
		// keeps it on the hero's x and y, and the screens and HUD, as its children, move with it.
		GameObject cam = obj("Main Camera", null, -11, 0, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		main = obj("maincontrol", null, 0, 0);
		mc = main.AddComponent<maincontrol>();
		Highscore hs = main.AddComponent<Highscore>();
		game = obj("game", null, 0, 0);
		lg = game.AddComponent<lunageme>();
		game.AddComponent<itemworld>().objecscena = new GameObject[] { game };

		build_game(cam);
		build_screens(cam);
		GameObject leader = hidden(sprite("leader", cam, 6.5f, 2.8f, 5));
		text("txtleader", leader, 0, 0.4f);
		text("txtname", leader, 0, 0);
		text("txtscore", leader, 0, -0.4f);
		hs.avatar_leader = new GameObject[] { leader };
	}

	void build_game(GameObject cam)
	{
		// 89 entries because the highest index used is 88, the joystick; unused indices stay null.
		GameObject[] g = new GameObject[89];
		lg.gameobj = g;
		lg.sound = clips(8);
		// Five damages for the five enemy types at gameobj[20..24]; twelve depths, as many as the
		// level buttons on the map.
		lg.damage_monster = new float[] { 8f, 3f, 4f, 10f, 6f };
		lg.depthlevel = new int[] { 20, 22, 24, 26, 28, 30, 32, 34, 36, 38, 40, 42 };
		lg.terranmask = 1 << 8;
		// lunageme.Update reads maincontrol from gameobj[0] to switch to victory (mode 2).
		g[0] = main;

		// The surface: the base (nlo_0, the shop), the base upgrade (nlo_1) and the spawn point.
		g[1] = obj("spawn", game, -11, 0, -2);
		// Both sit on the surface row y 0, which control_hero lets the hero walk (x -14 to 13).
		// Their trigger colliders do not block the hero.
		foreach (GameObject b in new GameObject[] { sprite("nlo_0", game, -13, 0, -1), sprite("nlo_1", game, 13, 0, -1) })
		{
			b.AddComponent<BoxCollider2D>().isTrigger = true;
		}
		g[47] = obj("items", game, 0, 0);

		GameObject hero_go = sprite("mainhero", game, -11, 0, -2);
		hero_go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
		hero h = hero_go.AddComponent<hero>();
		h.lg = lg;
		h.gmaincontrol = main;
		// One object serves as the hero, its body and its sprite. At z -2 it draws over items and
		// blocks on host's map.
		g[8] = g[13] = g[52] = hero_go;
		g[3] = beam("laser", hero_go);
		g[4] = beam("plasma", hero_go);
		g[50] = hidden(sprite("drain", hero_go, 0, 0, 0.5f));
		g[51] = hidden(sprite("freeze", hero_go, 0, 0, 0.5f));

		// Prefabs of the mine: blocks on the ground layer, items, enemies, rocket, effects.
		g[2] = block("ground");
		// Indices 25 to 32; init_stage picks 25 + mineral type, and host.map_char prints name[7],
		// the type digit.
		for (int i = 0; i < 8; i++)
		{
			g[25 + i] = block("mineral" + i);
		}
		g[33] = item_prefab("gel3", 0.3f, false);
		g[34] = item_prefab("teleport", 0.3f, false);
		g[35] = item_prefab("nlohead", 0.3f, true);
		g[68] = item_prefab("nlodead", 0.3f, false);
		for (int i = 0; i < 5; i++)
		{
			// Enemy types 0 to 4 go to indices 20 to 24. Each has a child "main" holding its own
			// laser beam, and a hidden "target" child.
			GameObject e = item_prefab("enemey", 0.4f, false);
			e.tag = "enemey";
			enemey en = e.AddComponent<enemey>();
			en.id_enemey = i;
			en.lunagame = game;
			beam("laser", sprite("main", e, 0, 0));
			hidden(sprite("target", e, 0, 0, -0.5f));
			g[20 + i] = e;
		}
		g[36] = Engine.make_prefab(sprite("rocket", null, 0, 0, -3));
		// roket is added after make_prefab, to the object that creat_roketa clones and then reads
		// roket from.
		g[36].AddComponent<roket>();
		GameObject popup = obj("popup", null, 0, 0, -4);
		// lunageme.show_popup finds this child by the name "mineratext"; renaming it breaks the
		// pop-ups.
		text("mineratext", popup, 0, 0.5f);
		g[18] = Engine.make_prefab(popup);
		g[48] = effect("pickup");
		g[53] = effect("laserhit");
		g[54] = effect("blast");
		g[62] = effect("enemyhit");
		g[67] = effect("enemydeath");
		g[69] = effect("artifactfx");

		// The HUD, shown in play only.
		GameObject hud = hidden(obj("hud", cam, 0, 0, 5));
		// gmobj is created here, so build_screens, which reads m.gmobj, must run afterwards.
		mc.gmobj = new GameObject[32];
		mc.gmobj[7] = hud;
		g[7] = hidden(obj("arrows", hud, 6.5f, -3));
		// control_direction accepts a hit only on a direct child of gameobj[7] named left, right,
		// up or down; both name and parenting must stay.
		button("left", g[7], -1, 0, 0.9f);
		button("right", g[7], 1, 0, 0.9f);
		button("up", g[7], 0, 1, 0.9f);
		button("down", g[7], 0, -1, 0.9f);
		g[88] = sprite("joystick", hud, -6.5f, -3);
		// control_direction uses a 1.5-unit box around this centre with a 0.2 dead zone. A pointer
		// 1 right and 0.5 up gives a step right, since the larger axis wins.
		g[88].AddComponent<CircleCollider2D>().radius = 1.5f;
		GameObject status = obj("status", hud, -7.5f, 4.4f);
		mc.gmobj[2] = status;
		g[9] = text("energy", status, 0, 0);
		g[10] = text("storage", status, 0, -0.5f);
		g[11] = text("score", status, 3, 0);
		g[12] = text("depth", status, 0, -1);
		// The same message object serves lunageme (through gameobj[6]) and maincontrol.
		g[6] = mc.gmobj[6] = hidden(text("message", hud, 0, 2));
		g[38] = sprite("energybar", hud, -8, 3);
		g[38].AddComponent<Animator>();
		// lunageme.Update shows this button only with the portal generator and teleports home when
		// a tap's raycast hits it.
		g[5] = hidden(button("portal", hud, 7.5f, 0));
		g[60] = hidden(sprite("targetpanel", hud, 6.5f, 3.6f));
		lg.enemeytarget = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// One portrait per enemy type, all at the same place in the target panel.
			lg.enemeytarget[i] = hidden(sprite("portrait" + i, g[60], -0.6f, 0));
		}
		g[61] = text("targethealth", g[60], 0.4f, 0);

		Sprite[] onoff = { make_sprite("on"), make_sprite("off") };
		string[] icons = { "iconmusicoff", "iconsoundonoff", "iconjostickoff" };
		for (int i = 0; i < 3; i++)
		{
			// x 2.5, 3.5 and 4.5 with 0.8-unit colliders, leaving 0.2 gaps between taps; each icon
			// is its own picture (gopic).
			GameObject icon = button(icons[i], hud, 2.5f + i, 4.4f, 0.8f);
			soundonoff so = icon.AddComponent<soundonoff>();
			so.bsprite = onoff;
			so.gopic = icon;
			so.gmain = main;
		}

		// Quests: the button by the base, the offer panel in the HUD, the eye to find.
		quest q = obj("questboard", game, -13, 1, -1).AddComponent<quest>();
		// Found by name under game, so this must follow the creation of nlo_0 above.
		q.lunabase = game.transform.FindChild("nlo_0").gameObject;
		q.lunargame = game;
		q.lunahero = hero_go;
		q.maincontrol = main;
		q.gobj = new GameObject[8];
		q.gobj[0] = button("quest_button", game, -13, 1.5f);
		q.gobj[1] = hidden(button("quest_active", hud, -2, 4.4f, 0.8f));
		q.gobj[2] = hidden(sprite("quest_panel", hud, 0, 0.5f));
		q.gobj[3] = sprite("questgiver", game, -14, 1);
		q.gobj[4] = button("quest_yes", q.gobj[2], -1.5f, -1.2f);
		q.gobj[5] = button("quest_no", q.gobj[2], 1.5f, -1.2f);
		q.gobj[6] = text("quest_text", q.gobj[2], 0, 0.4f);
		q.gobj[7] = item_prefab("glaz", 0.3f, false);
		q.questobj = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			q.questobj[i] = hidden(sprite("questpic" + i, q.gobj[2], 0, 1.5f));
		}
	}

	void build_screens(GameObject cam)
	{
		maincontrol m = mc;
		GameObject[] gm = m.gmobj;
		// Mode 6 is the start screen; mainobj indices match the modes: 0 play (the game), 1 shop,
		// 2 victory, 3 base upgrade, 4 help, 5 map, 6 start.
		m.type_game = 6;
		m.txt = new GameObject[34];
		m.ButtonControl = new GameObject[14];
		m.mainobj = new GameObject[7];
		m.mainobj[0] = game;
		for (int i = 1; i < 7; i++)
		{
			m.mainobj[i] = obj("screen" + i, cam, 0, 0, 4);
			m.mainobj[i].AddComponent<Animator>();
		}
		m.sound = clips(4);
		m.gMusic = new GameObject[] { music("music_shop"), music("music_play1"), music("music_play2"), music("music_victory"), music("music_menu") };
		m.mainherospr = new Sprite[] { make_sprite("avatar_v1"), make_sprite("avatar_v2"), make_sprite("avatar_v3") };
		m.spr_item = new Sprite[7];
		for (int i = 0; i < 7; i++)
		{
			m.spr_item[i] = make_sprite("item" + i);
		}
		gm[26] = lg.gameobj[8];

		// Balance: mineral prices (8 is the UFO loot), base upgrades, avatars, items, equipment.
		m.cost_mineral = new int[] { 10, 20, 30, 50, 80, 120, 180, 250, 100 };
		m.colorResurs = new Color[9];
		for (int i = 0; i < 9; i++)
		{
			m.colorResurs[i] = new Color(1f, 1f - i * 0.1f, 0.5f);
		}
		m.cost_upgrade_base = new int[] { 5000, 15000 };
		m.cost_main_hero = new int[] { 0, 3000, 8000 };
		m.shop_item_cost = new int[] { 300, 300, 400, 500, 600, 800, 1000 };
		m.cost_add_upgrade = new int[] { 1500, 2000, 2500, 2500, 1500, 3000, 3500 };

		// Start screen (mode 6): language flags, remove-ads button, star sky.
		GameObject start = m.mainobj[6];
		gm[23] = sprite("planet", start, 0, 1.5f);
		m.txt[33] = text("start_title", start, 0, 3.8f);
		m.ButtonControl[8] = button("start", start, 0, -1.2f, 1.5f);
		gm[24] = text("start_label", m.ButtonControl[8], 0, 0);
		// Localization sits outside the screens, so its Start reads the saved language in the
		// first frame, before maincontrol writes the start screen's words.
		Localization loc = obj("language", null, 0, 0).AddComponent<Localization>();
		GameObject row = obj("flags", start, 0, -3.5f);
		string[] flags = { "ru", "en", "de", "is" };
		for (int i = 0; i < 4; i++)
		{
			// Four flags 1.5 apart, centred: x -2.25, -0.75, 0.75 and 2.25.
			button(flags[i], row, -2.25f + 1.5f * i, 0);
		}
		GameObject music_obj = music("Music");
		music_obj.tag = "music";
		loc.Music = music_obj;
		GameObject badge = sprite("playerbadge", null, -6.5f, 3.2f, -7);
		badge.AddComponent<BoxCollider2D>().size = new Vector2(3, 1);
		text("txtname", badge, 0, 0.2f);
		text("txtscore", badge, 0, -0.3f);
		badge.AddComponent<playergoogleplay>();
		loc.Social = Engine.make_prefab(badge);
		button("removeads", start, 7, -4).AddComponent<GooglePurchase>();
		GameObject sky = obj("sky", start, 0, 0, 1);
		BoxCollider2D zone = sky.AddComponent<BoxCollider2D>();
		zone.size = new Vector2(18, 10);
		// A disabled collider catches no raycasts and host.show lists only enabled ones, so the
		// sky never takes taps from the start screen.
		zone.enabled = false;
		starsky stars = sky.AddComponent<starsky>();
		stars.star = Engine.make_prefab(sprite("star", null, 0, 0));
		stars.numStar = 10;

		// Help (mode 4): six pages and the next button.
		GameObject help = m.mainobj[4];
		for (int i = 0; i < 6; i++)
		{
			// Pages gm[10..15] start hidden, each holding its text at txt[24..29].
			gm[10 + i] = hidden(sprite("help" + (i + 1), help, 0, 0.5f));
			m.txt[24 + i] = text("helptext" + (i + 1), gm[10 + i], 0, 0);
		}
		gm[25] = sprite("helppicture", help, 0, 3);
		m.ButtonControl[5] = button("help_next", help, 6, -4);

		// Base and shop (mode 1): the mineral report, then the shop.
		GameObject shop = m.mainobj[1];
		gm[1] = sprite("shopfade", shop, 0, 0, 1);
		m.txt[0] = text("report_title", shop, -6, 4);
		for (int i = 1; i < 10; i++)
		{
			// Nine rows, one per cost_mineral entry: y runs from 3.3 for row 1 to -1.5 for row 9,
			// above the total at -2.4.
			m.txt[i] = text("report" + i, shop, -6, 3.9f - 0.6f * i);
		}
		m.txt[10] = text("report_total", shop, -6, -2.4f);
		// One button serves as gm[0] and ButtonControl[0].
		gm[0] = m.ButtonControl[0] = button("to_shop", shop, -6, -3);
		m.ButtonControl[13] = button("tab_items", shop, 0.5f, 4.2f);
		m.ButtonControl[12] = button("tab_equipment", shop, 3, 4.2f);
		m.txt[12] = text("label_items", shop, 0.5f, 3.6f);
		m.txt[13] = text("label_weapons", shop, 4.5f, 3.6f);
		gm[30] = obj("items_panel", shop, 0, 2.6f);
		// The two panels overlap; only the items panel starts shown, so the tabs swap one row for
		// the other.
		gm[31] = hidden(obj("equipment_panel", shop, 0, 2.6f));
		string[] items = { "generator", "storage", "speed", "depthmeter", "laser", "plasma", "rocket" };
		string[] equipment = { "powergen", "portalgen", "damagefield", "freezefield", "extrastorage", "energyfield", "accurateshot" };
		m.shop_item = new GameObject[7];
		m.shop_add_item = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			// x = -1.5 + 1.3i puts the seven buttons from -1.5 to 6.3; equipment buttons share
			// these spots in their own panel.
			m.shop_item[i] = button(items[i], gm[30], -1.5f + 1.3f * i, 0);
			text("itemtxt", m.shop_item[i], 0.3f, -0.3f);
			obj("animate", m.shop_item[i], 0, 0).AddComponent<Animator>();
			m.shop_add_item[i] = button(equipment[i], gm[31], -1.5f + 1.3f * i, 0);
			obj("animate", m.shop_add_item[i], 0, 0).AddComponent<Animator>();
			GameObject pic = obj("picicon", m.shop_add_item[i], 0, 0);
			// This named picture is not blank, so host's tap list shows equipment as, for example,
			// [equip3].
			sprite("iconpic", pic, 0, 0).GetComponent<SpriteRenderer>().sprite = make_sprite("equip" + i);
		}
		m.txt[11] = text("item_info", shop, 3, 1.2f);
		m.txt[14] = text("item_cost", shop, 3, 0.6f);
		m.txt[15] = text("item_type", shop, 3, 0);
		m.txt[16] = text("coins", shop, 7, 4.2f);
		gm[27] = sprite("avatar", shop, 3, -2);
		m.ButtonControl[9] = button("avatar_prev", shop, 1.5f, -2);
		m.ButtonControl[10] = button("avatar_next", shop, 4.5f, -2);
		m.ButtonControl[11] = hidden(button("avatar_buy", shop, 3, -3.3f));
		m.shop_avatar_item = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			m.shop_avatar_item[i] = slot("slot" + i, shop, 7.5f, 2.8f - 0.9f * i);
		}
		gm[28] = obj("slots_v2", shop, 6.5f, -2.6f);
		gm[29] = obj("slots_v3", shop, 6.5f, -3.5f);
		m.shop_avatar_additem = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// i / 2 picks the row (0 and 1 in slots_v2, 2 and 3 in slots_v3) and i % 2 the column,
			// 0 or 0.9 across.
			m.shop_avatar_additem[i] = slot("equip_slot" + i, gm[28 + i / 2], (i % 2) * 0.9f, 0);
		}
		m.ButtonControl[1] = button("shop_exit", shop, 8, -4.3f);

		// Victory (mode 2): texts, three stars, continue.
		GameObject victory = m.mainobj[2];
		m.txt[17] = text("victory_title", victory, 0, 3.5f);
		m.txt[18] = text("victory_record", victory, 0, 2.7f);
		m.txt[19] = text("victory_score", victory, 0, 1.9f);
		m.txt[20] = text("victory_newrecord", victory, 0, 1.3f);
		for (int i = 0; i < 3; i++)
		{
			// Stars at x -2, 0 and 2, each with a child "star1" carrying an AudioSource.
			gm[3 + i] = sprite("victorystar" + (i + 1), victory, -2 + 2 * i, 0);
			gm[3 + i].AddComponent<Animator>();
			sprite("star1", gm[3 + i], 0, 0).AddComponent<AudioSource>();
		}
		m.ButtonControl[2] = button("victory_next", victory, 0, -3.5f);

		// Base upgrade (mode 3).
		GameObject upgrade = m.mainobj[3];
		// Both base-upgrade pictures sit at the same spot.
		gm[8] = sprite("upgrade20", upgrade, -2, 1);
		gm[9] = sprite("upgrade50", upgrade, -2, 1);
		m.txt[21] = text("upgrade_title", upgrade, 0, 3.5f);
		m.txt[22] = text("upgrade_cost", upgrade, 1.5f, 1.2f);
		m.txt[23] = text("upgrade_bonus", upgrade, 1.5f, 0.5f);
		m.ButtonControl[3] = button("upgrade_buy", upgrade, -1.5f, -2.5f);
		m.ButtonControl[4] = button("upgrade_close", upgrade, 1.5f, -2.5f);

		// Level map (mode 5): twelve levels, the marker, the play/cancel dialog.
		GameObject map = m.mainobj[5];
		gm[16] = sprite("mapfade", map, 0, 0, 1);
		gm[18] = sprite("mapframe", map, 0, 0, 1);
		gm[22] = obj("mapanchor", cam, 0, 0, 4);
		m.levelmap = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			// Four per row: x -5.25, -1.75, 1.75 or 5.25 and y 2.5, 0.3 or -1.9; level 6 (i 5)
			// lands at (-1.75, 0.3).
			GameObject level = button("level" + (i + 1), map, -5.25f + 3.5f * (i % 4), 2.5f - 2.2f * (i / 4), 1.2f);
			// host.state_of counts lit stars among the children of a child named "allstar" (alpha
			// above 0.9), so this name must stay.
			GameObject stars_obj = obj("allstar", level, 0, -0.7f);
			for (int k = 1; k <= 3; k++)
			{
				sprite("star" + k, stars_obj, -0.5f + 0.5f * (k - 1), 0);
			}
			text("textlevel", level, 0, 0, (i + 1).ToString());
			m.levelmap[i] = level;
		}
		gm[17] = sprite("mapmarker", map, 0, 0, 0.5f);
		// Local z -1 puts the dialog in front of the level buttons at z 0; it starts hidden with
		// its play and cancel buttons.
		gm[19] = hidden(obj("mapdialog", map, 0, 0, -1));
		m.ButtonControl[6] = button("map_play", gm[19], -1.5f, 0);
		m.ButtonControl[7] = button("map_cancel", gm[19], 1.5f, 0);
		m.txt[30] = text("map_level", map, -5, -4.3f);
		m.txt[31] = text("map_depth", map, 0, -4.3f);
		m.txt[32] = text("map_record", map, 5, -4.3f);
	}
}
