using UnityEngine;
using TMPro;

/// <summary>
/// The game itself: builds the mine of a level, moves the hero, digs and mines, keeps energy and
/// storage, fires the weapons that were bought and ends the level when every artifact is found.
/// It sits on maincontrol.mainobj[0]; maincontrol turns it off in the menus and on in play.
/// </summary>
public class lunageme : MonoBehaviour {

	/// <summary>
	/// Used by other scripts: 7 arrow buttons, 8 hero (mainhero), 13 hero's body, 18 pop-up text,
	/// 38 energy bar, 47 parent of the mine items, 48 pick-up effect, 50 drain effect, 51 freeze
	/// effect, 52 hero's sprite, 53 laser hit, 54 rocket blast, 60 target panel, 61 target health,
	/// 62 enemy hit, 67 enemy death, 68 UFO loot, 69 artifact effect, 88 joystick.
	/// Its own: 0 maincontrol object, 1 spawn point, 2 ground block, 3 hero's laser, 4 hero's
	/// plasma, 5 portal button, 6 message text, 9 energy text, 10 storage text, 11 score text,
	/// 12 depth text, 20-24 enemies by type, 25-32 mineral blocks by type, 33 helium, 34 teleport,
	/// 35 artifact, 36 rocket.
	/// </summary>
	public GameObject[] gameobj;
	public AudioClip[] sound;
	public int inter_score;
	public float inter_energy;
	public float inter_storage;
	public float hero_speed;
	public int num_nlo_head;
	public int num_star_level;
	public Transform enemey_target;
	public float[] damage_monster;
	public GameObject[] enemeytarget;
	public int[] depthlevel;
	public LayerMask terranmask;

	// The mine: columns x = -14..13 (index x+14), rows y = -1..-depth (index -y-1).
	private GameObject[,] terran;
	private int[,] terran_mineral;
	private int stage_depth;
	private bool stage_built;
	private int lock_num;
	private bool moving;
	private Vector3 move_target;
	private float time_message;
	private float time_laser;
	private float time_plazma;
	private float time_roket;
	private int num_emergency;
	private Vector3 v3Temp;
	private Quaternion qTemp;

	const float dig_cost = 2f;

	/// <summary>
	/// Builds the mine of a level: ground blocks with minerals, dearer deeper down, and num
	/// setting how many enemies, helium, teleports and artifacts it holds.
	/// </summary>
	public void init_stage(int depth, int num)
	{
		clear_stage();
		stage_depth = depth;
		terran = new GameObject[28, depth];
		terran_mineral = new int[28, depth];
		for (int row = 0; row < depth; row++)
		{
			for (int col = 0; col < 28; col++)
			{
				int mineral = -1;
				// A quarter of the blocks hold a mineral; the dearest type a row can hold grows
				// with its depth, from type 0 at the top to type 7 at the bottom.
				if(Random.Range(0, 100) < 25)
				{
					mineral = Random.Range(0, 1 + row * 8 / depth);
				}
				terran_mineral[col, row] = mineral;
				GameObject block = (GameObject)Instantiate(gameobj[mineral < 0 ? 2 : 25 + mineral], vSetGetVector3(col - 14, -row - 1, 0), Quaternion.identity);
				block.name = mineral < 0 ? "ground" : "mineral" + mineral;
				block.transform.parent = transform;
				terran[col, row] = block;
			}
		}

		bool[,] taken = new bool[28, depth];
		// Enemy types are capped by the level as the quest caps them.
		int max_type = (Global.select_level + 1) / 2;
		if(max_type > 4)
		{
			max_type = 4;
		}
		for (int i = 0; i < num / 4; i++)
		{
			// Each enemy gets a cave three blocks wide to patrol, with walls on both sides.
			int col = Random.Range(1, 27);
			int row = Random.Range(3, depth);
			for (int k = col - 1; k <= col + 1; k++)
			{
				dig_out(k, row);
			}
			GameObject enemy = creat_item(gameobj[20 + Random.Range(0, max_type + 1)], col, row, "enemey", taken);
			enemy.tag = "enemey";
		}
		for (int i = 0; i < num / 5; i++)
		{
			creat_item(gameobj[33], Random.Range(0, 28), Random.Range(1, depth), "gel3", taken);
		}
		for (int i = 0; i < num / 10; i++)
		{
			creat_item(gameobj[34], Random.Range(0, 28), Random.Range(1, depth), "teleport", taken);
		}
		num_nlo_head = num / 10;
		for (int i = 0; i < num_nlo_head; i++)
		{
			creat_item(gameobj[35], Random.Range(0, 28), Random.Range(depth / 2, depth), "nlohead", taken);
		}

		Global.level_active = Global.select_level;
		inter_energy = 100;
		hero_speed = get_hero_speed();
		num_emergency = 0;
		put_hero_home();
		stage_built = true;
	}

