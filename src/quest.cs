/*
 * Runs a timed quest giver at a base. When the hero is within 3 units of lunabase, a button opens
 * a dialog that rolls one of three quest types, and accepting it sets quest_vzyt. Quest state
 * lives in static fields so other code can call QuestAcept with an id, which counts quest_num down
 * or sets quest_priz. The next Update then pays the reward through questpriz and resets
 * everything. Text comes from six-entry language arrays indexed by selectlaguge, and gobj indices
 * address specific inspector-assigned buttons and panels.
 */
using UnityEngine;
using TMPro;

public class quest : MonoBehaviour {
	public GameObject lunabase;
	public GameObject lunargame;
	public GameObject lunahero;
	public GameObject maincontrol;
	public GameObject[] gobj;
	public GameObject[] questobj;
	/// <summary>
	/// True once a quest is accepted; QuestAcept ignores every id while it is false.
	/// </summary>
	public static bool quest_vzyt;
	/// <summary>
	/// Rolled quest type 1–3; 0 means no quest.
	/// </summary>
	public static int quest_active;
	/// <summary>
	/// Index into questobj for the monster a type-1 quest asks for; QuestAcept matches ids against
	/// it.
	/// </summary>
	public static int quest_idkill;
	public static int quest_num;
	public static int quest_cost;
	public static int selectlaguge;
	/// <summary>
	/// Realtime after which a new quest may be rolled; 0 lets the first roll happen at once.
	/// </summary>
	public static float time_new_quest;
	public static bool quest_priz;
	
	private maincontrol mc;
	private int open_type;
	private GameObject glaz;
	Vector3 v3Temp;
	
	/// <summary>
	/// {0} is the count and {1} the reward; entries follow the selectlaguge order 0–5.
	/// </summary>
	string[] str_quest1={"Ликвидируйте {0}, монстров в шахте. Плачу ${1}. ",
							"Dispose of {0}, the monsters in the mine. I'll pay ${1}.",
							"Entsorgen Sie {0}, die Monster in der Mine. Ich werde ${1} bezahlen.",
							"Disponer de {0}, los monstruos en la mina. Voy a pagar ${1}.",
							"Éliminer {0}, les monstres dans la mine. Je vais payer ${1}.",
							"Smaltire {0}, i mostri nella miniera. Pagherò ${1}."};
	
	string[] str_quest2={"Найдите в шахте Гелий 3, в количестве {0}. Плачу ${1} ",
							"Locate Helium shaft 3, in an amount of {0}. I'll pay ${1}",
							"Orten Helium Welle 3 in einer Menge von {0}. Ich bezahle ${1}.",
							"Localizar eje de helio 3, en una cantidad de {0}. Voy a pagar ${1}.",
							"Repérez arbre hélium 3, en une quantité de {0}. Je vais payer ${1}.",
							"Individuare albero elio 3, in una quantità di {0}. Pagherò ${1}."};
	
	string[] str_quest3={"Найдите в шахте мне новые глаза. Плачу ${0}",
							"Find me a new mine in the eye. I'll pay ${0}",
							"Finden Sie mir eine neue Mine in die Augen. Weinend ${0}.",
							"Me encontrar una nueva mina en el ojo. El llanto ${0}.",
							"Trouvez-moi une nouvelle mine dans l'œil. Pleurer ${0}.",
							"Trovatemi una nuova miniera in un occhio. Piangere ${0}."};

	string[] str_acept={"Поздравляю!!! Задание выполненно. Ваше вознаграждение ${0}",
							"Congratulations!!! Assignment. Your reward ${0}",
							"Herzlichen Glückwunsch !!! Zuordnung. Ihre Belohnung ${0}.",
							"Felicidades !!! Asignación. Su recompensa ${0}.",
							"Félicitations !!! Cession. Votre récompense ${0}.",
							"Complimenti !!! Assegnazione. La vostra ricompensa ${0}."};
	
	/// <summary>
	/// Also destroys any leftover glaz object, so an abandoned type-3 target does not stay in the
	/// scene.
	/// </summary>
	private void mini_init_quest(){
		quest_priz=false;
		time_new_quest=0;
		quest_active=0;
		quest_vzyt=false;
		quest_idkill=0;
		quest_num=0;
		quest_cost=0;
		if(glaz){
			Destroy(glaz);
		}
	}
	
