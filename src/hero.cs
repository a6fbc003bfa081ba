/*
 * Handles the player's pickups and mode switches by the name of what it touches: nlodead loot and
 * nlohead artefacts play an effect and a sound, show a popup and update counters, while the nlo_0
 * and nlo_1 triggers set maincontrol.type_game.
 */
using UnityEngine;
using TMPro;

public class hero : MonoBehaviour {
	
	public lunageme lg;

	public GameObject gmaincontrol;

	// Use this for initialization
	void Start () {

		}
	
	/// <summary>
	/// Requires lg, which enemey.dead_enemey assigns; each pickup adds one to
	/// Global.mineral_game[8], adds 100 to inter_score and calls control_storagy with 5.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col){
		if(col.transform && lg){
			if(col.transform.name == "nlodead"){

					GameObject drop = (GameObject)(Instantiate (lg.gameobj [69], transform.position, Quaternion.identity));
					Destroy (drop, 1.5f);
					Destroy (col.gameObject);
					lg.play_sound(6);
				
					drop = (GameObject)(Instantiate(lg.gameobj[18], transform.position, Quaternion.identity));
					drop.transform.FindChild("mineratext").GetComponent<TextMeshPro>().text = string.Format("+{0}", Global.dialog_ufoloot[Global.Select_Language]);
					Destroy(drop, 1.5f);
					Global.mineral_game[8]++;

					lg.inter_score += 100;
					lg.control_storagy(5f);

			}
		}
	}

	void OnTriggerEnter2D (Collider2D col){
		if(col && col.transform.name == "nlo_0"){
			gmaincontrol.GetComponent<maincontrol>().type_game=1;
		}

		if(col && col.transform.name == "nlo_1"){
			// Touching nlo_1 switches the game to mode 3, the base upgrade.
			gmaincontrol.GetComponent<maincontrol>().type_game=3;
		}

		// Uses lg as the collision pickup does, but decrements num_nlo_head instead of adding
		// score or minerals.
		if(col && col.transform.name == "nlohead"){
			GameObject drop;
			drop = (GameObject)(Instantiate (lg.gameobj [69], transform.position, Quaternion.identity));
			Destroy (drop, 1.5f);
			Destroy (col.gameObject);
			lg.play_sound(6);
			
			drop = (GameObject)(Instantiate(lg.gameobj[18], transform.position, Quaternion.identity));
			drop.transform.FindChild("mineratext").GetComponent<TextMeshPro>().text = string.Format("+{0}", Global.txt_artefact[Global.Select_Language]);
			Destroy(drop, 1.5f);

			lg.num_nlo_head--;

		}
	}


	// Update is called once per frame
	void Update () {

	}
}
