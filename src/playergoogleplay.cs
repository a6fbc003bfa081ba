/*
 * Shows the connected Google Play player's avatar, name and total score as a badge that is visible
 * only while Global.typeGame is 5 or 6, and opens the leaderboards UI when tapped while connected.
 * Awake finds the txtname and txtscore children and records the start position. Each Update
 * toggles visibility, refreshes the texts, keeps the badge at a fixed offset from the main camera,
 * and builds the avatar sprite once the player icon exists. The cached tscore and ttype stop the
 * texts from being rewritten every frame.
 */
using System;
using TMPro;
using UnityEngine;


public class playergoogleplay : MonoBehaviour 
{
	private GameObject go_name;
	private GameObject go_score;
	private bool init_avatar;
	private int tscore;
	private int ttype;
	public GameObject[] leaders;
	private Vector3 v3Temp;
	private Vector3 start_pos;

	private void Awake()
	{	
		go_name = this.transform.FindChild("txtname").gameObject;
		go_score = this.transform.FindChild("txtscore").gameObject; 
		init_avatar = false;
		// Starting at -1 makes the first connected frame write the score and the name, unless
		// those globals already equal -1.
		ttype = -1;
		tscore = -1;
		if(go_name)
		{
			go_name.GetComponent<TMPro.TextMeshPro>().text = "Player Disconnected";
		}

		start_pos = transform.position;
	}

	void OnMouseDown()
	{
		if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			GooglePlayManager.instance.showLeaderBoardsUI();
		}
	}


	// Update is called once per frame
	void Update () 
	{
		if(Global.typeGame==5 || Global.typeGame==6)
		{	
			activate_objects(true);
			avatar_player_enable();

		}else
		{
			activate_objects(false);
		}

		//init load avatar
		if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			if (GooglePlayManager.instance.player.icon != null) {
				if(!init_avatar){
					
					Texture2D texture =  GooglePlayManager.instance.player.icon;
					Rect recto = new Rect(0, 0, texture.width, texture.height);
					GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, recto, new Vector2(0.5f, 0.5f), 140);
					init_avatar=true;
				}			
			}
		}
	}

   private void activate_objects(bool activate)
   {
		if (go_name)
		{
			// go_name's active state stands for the whole group, so when it already matches
			// nothing is touched; without go_name, every call reapplies the collider and renderer.
			if (go_name.activeSelf == activate)
			{
				return;
			}	
		}

		GetComponent<BoxCollider2D>().enabled =  activate;
		GetComponent<SpriteRenderer>().enabled = activate;
		if(go_score){go_score.SetActive(activate);}
		if(go_name){go_name.SetActive(activate);}
	}

	private void avatar_player_enable()
	{	
		if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) 
		{	
			if(go_score)
			{
				if(tscore!=Global.score_all_game){
					go_score.GetComponent<TMPro.TextMeshPro>().text=Global.score_all_game.ToString();
					tscore = Global.score_all_game;
				}
			}

			if(!String.IsNullOrEmpty(GooglePlayManager.instance.player.name))
			{
				if(ttype!=Global.typeGame){
				 	ttype = Global.typeGame;
				 	if(go_name)
				 	{
				 		go_name.GetComponent<TMPro.TextMeshPro>().text=GooglePlayManager.instance.player.name;
				 	}
				}
			}
			
		}

		// start_pos acts as an offset from the camera: start_pos (1, 2) with the camera at (10, 0)
		// puts the badge at (11, 2), keeping its own z.
		transform.position = vSetGetVector3(start_pos.x + Camera.main.transform.position.x, start_pos.y + Camera.main.transform.position.y, transform.position.z);
	}

	private Vector3 vSetGetVector3(float x, float y, float z)
   {
       v3Temp.x = x;
       v3Temp.y = y;
       v3Temp.z = z;
       return this.v3Temp;
   }

}