	void Awake(){
		// Default 1 covers system languages outside the six handled.
		selectlaguge=1;
		if(Application.systemLanguage==SystemLanguage.Russian){
			selectlaguge=0;
		}else if(Application.systemLanguage==SystemLanguage.English){
			selectlaguge=1;
		}else if(Application.systemLanguage==SystemLanguage.German){
			selectlaguge=2;
		}else if(Application.systemLanguage==SystemLanguage.Spanish){
			selectlaguge=3;
		}else if(Application.systemLanguage==SystemLanguage.French){
			selectlaguge=4;
		}else if(Application.systemLanguage==SystemLanguage.Italian){
			selectlaguge=5;
		}
		mini_init_quest();
	}
	
	private void init_button(){
		gobj[0].SetActive(false);
		gobj[1].SetActive(false);
		gobj[2].SetActive(false);
	}
	
	/// <summary>
	/// Re-enabling hides the dialog buttons and clears acceptance, while the other quest fields
	/// keep their values.
	/// </summary>
	void OnEnable(){
		init_button();
		gobj[3].SetActive(false);
		gobj[1].SetActive(false);
		quest_vzyt=false;
	}
	
	// Use this for initialization
	void Start () {
		init_button();
		// mc is needed by the play_sound calls in Update; Start runs before the first Update.
		mc=maincontrol.GetComponent<maincontrol>();
	}
	
	/// <summary>
	/// True only on the frame the left button goes down over gobj[id]'s collider. Each call casts
	/// its own ray.
	/// </summary>
	private bool test_but(int id){
		if(Input.GetMouseButtonDown(0)){
				RaycastHit2D hit2d = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				if(hit2d && hit2d.transform == gobj[id].transform){
					return true;
				}
		}
		return false;
	}
	
	private void active_gameo(int id){
		if(!gobj[id].activeSelf){
			gobj[id].SetActive(true);
		}
	}
	
	private void init_glaz_quest(){
		if(glaz){
			Destroy(glaz);
		}
		// Random.Range with ints excludes the maximum, so x falls in -14..13 and y in -19..0.
		glaz=Instantiate(gobj[7], vSetGetVector3(Random.Range(-14,14), -Random.Range(0,20), -1), Quaternion.identity) as GameObject;
		glaz.name="glaz";
		glaz.transform.parent=lunargame.GetComponent<lunageme>().gameobj[47].transform;
	}
	
	private void init_new_quest(){
		// Before the 120-second cooldown ends, the dialog keeps the previous quest's text and
		// values.
		if(time_new_quest<Time.realtimeSinceStartup){
			for(int i=0;i<questobj.Length;i++){
				questobj[i].SetActive(false);
			}
			time_new_quest=Time.realtimeSinceStartup+120;
			// Gives 1, 2 or 3.
			quest_active=Random.Range(1,4);
			gobj[6].GetComponent<TextMeshPro>().sortingOrder=5;
			quest_idkill=0;
			quest_num=1;
			switch(quest_active){
				case 1:
				default:
						quest_num=Random.Range(1,5);
						// For example, select_level 5 gives (6)/2 = 3, so quest_idkill is 0–3;
						// with quest_num 2 and quest_idkill 3 the reward is 500*2*4 = 4000. Levels
						// of 7 and above are capped at 4.
						quest_idkill=(Global.select_level+1)/2;
						if(quest_idkill>4){
							quest_idkill=4;
						}
						quest_idkill=Random.Range(0,quest_idkill+1);
						if(quest_idkill>4){
							quest_idkill=4;
						}
						quest_cost=500*quest_num*(quest_idkill+1);
						questobj[quest_idkill].SetActive(true);
						gobj[6].GetComponent<TextMeshPro>().text=string.Format(str_quest1[selectlaguge],quest_num,quest_cost);
					break;
				case 2:
						// One or two units, paying 700 or 1400.
						quest_num=Random.Range(1,3);
						quest_cost=700*quest_num;
						gobj[6].GetComponent<TextMeshPro>().text=string.Format(str_quest2[selectlaguge],quest_num,quest_cost);
						questobj[5].SetActive(true);
					break;
				case 3:
						quest_cost=2500;
						gobj[6].GetComponent<TextMeshPro>().text=string.Format(str_quest3[selectlaguge],quest_cost);
						questobj[6].SetActive(true);
					break;
			}
		}
	}
	