	/// <summary>
	/// Puts an item under gameobj[47] at a free cell. An item inside a block stays hidden until
	/// the block is dug out (itemworld shows it then).
	/// </summary>
	GameObject creat_item(GameObject prefab, int col, int row, string name, bool[,] taken)
	{
		while (taken[col, row])
		{
			col = (col + 1) % 28;
		}
		taken[col, row] = true;
		GameObject item = (GameObject)Instantiate(prefab, vSetGetVector3(col - 14, -row - 1, -1), Quaternion.identity);
		item.name = name;
		item.transform.parent = gameobj[47].transform;
		if(terran[col, row])
		{
			item.SetActive(false);
		}
		return item;
	}

	void dig_out(int col, int row)
	{
		if(terran[col, row])
		{
			Destroy(terran[col, row]);
			terran[col, row] = null;
		}
	}

	/// <summary>
	/// Removes the mine and everything in it, and resets score, storage and counters.
	/// </summary>
	public void clear_stage()
	{
		if(terran != null)
		{
			foreach (GameObject block in terran)
			{
				if(block)
				{
					Destroy(block);
				}
			}
		}
		terran = null;
		foreach (Transform item in gameobj[47].transform)
		{
			Destroy(item.gameObject);
		}
		stage_built = false;
		enemey_target = null;
		inter_score = 0;
		num_nlo_head = 0;
		moving = false;
		clear_storage();
	}

	float get_hero_speed()
	{
		return 2f + 0.5f * Global.upgrade_game[5] + 0.5f * Global.upgrade_add_game[0];
	}

	float get_capacity()
	{
		float capacity = 20 + 10 * Global.upgrade_game[1];
		if(Global.upgrade_add_game[5] > 0)
		{
			capacity *= 1.5f;
		}
		return capacity;
	}

	/// <summary>
	/// Takes energy from an enemy's attack: 10% less with avatar V3, 30% less with the energy
	/// field. A shot (hit) shows its damage over the hero.
	/// </summary>
	public void energey_min_damage(float damage, bool hit)
	{
		if(Global.upgrade_add_game[0] == 2)
		{
			damage *= 0.9f;
		}
		if(Global.upgrade_add_game[6] > 0)
		{
			damage *= 0.7f;
		}
		inter_energy -= damage;
		if(hit)
		{
			show_popup(gameobj[8].transform.position, string.Format("-{0:0.#}", damage));
		}
	}

	/// <summary>
	/// Adds to the storage; at capacity nothing is added and "Full!" shows.
	/// </summary>
	public bool control_storagy(float amount)
	{
		if(inter_storage + amount > get_capacity())
		{
			show_message(Global.text_full[Global.Select_Language]);
			return false;
		}
		inter_storage += amount;
		return true;
	}

	public void clear_storage()
	{
		for (int i = 0; i < Global.mineral_game.Length; i++)
		{
			Global.mineral_game[i] = 0;
		}
		inter_storage = 0;
	}

	/// <summary>
	/// Puts the hero at the spawn point beside the base: 0 for an emergency, a teleport item or
	/// the portal, 1 when leaving the shop, where the upgrades may have changed its speed.
	/// </summary>
	public void Teleport_hero(int id)
	{
		if(id == 0)
		{
			GameObject star = (GameObject)Instantiate(gameobj[48], gameobj[8].transform.position, Quaternion.identity);
			Destroy(star, 1.5f);
			play_sound(4);
			if(inter_energy < 0)
			{
				num_emergency++;
			}
		}
		else
		{
			hero_speed = get_hero_speed();
		}
		put_hero_home();
	}

	void put_hero_home()
	{
		Transform spawn = gameobj[1].transform;
		gameobj[8].transform.position = vSetGetVector3(spawn.position.x, spawn.position.y, gameobj[8].transform.position.z);
		moving = false;
	}

	public void lock_control()
	{
		lock_num++;
	}

	public void unlock_control()
	{
		lock_num--;
	}

	/// <summary>
	/// Fires a beam (a liser) that is not already firing: turned so that its up axis, along which
	/// it grows, points at the target.
	/// </summary>
	public void create_laser_attack(Transform laser, Transform target, float damage)
	{
		if(laser.gameObject.activeSelf)
		{
			return;
		}
		laser.GetComponent<liser>().damage = damage;
		float angle = Mathf.Atan2(target.position.y - laser.position.y, target.position.x - laser.position.x) - Mathf.PI * 0.5f;
		laser.rotation = vSetGetQuatrinon(0, 0, Mathf.Sin(angle * 0.5f), Mathf.Cos(angle * 0.5f));
		laser.gameObject.SetActive(true);
	}

