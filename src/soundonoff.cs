/*
 * One toggle button whose behaviour is picked by its GameObject name: music, sound or joystick.
 * OnEnable only syncs the icon to the current Global flag, while OnMouseUp flips the flag first.
 * bsprite[0] shows the on state and bsprite[1] the off state.
 */
using UnityEngine;


public class soundonoff : MonoBehaviour {
	public Sprite[] bsprite;
	public GameObject gopic;
	public GameObject gmain;
	
	private bool control;
	
	// Use this for initialization
	void Start () {
	}

   private void init_button(bool init)
   {
	   if(this.gameObject.name == "iconmusicoff")
	   {
		   // Turning music off also calls setMusic(0) on gmain's maincontrol; turning it back on
		   // does nothing more here.
		   if(!init) {Global.music_onoff = !Global.music_onoff; if(!Global.music_onoff) {gmain.GetComponent<maincontrol>().setMusic(0);}}
		   control = Global.music_onoff;
	   }
	   
	   if(this.gameObject.name == "iconsoundonoff")
	   {
		   if(!init) {Global.sound_onoff = !Global.sound_onoff;}
		   control = Global.sound_onoff;
	   }
	   
	   if(this.gameObject.name == "iconjostickoff")
	   {
		   if(!init) {Global.jostick_onoff = !Global.jostick_onoff;}
		   control = Global.jostick_onoff;
		   // Joystick off hides lunageme's gameobj[88] and shows gameobj[7]; on reverses that, so
		   // one of the two is active.
		   if(!Global.jostick_onoff)
		   {
				gmain.GetComponent<maincontrol>().mainobj[0].GetComponent<lunageme>().gameobj[88].SetActive(false);
				gmain.GetComponent<maincontrol>().mainobj[0].GetComponent<lunageme>().gameobj[7].SetActive(true);
		   }else{
				gmain.GetComponent<maincontrol>().mainobj[0].GetComponent<lunageme>().gameobj[88].SetActive(true);
				gmain.GetComponent<maincontrol>().mainobj[0].GetComponent<lunageme>().gameobj[7].SetActive(false);
		   }
		   
	   }
	   
	   if(control) {
			gopic.GetComponent<SpriteRenderer>().sprite = bsprite[0];
		}else{
			gopic.GetComponent<SpriteRenderer>().sprite = bsprite[1];
		}
   }
   
   void OnEnable()
   {
	   init_button(true);
   }
   
   void OnMouseUp()
   {
	   init_button(false);
   }
   
	// Update is called once per frame
	void Update () {
		
	}
}
