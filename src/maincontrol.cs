/*
 * Runs the game's screen flow as a state machine: each frame Update switches on type_game, and
 * every screen (play, shop, victory, base upgrade, help, level map, pre-game) uses its main
 * object's activeSelf as a "set up yet" flag, so setup runs once on entry and the following frames
 * only poll input. Screens change by assigning type_game, usually together with deactivating their
 * own root so that returning runs setup again. Progress, money, upgrades and stars live in the
 * static Global class; save_game and load_game copy them to and from PlayerPrefs. Clicks are
 * resolved by 2D raycasts against entries of ButtonControl, shop_item and shop_add_item. Shop
 * prices scale with item level and with the base-upgrade discount held in Global.upgrade_game[7].
 */
using System;
using UnityEngine;
using TMPro;

public class maincontrol : MonoBehaviour {

	/// <summary>
	/// Screen selector read by Update every frame and copied to Global.typeGame; handled values are
	/// 1 to 6, and any other value, including 0, runs the in-game branch.
	/// </summary>
	public int type_game;
	/// <summary>
	/// Price per unit of each mineral, indexed like Global.mineral_game and colorResurs;
	/// GetTxtMineral reads indices 0 to 8.
	/// </summary>
	public int []cost_mineral;
	/// <summary>
	/// Price of each base upgrade step, indexed by the current value of Global.upgrade_game[7].
	/// </summary>
	public int []cost_upgrade_base;
	/// <summary>
	/// Price of each avatar, indexed by avatar_select; get_cost_hero applies the base discount.
	/// </summary>
	public int []cost_main_hero;
	/// <summary>
	/// Flat price of each add-on on the second shop tab; add-ons have no level scaling.
	/// </summary>
	public int []cost_add_upgrade;
	/// <summary>
	/// Avatar sprites; their count bounds the browse buttons, and Global.upgrade_add_game[0] picks
	/// the one worn in play.
	/// </summary>
	public Sprite []mainherospr;
	/// <summary>
	/// Level buttons on the map, in level order; a level can be clicked only when its index is
	/// below Global.open_level.
	/// </summary>
	public GameObject []levelmap;
	/// <summary>
	/// Screen roots by index as used in Update: 0 play, 1 shop, 2 victory, 3 base upgrade, 4 help,
	/// 5 map, 6 pre-game.
	/// </summary>
	public GameObject []mainobj;
	public GameObject []gmobj;
	public GameObject []txt;
	public GameObject []ButtonControl;
	public AudioClip []sound;
	public Color []colorResurs;
	/// <summary>
	/// Shop tab 0 entries; index i is the shop id that get_level_item maps to a Global.upgrade_game
	/// slot, and shop_item_cost uses the same index.
	/// </summary>
	public GameObject []shop_item;
	public GameObject [] shop_avatar_item;
	public GameObject [] shop_avatar_additem;
	public GameObject []shop_add_item;
	/// <summary>
	/// Base price per shop id; for leveled items the price grows by this amount per level already
	/// bought.
	/// </summary>
	public int []shop_item_cost;
	/// <summary>
	/// Icons indexed by Global.upgrade_game slot, not by shop id.
	/// </summary>
	public Sprite []spr_item;
	public GameObject []gMusic;
	/// <summary>
	/// Current music instance; setMusic compares its name with the prefab name to avoid restarting
	/// the same track.
	/// </summary>
	private GameObject music;

	private Vector3 v3Temp;
	private Color cTemp;
	/// <summary>
	/// Seconds since the last mineral line appeared in the shop's sales report; a new line is added
	/// once it exceeds 0.3.
	/// </summary>
	private float timeshowresurs;
	/// <summary>
	/// Money added at this shop entry from selling minerals, shown as the report total.
	/// </summary>
	private int add_cost;
	/// <summary>
	/// Number of report lines filled so far; line n goes into txt[n+1].
	/// </summary>
	private int shop_pos_txt;
	/// <summary>
	/// Set once the sales report has no minerals left, which stops further report steps and shows
	/// the total.
	/// </summary>
	private bool shop_over;
	/// <summary>
	/// False while the sales report is on screen; button 0 sets it and unlocks the purchase screen.
	/// </summary>
	private bool shop_active;
	/// <summary>
	/// Selected entry on the current shop tab; a click on an entry that is already selected buys
	/// it.
	/// </summary>
	private int act_shop_item;
	/// <summary>
	/// Stars earned in the level just won, read from lunageme when the victory screen opens.
	/// </summary>
	private int num_star_victory;
	/// <summary>
	/// Victory stars already started (0 to 3); each next star waits for the previous one.
	/// </summary>
	private int num_creat_star;
	/// <summary>
	/// Item slots filled by init_slot_shop, at most 3; a purchase is blocked when this is above 2
	/// and the item is not owned yet.
	/// </summary>
	private int num_slot_item;
	/// <summary>
	/// Weapon slots filled by init_slot_shop, at most 2.
	/// </summary>
	private int num_slot_weapon;
	/// <summary>
	/// Help page shown now; page n is gmobj[10+n], and going past page 5 ends help.
	/// </summary>
	private int help_menu_start;
	/// <summary>
	/// Avatar index shown in the shop; it can go above the owned level, which is what shows the buy
	/// button.
	/// </summary>
	private int avatar_select;
	/// <summary>
	/// Shop tab: 0 for leveled items and weapons, 1 for add-ons.
	/// </summary>
	private int item_shop_select;
	/// <summary>
	/// Tab whose visuals were last applied; the shop sets it to -1 on entry so the next
	/// set_shop_item refreshes them.
	/// </summary>
	private int item_shop_init;

