/*
 * Picks the UI language index stored in Global.Select_Language and lets the player change it by
 * tapping language objects. Start uses the saved "Language" preference if there is one, otherwise
 * it maps the system language to 0–3 and leaves the value untouched for any other language. It
 * also spawns the Music and Social prefabs only when no object tagged "music" exists, so a second
 * copy is not made.
 */
using UnityEngine;

public class Localization: MonoBehaviour {
	public GameObject select;
	public GameObject Music;
	public GameObject Social;

	public static string[] str_language_selection={"Выбор языка","Language selection","Die Wahl der Sprache","Selección de idioma"};

	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("Language")){
			if(Application.systemLanguage==SystemLanguage.Russian){
				Global.Select_Language=0;
			}else if(Application.systemLanguage==SystemLanguage.English){
				Global.Select_Language=1;
			}else if(Application.systemLanguage==SystemLanguage.German){
				Global.Select_Language=2;
			}else if(Application.systemLanguage==SystemLanguage.Spanish){
				Global.Select_Language=3;
			}
		}else{
			Global.Select_Language=PlayerPrefs.GetInt("Language",0);
		}
		GameObject music = GameObject.FindWithTag ("music");
		if(!music){
			Instantiate (Music, transform.position, transform.rotation);
			Instantiate(Social);
		}
	}
	
	/// <summary>
	/// Persists the choice and plays the "lagune" state on the tapped object, which must carry an
	/// Animator.
	/// </summary>
	void set_language(int id,GameObject go){
		Global.Select_Language=id;
		PlayerPrefs.SetInt("Language",id);
		PlayerPrefs.Save();
		go.GetComponent<Animator>().Play(Animator.StringToHash("lagune"));
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
				// A zero-length 2D raycast at the cursor's world point returns the collider under
				// it; the names "ru", "en", "de" and "is" map to 0–3.
				RaycastHit2D hit2d = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				if(hit2d){
					if(hit2d.transform.gameObject.name=="ru"){
						set_language(0,hit2d.transform.gameObject);
					}
					if(hit2d.transform.gameObject.name=="en"){
						set_language(1,hit2d.transform.gameObject);
					}
					if(hit2d.transform.gameObject.name=="de"){
						set_language(2,hit2d.transform.gameObject);
					}
					if(hit2d.transform.gameObject.name=="is"){
						set_language(3,hit2d.transform.gameObject);
					}
				}
		}
	}
}