	/// <summary>
	/// Each call counts only when the id matches the active quest type; type 3 completes on a
	/// single call with 256.
	/// </summary>
	public static void QuestAcept(int id_monsteritem){
		if(!quest_vzyt){
			return;
		}
		if(quest_vzyt){
			switch(quest_active){
			case 1:
			default:
				if(id_monsteritem==quest_idkill){
					quest_num-=1;
					if(quest_num<1){
						quest_priz=true;
					}
				}
				break;
			case 2:
				if(id_monsteritem==255){
					quest_num-=1;
					if(quest_num<1){
						quest_priz=true;
					}
				}
				break;
			case 3:
				if(id_monsteritem==256){
					quest_priz=true;
				}
				break;
			}
		}
	}
	
	private void questpriz(){
		// After paying, mini_init_quest clears quest_priz, so each completion pays once, and it
		// resets time_new_quest so the next quest can be rolled at once.
		if(quest_priz){
			gobj[6].GetComponent<TextMeshPro>().text=string.Format(str_acept[selectlaguge],quest_cost);
			gobj[2].SetActive(true);
			gobj[5].SetActive(false);
			gobj[1].SetActive(false);
			Global.num_monet+=quest_cost;
			// Integer division: a reward of 2500 adds 1250 here.
			lunargame.GetComponent<lunageme>().inter_score+=quest_cost/2;
			mc.play_sound(3,0.5f);
			mini_init_quest();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Global.typeGame==0){
			if(!gobj[3].activeSelf){
				gobj[3].SetActive(true);
			}
		}else{
			gobj[3].SetActive(false);
		}
		if(Vector2.Distance(lunahero.transform.position,lunabase.transform.position)<3){
			// The offer button shows when no quest is held or when the cooldown has passed.
			if(!quest_vzyt || time_new_quest < Time.realtimeSinceStartup){
				gobj[0].SetActive(true);
			}
		}else{
			gobj[0].SetActive(false);
		}
		if(!quest_vzyt){
			// Button 0 opens the dialog and rolls a quest, button 4 accepts only while gobj[5] is
			// showing, and button 5 cancels.
			if(test_but(0) && !gobj[2].activeSelf){
				gobj[2].SetActive(true);
				gobj[5].SetActive(true);
				mc.play_sound(1,0.5f);
				if(!quest_vzyt){
					init_new_quest();
				}
			}else if(test_but(4)){
				gobj[0].SetActive(false);
				gobj[2].SetActive(false);
				if(gobj[5].activeSelf){
					quest_vzyt=true;
					if(quest_active==3){
						// The type-3 target is spawned only on acceptance, not when the quest is
						// rolled.
						init_glaz_quest();
					}
				}
				mc.play_sound(1,0.5f);
			}else if(test_but(5)){
				gobj[2].SetActive(false);
				gobj[1].SetActive(false);
				quest_vzyt=false;
				mc.play_sound(0,0.5f);
			}
		}
		if(quest_vzyt){
			// After acceptance gobj[1] stays visible; pressing it reopens the dialog with gobj[5]
			// hidden, so button 4 then only closes it.
			gobj[1].SetActive(true);
			if(test_but(1)){
				active_gameo(2);
				open_type=1;
				gobj[5].SetActive(false);
				mc.play_sound(1,0.5f);
			}
			if(test_but(4)){
				gobj[2].SetActive(false);
				mc.play_sound(1,0.5f);
			}
		}
		questpriz();
	}
	
	/// <summary>
	/// Vector3 is a struct, so the caller gets its own copy of the reused scratch value.
	/// </summary>
	private Vector3 vSetGetVector3(float x, float y, float z)
	{
		v3Temp.x = x;
		v3Temp.y = y;
		v3Temp.z = z;
	
		return v3Temp;
        }
    }