	/// <summary>
	/// Maps the system language to the index used by every Global text array; any language that is
	/// not listed keeps index 1, the same as English.
	/// </summary>
	private void Awake()
	{
		Global.Select_Language = 1;
		if(Application.systemLanguage == SystemLanguage.Russian)
		{
			Global.Select_Language = 0;
		}
		else if(Application.systemLanguage == SystemLanguage.English)
		{
			Global.Select_Language = 1;
		}
		else if(Application.systemLanguage == SystemLanguage.German)
		{
			Global.Select_Language = 2;
		}
		else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			Global.Select_Language = 3;
		}
		else if (Application.systemLanguage == SystemLanguage.French)
		{
			Global.Select_Language = 4;
		}
		else if (Application.systemLanguage == SystemLanguage.Italian)
		{
			Global.Select_Language = 5;
		}
	}
	/// <summary>
	/// Puts the sprite of the owned avatar level onto the in-game hero; the level must be a valid
	/// mainherospr index.
	/// </summary>
	private void set_skin_hero()
	{
		gmobj[26].GetComponent<SpriteRenderer>().sprite = mainherospr[Global.upgrade_add_game[0]];
	}

	/// <summary>
	/// Activates only the roots at indices game1 and game2 and deactivates all others; passing the
	/// same index twice leaves one root active.
	/// </summary>
	private void set_active_game(int game1, int game2)
	{
		for (int i = 0; i < mainobj.Length; i++) 
		{
			if(i == game1 || i == game2)
			{
				mainobj[i].SetActive(true);
			}
			else
			{
				mainobj[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// True only on the frame the left button goes down with the pointer over ButtonControl[id]; a
	/// zero-direction raycast hits the collider under that point. Each call casts again, so one
	/// click can satisfy several checks in the same frame.
	/// </summary>
	bool test_but(int id)
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hit && hit.transform == ButtonControl[id].transform)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Sets the sorting order of every text object, shop price label and avatar slot label to
	/// layer, and hides every avatar slot icon until init_slot_shop fills them.
	/// </summary>
	void set_text_layer(int layer)
	{

		for (int i = 0; i < txt.Length; i++) 
		{
			txt[i].GetComponent<TextMeshPro>().sortingOrder = layer;

			// txt[20] and txt[33] are skipped and do not get the "textshop" animation.
			if(i != 20 && i != 33 && txt[i].GetComponent<Animator>() && Animator.StringToHash("textshop") > 0)
			{
				txt[i].GetComponent<Animator>().Play(Animator.StringToHash("textshop"));
			}
		}

		for (int i = 0; i < shop_item.Length; i++) 
		{
			shop_item[i].transform.FindChild("itemtxt").GetComponent<TextMeshPro>().sortingOrder = layer;
		}

		for (int i = 0; i < shop_avatar_item.Length; i++) 
		{
			shop_avatar_item[i].transform.FindChild("picicon").FindChild("itemtxt").GetComponent<TextMeshPro>().sortingOrder = layer;
			shop_avatar_item[i].transform.FindChild("picicon").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Awake has already chosen the language, so the first text can be localized here; every screen
	/// root starts hidden, and the first Update shows the one that type_game selects.
	/// </summary>
	void Start()
	{


		txt[0].GetComponent<TextMeshPro>().text = Global.txt_mineral_report[Global.Select_Language];

		set_text_layer(5);
		for (int i = 0; i < mainobj.Length; i++) 
		{
			mainobj[i].SetActive(false);
		}
	}

	/// <summary>
	/// Builds one sales report line as "name - count x price - total$"; for example count 3 at
	/// price 40 gives "… - 3x40 - 120$". Id 0 and any id that is not listed use the first mineral
	/// name, and id 8 uses Global.dialog_ufoloot as its name.
	/// </summary>
	string GetTxtMineral (int id, int num)
	{
		switch(id)
		{
		default:
			return string.Format("{0} - {1}x{2} - {3}$",Global.mineral1[Global.Select_Language], num, cost_mineral[id], num * cost_mineral[id]);
		case 1:
			return string.Format("{0} - {1}x{2} - {3}$",Global.mineral2[Global.Select_Language], num, cost_mineral[id], num * cost_mineral[id]);
		case 2:
			return string.Format("{0} - {1}x{2} - {3}$",Global.mineral3[Global.Select_Language], num, cost_mineral[id], num * cost_mineral[id]);
		case 3:
			return string.Format("{0} - {1}x{2} - {3}$",Global.mineral4[Global.Select_Language], num, cost_mineral[id], num * cost_mineral[id]);
		case 4:
			return string.Format("{0} - {1}x{2} - {3}$",Global.mineral5[Global.Select_Language], num, cost_mineral[id], num * cost_mineral[id]);
		case 5:
			return string.Format("{0} - {1}x{2} - {3}$",Global.mineral6[Global.Select_Language], num, cost_mineral[id], num * cost_mineral[id]);
		case 6:
			return string.Format("{0} - {1}x{2} - {3}$",Global.mineral7[Global.Select_Language], num, cost_mineral[id], num * cost_mineral[id]);
		case 7:
			return string.Format("{0} - {1}x{2} - {3}$",Global.mineral8[Global.Select_Language], num, cost_mineral[id], num * cost_mineral[id]);
		case 8:
			return string.Format("{0} - {1}x{2} - {3}$",Global.dialog_ufoloot[Global.Select_Language], num, cost_mineral[id], num * cost_mineral[id]);
		}

	}


	/// <summary>
	/// Returns the description for a shop id on the current tab; on each tab the default branch
	/// covers id 0 and ids that are not listed.
	/// </summary>
	string get_info_item (int id)
	{
		if (item_shop_select == 0) {
			switch (id) {
			default:
				return Global.txt_electic_info [Global.Select_Language];
			case 1:
				return Global.txt_storage_info [Global.Select_Language];
			case 2:
				return Global.txt_speed_info [Global.Select_Language];
			case 3:
				return Global.txt_depth_info [Global.Select_Language];
			case 4:
				return Global.txt_laser_info [Global.Select_Language];
			case 5:
				return Global.txt_plazma_info [Global.Select_Language];
			case 6:
				return Global.txt_roket_info [Global.Select_Language];

			}
		} else if (item_shop_select == 1) {
			switch (id) {
			default:
				return Global.str_txtaddupg0 [Global.Select_Language];
			case 1:
				return Global.str_txtaddupg1 [Global.Select_Language];
			case 2:
				return Global.str_txtaddupg2 [Global.Select_Language];
			case 3:
				return Global.str_txtaddupg3 [Global.Select_Language];
			case 4:
				return Global.str_txtaddupg4 [Global.Select_Language];
			case 5:
				return Global.str_txtaddupg5 [Global.Select_Language];
			case 6:
				return Global.str_txtaddupg6 [Global.Select_Language];
			}
		} else {
			return Global.txt_electic_info[Global.Select_Language];
		}
			
	}

	/// <summary>
	/// Maps a tab 0 shop id to its Global.upgrade_game slot and returns the level: 0→0, 1→1, 2→5,
	/// 3→6, 4→2, 5→3, 6→4. So ids 0–3 are items and 4–6 are weapons, and add-ons on tab 1 always
	/// report level 0.
	/// </summary>
	int get_level_item (int id)
	{
		if (item_shop_select == 1) {
			return 0;
		} else {
			switch (id) {
			default:
				return Global.upgrade_game [0];
			case 1:
				return Global.upgrade_game [1];
			case 2:
				return Global.upgrade_game [5];
			case 3:
				return Global.upgrade_game [6];
			case 4:
				return Global.upgrade_game [2];
			case 5:
				return Global.upgrade_game [3];
			case 6:
				return Global.upgrade_game [4];
			}
		}
	}

	/// <summary>
	/// Raises the level of a shop id, using the same id-to-slot mapping as get_level_item; the two
	/// switches have to stay in step.
	/// </summary>
	void set_level_item (int id)
	{
		switch (id) {
		default:
			Global.upgrade_game [0]++;
			break;
		case 1:
			Global.upgrade_game [1]++;
			break;
		case 2:
			Global.upgrade_game [5]++;
			break;
		case 3:
			Global.upgrade_game [6]++;
			break;
		case 4:
			Global.upgrade_game [2]++;
			break;
		case 5:
			Global.upgrade_game [3]++;
			break;
		case 6:
			Global.upgrade_game [4]++;
			break;
		}
	}

	/// <summary>
	/// Level and base price come from act_shop_item; the item argument only decides whether the
	/// level scales the price. For a leveled item at base 100 and level 2 this gives 100 + 2·100 =
	/// 300, which becomes 240 at discount step 1 and 150 at step 2. The cast to int truncates, so
	/// 0.8·133 = 106.4 gives 106.
	/// </summary>
	int get_cost_item (int item)
	{
		int level = get_level_item (act_shop_item);
		float cost;
		if (item_shop_select == 1) 
		{
			cost = cost_add_upgrade [act_shop_item];
		} 
		else 
		{
			if (item != 6) {
				cost = shop_item_cost [act_shop_item] + level * shop_item_cost [act_shop_item];
			} else {
				cost = shop_item_cost [act_shop_item];
			}

		}

		if (Global.upgrade_game[7] == 1) {
			cost *= 0.8f;
		}
		if (Global.upgrade_game[7] == 2) {
			cost *= 0.5f;
		}

		return (int)cost;
	}

	/// <summary>
	/// Shows an upgrade slot's icon in avatar slot id_slot together with its level number; slot 6
	/// is shown with its number hidden, because it is bought only once.
	/// </summary>
	void set_pic_num_slot(int id, int id_slot)
	{
		Transform ptr = shop_avatar_item[id_slot].transform.FindChild ("picicon");
		ptr.gameObject.SetActive(true);
		Transform ptxt = ptr.FindChild ("itemtxt");
		if (id == 6) {
			ptxt.gameObject.SetActive(false);
		} else {
			ptxt.gameObject.SetActive(true);
			ptr.FindChild ("itemtxt").GetComponent<TextMeshPro> ().text = Global.upgrade_game [id].ToString();
		}
		ptr.FindChild ("iconpic").GetComponent<SpriteRenderer> ().sprite = spr_item [id];
	}

	/// <summary>
	/// Rebuilds the equipped-slot view from Global.upgrade_game: owned slots 0, 1, 5 and 6 fill
	/// item slots 2–4 and owned slots 2, 3 and 4 fill weapon slots 0–1, in slot order. Extra items
	/// beyond the free slots are not shown. For example, owning slots 2, 3 and 4 shows 2 and 3 and
	/// leaves out 4.
	/// </summary>
	void init_slot_shop()
	{
		num_slot_item = 0;
		num_slot_weapon = 0;

		for (int i = 0; i < shop_avatar_item.Length; i++) 
		{
			shop_avatar_item[i].transform.FindChild("picicon").gameObject.SetActive(false);
		}

		// Slot 7 and any later slot hit the default case, so the base-upgrade step never takes an
		// equipment slot.
		for (int i = 0; i < Global.upgrade_game.Length; i++) 
		{
			if(Global.upgrade_game[i] > 0)
			{
				switch(i)
				{
				case 0:
					if (num_slot_item < 3) {
						set_pic_num_slot (i, num_slot_item + 2);
						num_slot_item++;
					}
					break;
				case 1:
					if (num_slot_item < 3) {
						set_pic_num_slot (i, num_slot_item + 2);
						num_slot_item++;
					}
					break;
				case 2:
					if (num_slot_weapon < 2) {
						set_pic_num_slot (i, num_slot_weapon);
						num_slot_weapon++;
					}
					break;
				case 3:
					if (num_slot_weapon < 2) {
						set_pic_num_slot (i, num_slot_weapon);
						num_slot_weapon++;
					}
					break;
				case 4:
					if (num_slot_weapon < 2) {
						set_pic_num_slot (i, num_slot_weapon);
						num_slot_weapon++;
					}
					break;
				case 5:
					if (num_slot_item < 3) {
						set_pic_num_slot (i, num_slot_item + 2);
						num_slot_item++;
					}
					break;
				case 6:
					if (num_slot_item < 3) {
						set_pic_num_slot (i, num_slot_item + 2);
						num_slot_item++;
					}
					break;
				default:
					break;
				}
			}
		}
	}

	/// <summary>
	/// Discount percent shown next to prices; it matches the 0.8 and 0.5 factors that get_cost_item
	/// and get_cost_hero use.
	/// </summary>
	int get_procent()
	{
		switch (Global.upgrade_game [7]) {
		default:
			return 0;
		case 1:
			return 20;
		case 2:
			return 50;
		}
	}

	/// <summary>
	/// Refreshes the shop texts for act_shop_item (money, description, price and level, type) and,
	/// on tab 0, the level label of every entry. The label is hidden at level 0 and always hidden
	/// for id 3.
	/// </summary>
	void init_item_shop ()
	{
		txt[16].GetComponent<TextMeshPro>().text = string.Format("${0}",Global.num_monet);
		txt[11].GetComponent<TextMeshPro>().text = get_info_item (act_shop_item);
		txt[11].GetComponent<Animator>().Play(Animator.StringToHash("textshop"));
		// The percent suffix only appears once a base upgrade gives a discount.
		if (Global.upgrade_game [7] == 0) {
			txt [14].GetComponent<TextMeshPro> ().text = string.Format ("{0}: {1}$, {2}: {3}", Global.txt_cost [Global.Select_Language], get_cost_item (act_shop_item), Global.txt_level [Global.Select_Language], get_level_item (act_shop_item));
		} else {
			txt [14].GetComponent<TextMeshPro> ().text = string.Format ("{0}: {1}$, {2}: {3} -{4}%", Global.txt_cost [Global.Select_Language], get_cost_item (act_shop_item), Global.txt_level [Global.Select_Language], get_level_item (act_shop_item), get_procent());
		}
		txt[14].GetComponent<Animator>().Play(Animator.StringToHash("textshop"));
		if (item_shop_select == 1) {
			txt [15].GetComponent<TextMeshPro> ().text = string.Format ("{0}:{1}", Global.txt_type [Global.Select_Language], Global.str_equipment [Global.Select_Language]);
		} else {
			if (act_shop_item < 4) {
				txt [15].GetComponent<TextMeshPro> ().text = string.Format ("{0}:{1}", Global.txt_type [Global.Select_Language], Global.txt_items [Global.Select_Language]);
			} else {
				txt [15].GetComponent<TextMeshPro> ().text = string.Format ("{0}:{1}", Global.txt_type [Global.Select_Language], Global.txt_weapon [Global.Select_Language]);
			}
		}
		txt[15].GetComponent<Animator>().Play(Animator.StringToHash("textshop"));

		// Add-ons have no levels, so the per-entry level labels are left alone on tab 1.
		if (item_shop_select == 1) {
			return;
		}

		for (int i = 0; i < shop_item.Length; i++) 
		{
			Transform ptr = shop_item[i].transform.FindChild("itemtxt");
			int num = get_level_item(i);
			if(num == 0 || i == 3)
			{
				ptr.gameObject.SetActive(false);
			}
			else
			{
				ptr.gameObject.SetActive(true);
				ptr.GetComponent<TextMeshPro>().text = num.ToString();
			}
		}
	}

	/// <summary>
	/// True when the shop id's mapped upgrade slot already has at least one level; owning an item
	/// lets it level up without needing a free slot.
	/// </summary>
	bool test_yes_item(int id)
	{
		switch(id)
		{
		default:
			if(Global.upgrade_game[0] > 0)
			{
				return true;
			}
			return false;
		case 1:
			if(Global.upgrade_game[1] > 0)
			{
				return true;
			}
			return false;
		case 2:
			if(Global.upgrade_game[5] > 0)
			{
				return true;
			}
			return false;
		case 3:
			if(Global.upgrade_game[6] > 0)
			{
				return true;
			}
			return false;
		case 4:
			if(Global.upgrade_game[2] > 0)
			{
				return true;
			}
			return false;
		case 5:
			if(Global.upgrade_game[3] > 0)
			{
				return true;
			}
			return false;
		case 6:
			if(Global.upgrade_game[4] > 0)
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// Shared setup for the menu screens: stops the lunageme component from running and hides
	/// gmobj[6] and gmobj[7]; the in-game branch turns both back on.
	/// </summary>
	void pre_init_menu ()
	{
		mainobj [0].GetComponent<lunageme> ().enabled = false;
		gmobj [7].SetActive (false);
		gmobj [6].SetActive (false);


	}

	/// <summary>
	/// Dims all three stars to alpha 0.4, then lights the first nstar of them at full alpha,
	/// keeping each star's RGB; for example nstar 2 lights star1 and star2.
	/// </summary>
	void set_star (Transform pstar, int nstar)
	{
		pstar.gameObject.SetActive (true);
		Transform star1 = pstar.FindChild ("star1");
		Transform star2 = pstar.FindChild ("star2");
		Transform star3 = pstar.FindChild ("star3");

		star1.GetComponent<SpriteRenderer>().color = vSetColor (star1.GetComponent<SpriteRenderer>().color.r, star1.GetComponent<SpriteRenderer>().color.g, star1.GetComponent<SpriteRenderer>().color.b, 0.4f);
		star2.GetComponent<SpriteRenderer>().color = vSetColor (star2.GetComponent<SpriteRenderer>().color.r, star2.GetComponent<SpriteRenderer>().color.g, star2.GetComponent<SpriteRenderer>().color.b, 0.4f);
		star3.GetComponent<SpriteRenderer>().color = vSetColor (star3.GetComponent<SpriteRenderer>().color.r, star3.GetComponent<SpriteRenderer>().color.g, star3.GetComponent<SpriteRenderer>().color.b, 0.4f);

		if (nstar > 0) {
			star1.GetComponent<SpriteRenderer>().color = vSetColor (star1.GetComponent<SpriteRenderer>().color.r, star1.GetComponent<SpriteRenderer>().color.g, star1.GetComponent<SpriteRenderer>().color.b, 1.0f);
		}
		if (nstar > 1) {
			star2.GetComponent<SpriteRenderer>().color = vSetColor (star2.GetComponent<SpriteRenderer>().color.r, star2.GetComponent<SpriteRenderer>().color.g, star2.GetComponent<SpriteRenderer>().color.b, 1.0f);
		}
		if (nstar > 2) {
			star3.GetComponent<SpriteRenderer>().color = vSetColor (star3.GetComponent<SpriteRenderer>().color.r, star3.GetComponent<SpriteRenderer>().color.g, star3.GetComponent<SpriteRenderer>().color.b, 1.0f);
		}


	}

	/// <summary>
	/// Unlocked levels (index below Global.open_level) get full color and their saved stars; locked
	/// ones are half transparent and their stars are hidden.
	/// </summary>
	void init_premappatch ()
	{
		for (int i = 0; i < levelmap.Length; i++) 
		{
			if (i < Global.open_level) {
				set_star (levelmap[i].transform.FindChild ("allstar"), Global.num_star_level [i]); 
				levelmap [i].GetComponent<SpriteRenderer> ().color = vSetColor (1.0f, 1.0f, 1.0f, 1.0f);
				levelmap [i].transform.FindChild ("textlevel").GetComponent<TextMeshPro>().sortingOrder = 3;
			} else {
				levelmap [i].GetComponent<SpriteRenderer> ().color = vSetColor (1.0f, 1.0f, 1.0f, 0.5f);
				levelmap[i].transform.FindChild ("allstar").gameObject.SetActive (false);
				levelmap [i].transform.FindChild ("textlevel").GetComponent<TextMeshPro>().sortingOrder = 3;
			}
		}
	}

	/// <summary>
	/// Depth is shown as depthlevel·5 − 10; for example a depthlevel of 4 shows 10.
	/// </summary>
	void set_text_level ()
	{

		txt[30].GetComponent<TextMeshPro>().text = string.Format(Global.dialog_level[Global.Select_Language], Global.select_level+1);
		txt[31].GetComponent<TextMeshPro>().text = string.Format("{0}: {1}", Global.text_glubina[Global.Select_Language],mainobj[0].GetComponent<lunageme>().depthlevel[Global.select_level] * 5 - 10);
		txt[32].GetComponent<TextMeshPro>().text = string.Format("{0}: {1}", Global.text_record[Global.Select_Language], Global.num_score_level[Global.select_level]);
	}

	/// <summary>
	/// Starts the selected level's stage with its depth and a second value that rises per level,
	/// from 20 for level 0 up to 40 for level 11. Any other level index does nothing.
	/// </summary>
	void init_level ()
	{
		lunageme lg = mainobj[0].GetComponent<lunageme>();
		switch(Global.select_level)
		{
		default:
			break;
		case 0:
			lg.init_stage(lg.depthlevel[Global.select_level], 20);
			break;
		case 1:
			lg.init_stage(lg.depthlevel[Global.select_level], 23);
			break;
		case 2:
			lg.init_stage(lg.depthlevel[Global.select_level], 25);
			break;
		case 3:
			lg.init_stage(lg.depthlevel[Global.select_level], 27);
			break;
		case 4:
			lg.init_stage(lg.depthlevel[Global.select_level], 29);
			break;
		case 5:
			lg.init_stage(lg.depthlevel[Global.select_level], 31);
			break;

		case 6:
			lg.init_stage(lg.depthlevel[Global.select_level], 33);
			break;

		case 7:
			lg.init_stage(lg.depthlevel[Global.select_level], 35);
			break;

		case 8:
			lg.init_stage(lg.depthlevel[Global.select_level], 37);
			break;

		case 9:
			lg.init_stage(lg.depthlevel[Global.select_level], 38);
			break;

		case 10:
			lg.init_stage(lg.depthlevel[Global.select_level], 39);
			break;

		case 11:
			lg.init_stage(lg.depthlevel[Global.select_level], 40);
			break;

		}
	}

	void init_all_shop()
	{
		init_slot_shop ();
		init_item_shop ();
	}


	void Update() 
	{
		Global.typeGame = type_game;
		switch(type_game)
		{
		// Each check below only changes an object whose state is wrong, so this branch is cheap to
		// run every frame while playing.
		default: // игровое меню
			if(!mainobj[0].activeSelf) // объекты
			{
				mainobj[2].SetActive(false); // победа
				mainobj[0].SetActive(true); // игра
				// Random.Range with int bounds excludes the upper bound, so this picks track 1 or
				// 2.
				setMusic(1 + UnityEngine.Random.Range(0, 2));
			}
			if(mainobj[1].activeSelf)
			{
				mainobj[1].SetActive(false);
			}
			if(!gmobj[2].activeSelf)
			{
				gmobj[2].SetActive(true);
			}
			if(!gmobj[7].activeSelf)
			{
				gmobj[7].SetActive(true);
			}
			if(!mainobj[0].GetComponent<lunageme>().enabled)
			{
				mainobj[0].GetComponent<lunageme>().enabled = true;
			}
			if(mainobj[2].activeSelf) // победа
			{
				mainobj[2].SetActive(false); // победа
			}
			if(mainobj[3].activeSelf) // улучшение базы
			{
				mainobj[3].SetActive(false);
			}
			if(mainobj[4].activeSelf) // меню help
			{
				mainobj[4].SetActive(false);
			}
			if(mainobj[6].activeSelf) // предуровень
			{
				mainobj[6].SetActive(false);
				// Level 0 is not started here because it goes through the help screen, which calls
				// init_level itself.
				if(Global.select_level > 0)
				{
					init_level();
				}
			}
			if(mainobj[5].activeSelf) // карта
			{
				mainobj[5].SetActive(false);
				// Coming back from the map rebuilds the stage only when a different level was
				// picked; the victory screen sets level_active to -1, which forces a rebuild after
				// a win.
				if(Global.level_active != Global.select_level)
				{
					init_level();
				}
			}
			break;

		case 6: // предыгровое меню
			if(!mainobj[6].activeSelf) // объекты
			{
				set_active_game(6,6);
				setMusic(4);
				txt[33].GetComponent<TextMeshPro>().text = Global.str_start[Global.Select_Language];
				gmobj[24].GetComponent<TextMeshPro>().text = Global.str_start[Global.Select_Language];
			}
			gmobj[23].transform.Rotate(Vector3.back * 90 * Time.deltaTime); 

			// The start button loads the save before choosing the next screen, so select_level
			// here is the saved one. Level 0 goes to the help screen first.
			if(test_but(8))
			{
				play_sound(0, 0.3f);
				load_game();
				if (Global.select_level == 0)
				{
					type_game = 4;
				}
				else
				{
					type_game = 0;
				}
				if(Global.select_level != Global.level_active)
				{
					mainobj[0].GetComponent<lunageme>().clear_stage();
				}
			}
			break;

		case 5: // карта
			if(!mainobj[5].activeSelf) // объекты
			{
				pre_init_menu();
				set_active_game(0,5);
				setMusic(4);
				mainobj[5].SetActive(true);
				mainobj[5].GetComponent<Animator>().Play(Animator.StringToHash("menumap"));
				gmobj[16].GetComponent<SpriteRenderer>().color = vSetColor(1.0f, 1.0f, 1.0f, 0.9f);
				gmobj[18].SetActive(false);
				gmobj[17].transform.position = levelmap[Global.select_level].transform.position;
				init_premappatch();
				gmobj[19].SetActive(false);
				set_text_level();
				mainobj[5].transform.position = gmobj[22].transform.position;

			}

			// gmobj[16] is faded in by the map animation; the play scene is hidden only once it is
			// nearly opaque, which keeps the switch out of view.
			if(gmobj[16].GetComponent<SpriteRenderer>().color.a > 0.9f)
			{
				mainobj[0].SetActive(false);
				gmobj[18].SetActive(true);
			}

			// While the confirm dialog gmobj[19] is open, button 7 closes it and button 6 starts
			// the marked level, clearing the old stage when the level differs from the active one.
			if(test_but(7) && gmobj[19].activeSelf)
			{
				play_sound(0, 0.3f);
				gmobj[19].SetActive(false);
			}
			else if(test_but(6) && gmobj[19].activeSelf)
			{
				if(Global.select_level != Global.level_active)
				{
					mainobj[0].GetComponent<lunageme>().clear_stage();
				}
				play_sound(0, 0.3f);
				type_game = 0;
				gmobj[19].SetActive(false);
			}
			else if(Input.GetMouseButtonDown(0) && !gmobj[19].activeSelf)
			{
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				if (hit) 
				{
					for (int i = 0; i < levelmap.Length; i++) 
					{
						if(gmobj[17].transform.position == hit.transform.position && i < Global.open_level)
						{
							gmobj[19].SetActive(true);
						}

						if(levelmap[i].transform == hit.transform && i < Global.open_level)
						{
							gmobj[17].transform.position = levelmap[i].transform.position;
							Global.select_level = i;
							set_text_level();
							break;
						}
					}
				}
			}

			break;

		case 4: // меню help
			if(!mainobj[4].activeSelf) // объекты
			{
				setMusic(1 + UnityEngine.Random.Range(0, 2));
				pre_init_menu();
				set_active_game(0,4);
				mainobj[4].GetComponent<Animator>().Play(Animator.StringToHash("victorymenu"));
				gmobj[25].SetActive(true);
				txt[24].GetComponent<TextMeshPro>().text = Global.str_txthel1[Global.Select_Language];
				txt[25].GetComponent<TextMeshPro>().text = Global.str_txthel2[Global.Select_Language];
				txt[26].GetComponent<TextMeshPro>().text = Global.str_txthel3[Global.Select_Language];
				txt[27].GetComponent<TextMeshPro>().text = Global.str_txthel4[Global.Select_Language];
				txt[28].GetComponent<TextMeshPro>().text = Global.str_txthel5[Global.Select_Language];
				txt[29].GetComponent<TextMeshPro>().text = Global.str_txthel6[Global.Select_Language];

				gmobj[10].SetActive(true);
				// The loop hides pages gmobj[11] to gmobj[15], so help always starts on page
				// gmobj[10].
				for (int i = 0; i < 5; i++) 
				{
					gmobj[11+i].SetActive(false);
				}
				help_menu_start = 0;

				// Prepares the selected stage while help is shown; the in-game branch skips
				// init_level for level 0 for this reason.
				init_level();
			}

			// Each press hides the current page and shows the next; after the sixth page (index 5)
			// the game starts.
			if(test_but(5))
			{
				play_sound(0, 0.3f);
				gmobj[10 + help_menu_start].SetActive(false);
				help_menu_start++;
				if (help_menu_start > 5)
				{
					type_game = 0;
				}
				else
				{
					gmobj[10 + help_menu_start].SetActive(true);
				}
			}

			break;

		case 3: // улучшение базы
			if(!mainobj[3].activeSelf) // объекты
			{
				pre_init_menu();
				set_active_game(0,3);
				// The index is clamped so that the price label stays inside cost_upgrade_base even
				// after the last step is bought.
				int id_update = Math.Min(Global.upgrade_game[7], cost_upgrade_base.Length - 1);
				int procentupdate = 20;

				// The label shows the discount the next step gives: 20% for the first step and 50%
				// once step 1 is owned.
				if(id_update == 1)
				{
					gmobj[8].SetActive(false);
					gmobj[9].SetActive(true);
					procentupdate = 50;
				}
				else
				{
					gmobj[8].SetActive(true);
					gmobj[9].SetActive(false);
				}

				mainobj[3].GetComponent<Animator>().Play(Animator.StringToHash("victorymenu"));
				txt[21].GetComponent<TextMeshPro>().text = Global.text_upgradebase[Global.Select_Language];
				txt[22].GetComponent<TextMeshPro>().text = string.Format("${0}",cost_upgrade_base[id_update]);
				txt[23].GetComponent<TextMeshPro>().text = string.Format("{0}:-{1}%",Global.text_upgradecost[Global.Select_Language], procentupdate);
			}
			// Purchases stop once upgrade_game[7] reaches 2; either way the menu closes after the
			// press and play resumes.
			if(test_but(3) && (Global.upgrade_game[7] < 2))
			{
				int costupgradebase = cost_upgrade_base[Global.upgrade_game[7]];

				if(Global.num_monet >= costupgradebase)
				{
					Global.num_monet -= costupgradebase;
					play_sound(2, 0.3f);
					Global.upgrade_game[7]++;
				}
				else
				{
					play_sound(0, 0.3f);
				}

				type_game = 0;
				mainobj[3].SetActive(false);
			}
			if(test_but(4))
			{
				play_sound(1, 0.3f);
				mainobj[3].SetActive(false);
				type_game = 0;
			}

			break;

		case 2: // победа
			if(!mainobj[2].activeSelf) // объекты
			{
				pre_init_menu();

				set_active_game(0,2);
				// Setting -1 means no stage matches the selection, so the next return to play from
				// the map rebuilds the stage.
				Global.level_active = -1;
				setMusic(3);
				mainobj[2].GetComponent<Animator>().Play(Animator.StringToHash("victorymenu"));
				num_creat_star = 0;
				gmobj[2].SetActive(false);
				gmobj[3].SetActive(false);
				gmobj[4].SetActive(false);
				gmobj[5].SetActive(false);

				txt[17].GetComponent<TextMeshPro>().text = Global.text_victory[Global.Select_Language];
				int giving_score = mainobj[0].GetComponent<lunageme>().inter_score;

				// The record label shows the old record, or this run's score when the level had
				// none.
				if(Global.num_score_level[Global.select_level] > 0)
				{
					txt[18].GetComponent<TextMeshPro>().text = string.Format("{0}:{1}",Global.text_record[Global.Select_Language], Global.num_score_level[Global.select_level]);
				}
				else
				{
					txt[18].GetComponent<TextMeshPro>().text = string.Format("{0}:{1}",Global.text_record[Global.Select_Language], giving_score);
				}



				Global.score_all_game += giving_score;
				Global.star_send = true;


				// Only a better score replaces the saved one and shows the new-record texts.
				if(giving_score > Global.num_score_level[Global.select_level])
				{
					Global.num_score_level[Global.select_level] = giving_score;
					txt[19].SetActive(true);
					txt[20].SetActive(true);

					txt[20].GetComponent<TextMeshPro>().text = Global.text_newrecord[Global.Select_Language];
					txt[19].GetComponent<TextMeshPro>().text = giving_score.ToString();
				}
				else
				{
					txt[19].SetActive(false);
					txt[20].SetActive(false);
				}

				num_star_victory = mainobj[0].GetComponent<lunageme>().num_star_level;
				if(Global.num_star_level[Global.select_level] < num_star_victory)
				{
					Global.num_star_level[Global.select_level] = num_star_victory;

				}
				// Winning the newest unlocked level unlocks the next one and selects it, bounded
				// by the number of levels; for example open_level 3 with select_level 2 becomes 4
				// and 3.
				if (Global.select_level+1 == Global.open_level && Global.open_level < Global.num_star_level.Length)
				{
					Global.open_level++;
					Global.select_level++;
				}
				// The script only turns these AudioSources off; each following star is started
				// only once the previous star's AudioSource is enabled again.
				gmobj[3].transform.FindChild("star1").GetComponent<AudioSource>().enabled = false;
				gmobj[4].transform.FindChild("star1").GetComponent<AudioSource>().enabled = false;
				gmobj[5].transform.FindChild("star1").GetComponent<AudioSource>().enabled = false;
				if(num_creat_star < num_star_victory)
				{
					num_creat_star++;
					gmobj[3].SetActive(true);

					gmobj[3].GetComponent<Animator>().Play(Animator.StringToHash("starvictory"));
				}
				// Saved right away so that the record, stars and unlock hold even if the player
				// leaves before pressing on.
				save_game();
			}
			// Second and third stars chain from the one before, so the stars appear one after
			// another and never more than num_star_victory.
			if(num_creat_star == 1 && num_creat_star < num_star_victory && gmobj[3].transform.FindChild("star1").GetComponent<AudioSource>().enabled)
			{
				num_creat_star++;
				gmobj[4].SetActive(true);
				gmobj[4].GetComponent<Animator>().Play(Animator.StringToHash("starvictory"));
			}
			if(num_creat_star == 2 && num_creat_star < num_star_victory && gmobj[4].transform.FindChild("star1").GetComponent<AudioSource>().enabled)
			{
				num_creat_star++;
				gmobj[5].SetActive(true);
				gmobj[5].GetComponent<Animator>().Play(Animator.StringToHash("starvictory"));
			}
			// Button 2 leaves victory for the level map.
			if(test_but(2))
			{
				play_sound(1, 0.3f);
				type_game = 5;
				mainobj[2].SetActive(false);
			}

			break;

		case 1: // магазин
			if(!mainobj[1].activeSelf) // объекты
			{
				pre_init_menu();
				mainobj[1].SetActive(true);
				setMusic(0);
				txt[12].GetComponent<TextMeshPro>().text = Global.txt_items[Global.Select_Language];
				txt[13].GetComponent<TextMeshPro>().text = Global.txt_weapon[Global.Select_Language];

				// The shop browser starts on the owned avatar.
				avatar_select = Global.upgrade_add_game[0];
				gmobj[27].GetComponent<SpriteRenderer>().sprite = mainherospr[avatar_select];
				init_slot_bot();

				for (int i = 1; i < 10; i++) 
				{
					txt[i].SetActive(false);
				}
				for (int i = 0; i < shop_item.Length; i++) 
				{
					shop_item [i].transform.FindChild ("animate").GetComponent<Animator> ().enabled = false;
				}
				mainobj[1].GetComponent<Animator>().Play(Animator.StringToHash("shop"));
				shop_active = false;
				item_shop_select = 0;
				item_shop_init = -1;
				timeshowresurs = 0;
				add_cost = 0;
				shop_pos_txt = 0;
				shop_over = false;
				act_shop_item = 0;
				shop_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = true;
				// All carried minerals are turned into money at once on entry; the report later
				// zeroes the counts one type at a time.
				for (int i = 0; i < Global.mineral_game.Length; i++) 
				{
					if(Global.mineral_game[i] > 0)
					{
						Global.num_monet += Global.mineral_game[i] * cost_mineral[i];
						add_cost += Global.mineral_game[i] * cost_mineral[i];
					}
				}

				// Entering the shop empties the hold and sets energy to 100.
				mainobj[0].GetComponent<lunageme>().inter_storage = 0;
				mainobj[0].GetComponent<lunageme>().inter_energy = 100;



				gmobj[0].SetActive(false);
				init_all_shop ();
			}
			else
			{
				if(mainobj[1].activeSelf)
				{
					if(gmobj[1].GetComponent<SpriteRenderer>().color.a > 0.9f)
					{
						mainobj[0].SetActive(false);
					}
				}
				if(shop_active)
				{
					shop_control_avatar();
					set_shop_item ();
					if(Input.GetMouseButtonDown(0) && item_shop_select == 0)
					{
						RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
						if (hit) 
						{
							for (int i = 0; i < shop_item.Length; i++) 
							{
								if(hit.transform == shop_item[i].transform)
								{
									if(act_shop_item == i)
									{
										if(Global.num_monet >= get_cost_item(i))
										{
											// A buy is refused when that kind of slot is full and
											// the item is not owned yet, or when item 3 is already
											// owned; that makes item 3 a single purchase, while
											// other owned items keep leveling.
											if((act_shop_item < 4 && num_slot_item > 2 || act_shop_item > 3 && num_slot_weapon > 1) && !test_yes_item(i) || (act_shop_item == 3 && Global.upgrade_game[6] > 0))
											{
												txt[16].GetComponent<Animator>().Play(Animator.StringToHash("scaletxt"));
												txt[16].GetComponent<TextMeshPro>().text = Global.txt_no_slot[Global.Select_Language];
												play_sound(1, 0.3f);
											}
											else
											{
												// get_cost_item is read again after the check;
												// nothing changes between the two reads, so the
												// charged price matches the checked one.
												Global.num_monet -= get_cost_item(i);
												set_level_item (i);
												init_all_shop ();
												play_sound(2, 0.5f);
											}
										}
										else
										{
											txt[16].GetComponent<Animator>().Play(Animator.StringToHash("scaletxt"));
											txt[16].GetComponent<TextMeshPro>().text = Global.txt_no_money[Global.Select_Language];
											play_sound(1, 0.3f);
										}

									}
									else
									{
										shop_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = false;
										act_shop_item = i;
										shop_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = true;
										play_sound(0, 0.2f);
										init_item_shop ();
									}
								}
							}
						} 
					}

					// Leaving the shop resets the selection, moves the hero with Teleport_hero(1),
					// saves, and applies the avatar that may have been bought.
					if(test_but(1))
					{
						play_sound(0, 0.3f);
						shop_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = false;
						shop_add_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = false;
						act_shop_item = 0;
						mainobj[1].GetComponent<Animator>().Play(Animator.StringToHash("realendshop"));
						type_game = 0;
						mainobj[1].SetActive(false);
						mainobj[0].GetComponent<lunageme>().Teleport_hero(1);
						save_game();
						set_skin_hero();
					}
				}
				else
				{
					// The sales report adds one line every 0.3 seconds, for the first mineral type
					// that still has a count; when none is left it shows the total under the last
					// line.
					int kmineral = 0;
					timeshowresurs += Time.deltaTime;
					if(timeshowresurs > 0.3 && !shop_over)
					{
						timeshowresurs = 0;
						for(int i = 0; i < Global.mineral_game.Length; i++)
						{
							if(Global.mineral_game[i] > 0)
							{
								txt[shop_pos_txt+1].SetActive(true);
								txt[shop_pos_txt+1].GetComponent<TextMeshPro>().text = GetTxtMineral(i, Global.mineral_game[i]);
								txt[shop_pos_txt+1].GetComponent<TextMeshPro>().color = colorResurs[i];
								Global.mineral_game[i] = 0;
								kmineral++;
								shop_pos_txt++;

								break;
							}
						}
						if(kmineral == 0)
						{
							shop_over = true;
							txt[10].SetActive(true);

							gmobj[0].SetActive(true);
							txt[10].GetComponent<TextMeshPro>().text = string.Format("{0} : {1}$",Global.txt_total[Global.Select_Language], add_cost);
							gmobj[0].transform.position = vSetGetVector3(gmobj[0].transform.position.x,
							                                             txt[shop_pos_txt+1].transform.position.y - 0.1f, gmobj[0].transform.position.z);
						}

					}

					// Button 0 works during the report too, so the player can skip to buying
					// before the report ends.
					if(test_but(0))
					{
						act_shop_item = 0;
						shop_active = true;
						mainobj[1].GetComponent<Animator>().Play(Animator.StringToHash("startshop"));

					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Decides whether one more add-on fits, counting owned add-ons in indices 1 and up before the
	/// purchase. Avatar level 0 allows none, level 1 stops when 2 are owned, level 2 stops when 4
	/// are owned, and higher levels add no limit.
	/// </summary>
	bool test_upgrade_add()
	{
		int n = 0;
		if(Global.upgrade_add_game[0] == 0)
		{
			return false;
		}
		for (int i = 1; i < Global.upgrade_add_game.Length; i++) 
		{
			if(Global.upgrade_add_game[i] > 0)
			{
				n++;
			}
		}
		if(Global.upgrade_add_game[0] == 1 && n > 1)
		{
			return false;
		}
		if(Global.upgrade_add_game[0] == 2 && n > 3)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Handles the tab buttons (12 to add-ons, 13 back to tab 0), refreshes tab visuals when the
	/// tab changes, and on tab 1 handles select-then-buy clicks on add-ons.
	/// </summary>
	void set_shop_item ()
	{
		
		if(item_shop_select < 1 && test_but(12))
		{
			item_shop_select++;
			play_sound(0, 0.3f);
			if(item_shop_select > 1)
			{
				item_shop_select = 1;
			}
			// The highlight is switched off on the old tab's entry and turned on at entry 0 of the
			// new tab, so only one entry is highlighted.
			shop_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = false;
			act_shop_item = 0;
			init_item_shop ();
			shop_add_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = true;
		}
		if(item_shop_select > 0 && test_but(13))
		{
			item_shop_select--;
			play_sound(0, 0.3f);
			if(item_shop_select < 0)
			{
				item_shop_select = 0;
			}
			shop_add_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = false;
			act_shop_item = 0;
			init_item_shop ();
			shop_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = true;
		}

		if(item_shop_init != item_shop_select)
		{
			item_shop_init = item_shop_select;
			if(item_shop_select == 0)
			{
				gmobj[30].SetActive(true);
				gmobj[31].SetActive(false);
				ButtonControl[12].GetComponent<Animator>().enabled = true;
				ButtonControl[13].GetComponent<Animator>().enabled = false;
			}
			else if(item_shop_select == 1)
			{
				gmobj[31].SetActive(true);
				gmobj[30].SetActive(false);
				ButtonControl[13].GetComponent<Animator>().enabled = true;
				ButtonControl[12].GetComponent<Animator>().enabled = false;
			}
		}

		if(item_shop_select == 1)
		{
			if(Input.GetMouseButtonDown(0))
			{
				RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				if (hit) 
				{
					for (int i = 0; i < shop_add_item.Length; i++) 
					{
						if(hit.transform == shop_add_item[i].transform)
						{
							if(act_shop_item == i)
							{
								if(Global.num_monet >= get_cost_item(i))
								{
									// Add-on i is stored at upgrade_add_game[i+1] because index 0
									// holds the avatar level; each add-on can be bought once.
									if(Global.upgrade_add_game[i+1] == 0 && test_upgrade_add())
									{
										Global.num_monet -= get_cost_item(i);
										Global.upgrade_add_game[i+1] = 1;
										play_sound(2, 0.3f);
										init_slot_bot();
									}
									else
									{
										txt[16].GetComponent<Animator>().Play(Animator.StringToHash("scaletxt"));
										txt[16].GetComponent<TextMeshPro>().text = Global.txt_no_slot[Global.Select_Language];
										play_sound(1, 0.3f);
									}
								}
								else
								{
									txt[16].GetComponent<Animator>().Play(Animator.StringToHash("scaletxt"));
									txt[16].GetComponent<TextMeshPro>().text = Global.txt_no_money[Global.Select_Language];
									play_sound(1, 0.3f);
								}
							}
							else
							{
								shop_add_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = false;
								act_shop_item = i;
								play_sound(0, 0.3f);
								init_item_shop ();
								shop_add_item[act_shop_item].transform.FindChild("animate").GetComponent<Animator>().enabled = true;
							}
						}
					}
				} 
			}
		}
	}

	/// <summary>
	/// The price comes from avatar_select, not from the argument; it uses the same discount factors
	/// as get_cost_item, so a price of 1000 at step 2 costs 500.
	/// </summary>
	int get_cost_hero(int avatar)
	{
		float upcost = 1;

		if(Global.upgrade_game[7] == 1)
		{
			upcost = 0.8f;
		}
		if(Global.upgrade_game[7] == 2)
		{
			upcost = 0.5f;
		}
		return (int)(cost_main_hero[avatar_select]*upcost);
	}

	/// <summary>
	/// Shows the extra slot frames gmobj[28] and gmobj[29] for avatar levels above 0 and above 1,
	/// then fills the add-on slots in order with the icons of owned add-ons, copied from their shop
	/// entries, until the slots run out.
	/// </summary>
	public void init_slot_bot()
	{
		gmobj [28].SetActive (false);
		gmobj [29].SetActive (false);

		if(Global.upgrade_add_game[0] > 0)
		{
			gmobj [28].SetActive (true);
		}
		if(Global.upgrade_add_game[0] > 1)
		{
			gmobj [29].SetActive (true);
		}

		for (int i = 0; i < shop_avatar_additem.Length; i++) 
		{
			shop_avatar_additem[i].transform.FindChild("picicon").gameObject.SetActive(false);
		}

		int k = 0;
		for (int i = 1; i < Global.upgrade_add_game.Length; i++) 
		{
			if(Global.upgrade_add_game[i] > 0 && k < shop_avatar_additem.Length)
			{
				Transform pchildupg = shop_avatar_additem [k].transform.FindChild ("picicon");
				Transform pchild = shop_add_item [i-1].transform.FindChild ("picicon");
				pchildupg.gameObject.SetActive (true);
				pchildupg.FindChild ("iconpic").GetComponent<SpriteRenderer> ().sprite = pchild.FindChild ("iconpic").GetComponent<SpriteRenderer> ().sprite;
				k++;
			}
		}
	}

	/// <summary>
	/// Browses avatars with buttons 9 and 10, whose animators are switched off at the ends of the
	/// list and then count as disabled. The buy button 11 shows only for avatars above the owned
	/// level. Buying sets the owned level straight to the shown index, so levels can be skipped,
	/// and the info texts are rewritten only when the selection changes.
	/// </summary>
	public void shop_control_avatar ()
	{
		int avataractiv = avatar_select;
		ButtonControl[9].GetComponent<Animator>().enabled = true;
		ButtonControl[10].GetComponent<Animator>().enabled = true;
		if (avatar_select == 0) {
			ButtonControl[9].GetComponent<Animator>().enabled = false;
		}
		// A browse button with a disabled animator ignores presses, which keeps avatar_select
		// inside mainherospr.
		if (avatar_select+1 >= mainherospr.Length) {
			ButtonControl[10].GetComponent<Animator>().enabled = false;
		}
		if (test_but (9) && ButtonControl[9].GetComponent<Animator>().enabled) {
			avatar_select--;
		}
		if (test_but (10) && ButtonControl[10].GetComponent<Animator>().enabled) {
			avatar_select++;
		}
		if (avatar_select > Global.upgrade_add_game[0]) {
			ButtonControl[11].SetActive(true);
			ButtonControl[11].GetComponent<Animator>().enabled = true;
			if (test_but (11)) {
				if (Global.num_monet >= get_cost_hero (avatar_select)) {
					Global.num_monet -= get_cost_hero (avatar_select);
					txt [16].GetComponent<TextMeshPro>().text = string.Format ("${0}", Global.num_monet);
					txt [16].GetComponent<Animator> ().Play (Animator.StringToHash ("scaletxt"));
					play_sound (2, 0.3f);
					Global.upgrade_add_game [0] = avatar_select;
					init_slot_bot ();

				} else {
					txt [16].GetComponent<Animator>().Play(Animator.StringToHash("scaletxt"));
					txt [16].GetComponent<TextMeshPro>().text = Global.txt_no_money[Global.Select_Language];
					play_sound (1, 0.3f);
				}
			}

		}
		else
		{
			ButtonControl[11].SetActive(false);
		}
		if(avataractiv != avatar_select)
		{
			play_sound (0, 0.3f);
			gmobj [27].GetComponent<SpriteRenderer> ().sprite = mainherospr [avatar_select];
			txt [14].GetComponent<TextMeshPro> ().text = string.Format ("{0}: {1}$, {2}: {3} -{4}%", Global.txt_cost [Global.Select_Language], get_cost_hero(avatar_select), Global.txt_level [Global.Select_Language], avatar_select, get_procent());
			txt [15].GetComponent<TextMeshPro> ().text = string.Format ("{0}:{1}", Global.txt_type [Global.Select_Language], "Avatar");
			switch (avatar_select)
			{
			default:
				txt [11].GetComponent<TextMeshPro> ().text = Global.str_txtavatar0 [Global.Select_Language];
				break;
			case 1:
				txt [11].GetComponent<TextMeshPro> ().text = Global.str_txtavatar1 [Global.Select_Language];
				break;
			case 2:
				txt [11].GetComponent<TextMeshPro> ().text = Global.str_txtavatar2 [Global.Select_Language];
				break;
			}
			txt[11].GetComponent<Animator>().Play(Animator.StringToHash("textshop"));
			txt[14].GetComponent<Animator>().Play(Animator.StringToHash("textshop"));
			txt[15].GetComponent<Animator>().Play(Animator.StringToHash("textshop"));
		}
	}

	/// <summary>
	/// A key that is missing reads as 0 and so returns false.
	/// </summary>
	public bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name) == 1 ? true : false;
	}

	/// <summary>
	/// Falls back to defaultValue only for keys that were never saved, which lets sound, music and
	/// joystick default to on.
	/// </summary>
	public bool GetBool(string name, bool defaultValue)
	{
		if(PlayerPrefs.HasKey(name))
		{
			return GetBool(name);
		}
		return defaultValue;
	}

	/// <summary>
	/// Writes every array element under its name plus its index; load_game reads the same keys, so
	/// array lengths must match between the two.
	/// </summary>
	public void save_game()
	{
		PlayerPrefs.SetInt ("score", Global.score_all_game);
		PlayerPrefs.SetInt ("level_open", Global.open_level);
		PlayerPrefs.SetInt ("level_select", Global.select_level);
		PlayerPrefs.SetInt ("num_monet",Global.num_monet);
		PlayerPrefs.SetInt ("sound_onoff",Global.sound_onoff ? 1:0);
		PlayerPrefs.SetInt ("music_onoff",Global.music_onoff ? 1:0);
		PlayerPrefs.SetInt ("jostick_onoff",Global.jostick_onoff ? 1:0);
			
		for (int i = 0; i < Global.upgrade_game.Length; i++) {
			PlayerPrefs.SetInt (string.Format("upgrade_game{0}",i), Global.upgrade_game[i]);
		}

		for (int i = 0; i < Global.num_star_level.Length; i++) {
			PlayerPrefs.SetInt (string.Format("num_star_level{0}",i), Global.num_star_level[i]);
		}
		
		for (int i = 0; i < Global.num_score_level.Length; i++) {
			PlayerPrefs.SetInt (string.Format("num_score_level{0}",i), Global.num_score_level[i]);
		}
		for (int i = 0; i < Global.upgrade_add_game.Length; i++) {
			PlayerPrefs.SetInt (string.Format("upgrade_add_game{0}",i), Global.upgrade_add_game[i]);
		}

		PlayerPrefs.Save();
	}

	/// <summary>
	/// Missing keys load as 0, except open_level, which loads as 1 so the first level is always
	/// unlocked.
	/// </summary>
	public void load_game()
	{
		Global.score_all_game = PlayerPrefs.GetInt ("score", 0);
		Global.open_level = PlayerPrefs.GetInt ("level_open", 1);
		Global.select_level = PlayerPrefs.GetInt ("level_select", 0);
		Global.num_monet = PlayerPrefs.GetInt ("num_monet", 0);

		Global.sound_onoff = GetBool ("sound_onoff", true);
		Global.music_onoff = GetBool ("music_onoff", true);
		Global.jostick_onoff = GetBool ("jostick_onoff", true);

		for (int i = 0; i < Global.upgrade_game.Length; i++) {
			Global.upgrade_game [i] = PlayerPrefs.GetInt (string.Format("upgrade_game{0}",i), 0);
		}	
		for (int i = 0; i < Global.num_star_level.Length; i++) {
			Global.num_star_level [i] = PlayerPrefs.GetInt (string.Format("num_star_level{0}",i), 0);
		}	
		for (int i = 0; i < Global.num_score_level.Length; i++) {
			Global.num_score_level[i] = PlayerPrefs.GetInt (string.Format("num_score_level{0}",i), 0);
		}
		for (int i = 0; i < Global.upgrade_add_game.Length; i++) {
			Global.upgrade_add_game[i] = PlayerPrefs.GetInt (string.Format("upgrade_add_game{0}",i), 0);
		}	
		set_skin_hero();
	}

	/// <summary>
	/// Destroys any playing track when music is off. Otherwise it creates a new instance only when
	/// the wanted track differs from the current one, and renames it to the prefab name because
	/// Unity adds "(Clone)" to instantiated names, which would break the comparison.
	/// </summary>
	public void setMusic(int id_music)
	{
		if(!Global.music_onoff)
		{
			if(music)
			{
				Destroy (music.gameObject);
			}
			return;
		}

		if(music)
		{
			if(music.name != gMusic[id_music].name)
			{
				Destroy (music.gameObject);
				music = Instantiate(gMusic[id_music]) as GameObject;
				music.name = gMusic[id_music].name;
			}

		}
		else
		{
			music = Instantiate(gMusic[id_music]) as GameObject;
			music.name = gMusic[id_music].name;
		}
	}



	/// <summary>
	/// Fills and returns the shared v3Temp; Vector3 is a struct, so callers get their own copy.
	/// </summary>
	Vector3 vSetGetVector3(float x, float y, float z)
	{
		v3Temp.x = x;
		v3Temp.y = y;
		v3Temp.z = z;
		return v3Temp;
	}

	/// <summary>
	/// Same pattern with cTemp; the returned Color is a copy, so assigning it to a renderer does
	/// not tie it to later calls.
	/// </summary>
	Color vSetColor(float r, float g, float b, float a)
	{
		cTemp.r = r;
		cTemp.g = g;
		cTemp.b = b;
		cTemp.a = a;
		return cTemp;
	}

	Quaternion vSetGetQuaternion(float x, float y, float z, float w)
	{
		qTemp.x = x;
		qTemp.y = y;
		qTemp.z = z;
		qTemp.w = w;
		return qTemp;
	}

	Quaternion qTemp = Quaternion.identity;
	float deltaTime;

	/// <summary>
	/// Plays a one-shot clip at this object's position, or nothing when sound is turned off.
	/// </summary>
	public void play_sound(int id, float volume)
	{
		if(!Global.sound_onoff)
		{
			return;
		}
		AudioSource.PlayClipAtPoint(sound[id], transform.position, volume);
	}

}
