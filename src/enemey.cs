/*
 * Patrols an enemy left and right along terrain and applies damage with a floating number popup.
 * On death it spawns an effect and a loot object named nlodead that the hero picks up. Each frame
 * it tests a point 0.3 units ahead on the terrain mask and reverses on a hit, all between
 * lunageme's lock_control and unlock_control calls. Most prefabs come from lunageme's gameobj
 * array by fixed index.
 */
using UnityEngine;
using TMPro;

public class enemey : MonoBehaviour {

	public GameObject lunagame;
	public int id_enemey;
	public bool stop;

	
	public float healt = 100f;
	public float speed = 1f;
	public float creat_rocket;

    // Векторы, только присваиваемые значением полей
    private Vector3  v3Temp;
    /// <summary>
    /// Scratch vectors reused by vSetGetVector2 and vSetGetVector3; Vector2 and Vector3 are
    /// structs, so callers receive copies.
    /// </summary>
    private Vector2  v2Temp;


	// Use this for initialization
	void Start () {
		dir = false;
		stop = false;
		creat_rocket = 0;

		// Overrides any speed set in the inspector, so every enemy starts at 1 unit per second.
		speed = 1f;

	}

	public void dead_enemey(){
		GameObject drop = (GameObject)(Instantiate (lunagame.GetComponent<lunageme>().gameobj [67], vSetGetVector3(transform.position.x, transform.position.y, -10f), Quaternion.identity));
		Destroy (drop, 2.5f);
		
		// The loot is named nlodead so hero.OnCollisionEnter2D can recognise it; it is removed
		// after 20 seconds if not collected.
		drop = (GameObject)(Instantiate (lunagame.GetComponent<lunageme>().gameobj [68], transform.position, Quaternion.identity));
		drop.transform.parent = lunagame.GetComponent<lunageme>().gameobj [47].transform;
		drop.name = "nlodead";
		Destroy (drop, 20);


		// Destroy takes effect at the end of the frame, so the quest call and the hero update
		// below still run.
		Destroy (gameObject);
		
		quest.QuestAcept (id_enemey);

		
		// Gives the hero its lunageme reference; the hero's collision pickup does nothing until lg
		// is set.
		lunagame.GetComponent<lunageme>().gameobj [13].GetComponent<hero>().lg = lunagame.GetComponent<lunageme>();
	}

	public void min_healt(float min){
		
		bool dubl_cristal = false;
		// Integer Random.Range excludes 100, so the values 0 to 50 double the damage, a 51-in-100
		// chance when upgrade 7 is owned. The popup shows the already doubled number, so a hit of
		// 3 reads "-6x2".
		if(Global.upgrade_add_game[7]>0 && Random.Range(0,100)<51){
			min *=2;
			dubl_cristal = true;
		}

		GameObject mining;
		
		if(lunagame && min>2)
		{												// тут выводиться окно минус сколько добыча
			mining = (GameObject)(Instantiate(lunagame.GetComponent<lunageme>().gameobj[18], gameObject.transform.position, Quaternion.identity));

			if(dubl_cristal)mining.transform.FindChild("mineratext").GetComponent<TextMeshPro>().text = string.Format("-{0}x2", min);
			else mining.transform.FindChild("mineratext").GetComponent<TextMeshPro>().text = string.Format("-{0}", min);
			Destroy(mining, 1.5f);
			
		}
		

		
		// Capturing alive before subtracting makes dead_enemey run only on the hit that crosses
		// below 1, not on later hits to an enemy already at that level.
		bool alive = healt>=1;
		healt-=min;
		// The enemy dies when health drops below 1; for example, 100 minus 99.5 leaves 0.5.
		if(alive && healt<1){
			
			dead_enemey();
		}
	}
	
	// Update is called once per frame
	bool dir = false;
	float steep;
	void Update () {
		
		if(creat_rocket>0){
			creat_rocket-=Time.deltaTime;
		} else creat_rocket = 0;
		
		lunagame.GetComponent<lunageme>().lock_control ();

		int rst = 0;
		
		LayerMask terranmask = lunagame.GetComponent<lunageme>().terranmask;
		RaycastHit2D hit;

		// dir false means moving right (+x). A raycast with a zero direction only tests the point
		// 0.3 units ahead, so terrain at that point flips the direction.
		if(dir){
			hit = Physics2D.Raycast(vSetGetVector2( gameObject.transform.position.x-0.3f, gameObject.transform.position.y), Vector2.zero, 1f, terranmask);
			if(hit){
				rst = 1;
				dir = false;
			}	
		} else {
			hit = Physics2D.Raycast(vSetGetVector2( gameObject.transform.position.x+0.3f, gameObject.transform.position.y), Vector2.zero, 1f, terranmask);
			if(hit){
				dir = true;
				rst++;
			}
		}
		if(rst!=2 && !stop){
			if(!dir){
				// Speed is in units per second: at speed 1 and 60 frames per second, each frame
				// moves about 0.017 units along local x.
				gameObject.transform.Translate(speed * Time.deltaTime, 0, 0);
			} else {
				gameObject.transform.Translate(-speed * Time.deltaTime, 0, 0);
			}
		}


		lunagame.GetComponent<lunageme>().unlock_control ();

	}

    Vector2  vSetGetVector2( float x, float y)
    {
        v2Temp.x = x;
        v2Temp.y = y;
        return v2Temp;
    }

    Vector3  vSetGetVector3( float x, float y, float z)
    {
        v3Temp.x = x;
        v3Temp.y = y;
        v3Temp.z = z;
        return v3Temp;
    }
}