	/// <summary>
	/// A rocket from one transform to a target; benemey is true when it flies at an enemy.
	/// </summary>
	public GameObject creat_roketa(Transform from, GameObject target, bool benemey)
	{
		GameObject rocket = (GameObject)Instantiate(gameobj[36], from.position, Quaternion.identity);
		rocket.transform.parent = transform;
		roket r = rocket.GetComponent<roket>();
		r.target = target;
		r.lg = gameObject;
		r.benemey = benemey;
		return rocket;
	}

	public void play_sound(int id)
	{
		if(Global.sound_onoff)
		{
			AudioSource.PlayClipAtPoint(sound[id], transform.position, 1f);
		}
	}

	void show_popup(Vector3 position, string text)
	{
		GameObject popup = (GameObject)Instantiate(gameobj[18], position, Quaternion.identity);
		popup.transform.FindChild("mineratext").GetComponent<TextMeshPro>().text = text;
		Destroy(popup, 1.5f);
	}

	void show_message(string text)
	{
		gameobj[6].SetActive(true);
		gameobj[6].GetComponent<TextMeshPro>().text = text;
		time_message = 1.5f;
	}

	string mineral_name(int id)
	{
		switch(id)
		{
		default:
			return Global.mineral1[Global.Select_Language];
		case 1:
			return Global.mineral2[Global.Select_Language];
		case 2:
			return Global.mineral3[Global.Select_Language];
		case 3:
			return Global.mineral4[Global.Select_Language];
		case 4:
			return Global.mineral5[Global.Select_Language];
		case 5:
			return Global.mineral6[Global.Select_Language];
		case 6:
			return Global.mineral7[Global.Select_Language];
		case 7:
			return Global.mineral8[Global.Select_Language];
		}
	}

	/// <summary>
	/// On-screen control while the pointer is held: the joystick, from its centre to the pointer,
	/// or the arrow button under the pointer. Gives one step along x or y, or none.
	/// </summary>
	Vector3 control_direction()
	{
		if(!Input.GetMouseButton(0))
		{
			return Vector3.zero;
		}
		Vector3 pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if(Global.jostick_onoff)
		{
			Vector3 d = pointer - gameobj[88].transform.position;
			if(Mathf.Abs(d.x) > 1.5f || Mathf.Abs(d.y) > 1.5f || (Mathf.Abs(d.x) < 0.2f && Mathf.Abs(d.y) < 0.2f))
			{
				return Vector3.zero;
			}
			if(Mathf.Abs(d.x) > Mathf.Abs(d.y))
			{
				return vSetGetVector3(d.x > 0 ? 1 : -1, 0, 0);
			}
			return vSetGetVector3(0, d.y > 0 ? 1 : -1, 0);
		}
		RaycastHit2D hit = Physics2D.Raycast(pointer, Vector2.zero);
		if(!hit || hit.transform.parent != gameobj[7].transform)
		{
			return Vector3.zero;
		}
		switch(hit.transform.name)
		{
		case "left":
			return vSetGetVector3(-1, 0, 0);
		case "right":
			return vSetGetVector3(1, 0, 0);
		case "up":
			return vSetGetVector3(0, 1, 0);
		case "down":
			return vSetGetVector3(0, -1, 0);
		}
		return Vector3.zero;
	}

	/// <summary>
	/// The hero walks from cell to cell within the mine and the surface row. Moving into a block
	/// digs it: that costs energy and mines its mineral, unless the storage is full.
	/// </summary>
	void control_hero()
	{
		Transform hero = gameobj[8].transform;
		if(moving)
		{
			hero.position = Vector3.MoveTowards(hero.position, move_target, hero_speed * Time.deltaTime);
			moving = hero.position != move_target;
			if(moving)
			{
				return;
			}
		}
		Vector3 dir = control_direction();
		if(dir == Vector3.zero)
		{
			return;
		}
		int x = Mathf.RoundToInt(hero.position.x + dir.x);
		int y = Mathf.RoundToInt(hero.position.y + dir.y);
		if(x < -14 || x > 13 || y > 0 || y < -stage_depth)
		{
			return;
		}
		if(y < 0 && terran[x + 14, -y - 1])
		{
			if(inter_energy < dig_cost)
			{
				show_message(Global.text_lowenergy[Global.Select_Language]);
				return;
			}
			inter_energy -= dig_cost;
			dig(x + 14, -y - 1);
		}
		move_target = vSetGetVector3(x, y, hero.position.z);
		moving = true;
	}

	void dig(int col, int row)
	{
		Vector3 position = terran[col, row].transform.position;
		dig_out(col, row);
		play_sound(0);
		int mineral = terran_mineral[col, row];
		if(mineral >= 0 && control_storagy(1f))
		{
			Global.mineral_game[mineral]++;
			inter_score += 10 * (mineral + 1);
			show_popup(position, string.Format("+{0}", mineral_name(mineral)));
			play_sound(1);
		}
	}

	/// <summary>
	/// The weapons that were bought fire by themselves at the target, each after its cool-down:
	/// damage grows with their level, and the power generator makes the beams reach one unit
	/// further.
	/// </summary>
	void fire_weapons()
	{
		time_laser -= Time.deltaTime;
		time_plazma -= Time.deltaTime;
		time_roket -= Time.deltaTime;
		if(!enemey_target)
		{
			return;
		}
		float distance = Vector2.Distance(gameobj[8].transform.position, enemey_target.position);
		float reach = Global.upgrade_add_game[1] > 0 ? 1f : 0f;
		if(Global.upgrade_game[2] > 0 && time_laser <= 0 && distance < 4f + reach)
		{
			time_laser = 1f;
			fire_beam(gameobj[3], 4f + reach, 10f * Global.upgrade_game[2]);
		}
		if(Global.upgrade_game[3] > 0 && time_plazma <= 0 && distance < 3f + reach)
		{
			time_plazma = 0.8f;
			fire_beam(gameobj[4], 3f + reach, 15f * Global.upgrade_game[3]);
		}
		if(Global.upgrade_game[4] > 0 && time_roket <= 0)
		{
			time_roket = 2.5f;
			creat_roketa(gameobj[8].transform, enemey_target.gameObject, true).GetComponent<roket>().damage = 30f * Global.upgrade_game[4];
		}
	}

	/// <summary>
	/// A beam is as long as its collider's height times its scale, so it stops growing at range.
	/// </summary>
	void fire_beam(GameObject beam, float range, float damage)
	{
		beam.GetComponent<liser>().max_delta = range / beam.GetComponent<BoxCollider2D>().size.y;
		create_laser_attack(beam.transform, enemey_target, damage);
	}

	void show_hud()
	{
		int lang = Global.Select_Language;
		gameobj[9].GetComponent<TextMeshPro>().text = string.Format("{0}: {1:0}", Global.txt_energy[lang], inter_energy);
		gameobj[10].GetComponent<TextMeshPro>().text = string.Format("{0}: {1:0}/{2:0}", Global.txt_storge[lang], inter_storage, get_capacity());
		gameobj[11].GetComponent<TextMeshPro>().text = inter_score.ToString();
		// The depth meter shows how deep the hero is, as the map counts it.
		gameobj[12].SetActive(Global.upgrade_game[6] > 0);
		int depth = -Mathf.RoundToInt(gameobj[8].transform.position.y) * 5 - 10;
		gameobj[12].GetComponent<TextMeshPro>().text = string.Format("{0}: {1}", Global.text_glubina[lang], depth < 0 ? 0 : depth);
	}

	void Update () {
		if(!stage_built)
		{
			return;
		}
		// Energy is recovered automatically, faster with the generator.
		if(inter_energy < 100)
		{
			inter_energy += (2f + Global.upgrade_game[0]) * Time.deltaTime;
			if(inter_energy > 100)
			{
				inter_energy = 100;
			}
		}
		if(time_message > 0)
		{
			time_message -= Time.deltaTime;
			if(time_message <= 0)
			{
				gameobj[6].SetActive(false);
			}
		}

		if(lock_num <= 0)
		{
			control_hero();
		}
		fire_weapons();

		// The portal generator's button takes the hero home with its cargo.
		gameobj[5].SetActive(Global.upgrade_add_game[2] > 0);
		if(gameobj[5].activeSelf && Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hit && hit.transform == gameobj[5].transform)
			{
				Teleport_hero(0);
			}
		}

		show_hud();
		Transform cam = Camera.main.transform;
		cam.position = vSetGetVector3(gameobj[8].transform.position.x, gameobj[8].transform.position.y, cam.position.z);

		// Every artifact found: three stars, one less for each time the hero was sent home with
		// no energy left, at least one.
		if(num_nlo_head <= 0)
		{
			num_star_level = 3 - num_emergency;
			if(num_star_level < 1)
			{
				num_star_level = 1;
			}
			stage_built = false;
			gameobj[0].GetComponent<maincontrol>().type_game = 2;
		}
	}

	Vector3 vSetGetVector3(float x, float y, float z)
	{
		v3Temp.x = x;
		v3Temp.y = y;
		v3Temp.z = z;
		return v3Temp;
	}

	Quaternion vSetGetQuatrinon(float x, float y, float z, float w)
	{
		qTemp.x = x;
		qTemp.y = y;
		qTemp.z = z;
		qTemp.w = w;
		return qTemp;
	}
}
