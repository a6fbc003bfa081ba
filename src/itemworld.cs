/*
 * Every other frame, culls, activates and drives the children of a scene container held by the
 * main lunageme script, judged by their distance from the hero. When a zero-length raycast at an
 * item's position hits a collider whose transform sits exactly at gameobj[13]'s position, pickups
 * are collected. Enemies in range are slowed, damaged, fire lasers or rockets, drain energy and
 * compete to become the locked target. After the loop it syncs the target health panel and the
 * push effects, halving hero speed while a type 4 enemy is close. The whole pass runs between
 * lock_control and unlock_control on the main script.
 */
using UnityEngine;

public class itemworld : MonoBehaviour {

	public GameObject[] objecscena;
	private Vector3 v3Temp;
	private Quaternion qTemp;
	private Color cTemp;
	/// <summary>
	/// Hero speed saved before a type 4 enemy halves it, written back when the push effect ends.
	/// </summary>
	private float push_speed;
	private float min_distance;
	/// <summary>
	/// Last health shown in the target panel; -1 means none, so the next comparison against a real
	/// health forces a redraw.
	/// </summary>
	private float pre_healt;

	private int optimize;
	void Start()
	{
		pre_healt=-1;
		optimize=0;
	}

	void Update () 
	{
		optimize++;
		// The counter is advanced before the parity test, so the first frame (1) runs the logic
		// and every even frame returns at once; the rates below count each run as two frames.
		if(optimize%2==0) return;
		int push_take=0;
		GameObject hero=objecscena[0].GetComponent<lunageme>().gameobj[8];
		GameObject pbitem=objecscena[0].GetComponent<lunageme>().gameobj[47];

		lunageme mainscript=objecscena[0].GetComponent<lunageme>();
		mainscript.lock_control();
		// Starts above the 5 unit target range, so the first enemy found under 5 always becomes a
		// candidate.
		min_distance=100;
		// The previous target is kept to detect a change after the loop, and the field is cleared
		// so only enemies found in this pass can hold it.
		Transform prev_enemey_target=mainscript.enemey_target;
		mainscript.enemey_target=null;
		foreach (Transform itemobj in pbitem.transform)
		{
			if(itemobj.name==pbitem.name) continue;
			// Children outside a 5.5 by 10 box around the hero fall through to the deactivation at
			// the end of the loop.
			if(Mathf.Abs(hero.transform.position.x - itemobj.position.x)<5.5f)
			{
				if(Mathf.Abs(hero.transform.position.y - itemobj.position.y)<10)
				{
					if(itemobj.name=="nlodead")
					{
						if(!itemobj.gameObject.activeSelf)
							itemobj.gameObject.SetActive(true);
						continue;
					}
					// The item's own collider goes off first, so the point raycast reports
					// whatever else overlaps the item rather than the item itself.
					itemobj.GetComponent<CircleCollider2D>().enabled=false;
					RaycastHit2D hit = Physics2D.Raycast(itemobj.position, Vector2.zero);
					// Enemies are always re-enabled; other items only when nothing overlaps them,
					// so a covered pickup keeps its collider off.
					if(itemobj.name=="enemey")
					{
						itemobj.gameObject.SetActive(true);
						itemobj.GetComponent<CircleCollider2D>().enabled=true;
					}
					else if(!hit) 
					{
						itemobj.gameObject.SetActive(true);
						itemobj.GetComponent<CircleCollider2D>().enabled=true;
					}
					if(hit && hit.transform.position==mainscript.gameobj[13].transform.position)
					{
						if(itemobj.name=="glaz")
						{
							// Each pickup spawns an effect that lasts 1.5 seconds, destroys itself
							// and reports a quest id.
							GameObject star=(GameObject)Instantiate(mainscript.gameobj[48], hit.transform.position,Quaternion.identity);
							Destroy(star,1.5f);
							Destroy(itemobj.gameObject);
							quest.QuestAcept(256);
						}
						else if(itemobj.name=="gel3")
						{
							GameObject star=(GameObject)Instantiate(mainscript.gameobj[48], hit.transform.position,Quaternion.identity);
							
							Destroy(star,1.5f);
							Destroy(itemobj.gameObject);

							mainscript.inter_energy+=25f;
							mainscript.play_sound(2);
							mainscript.gameobj[38].GetComponent<Animator>().Play(Animator.StringToHash("energyup"));

							star=(GameObject)Instantiate(mainscript.gameobj[18], hit.transform.position,Quaternion.identity);
							star.transform.FindChild("mineratext").GetComponent<TMPro.TextMeshPro>().text= Global.mineral9[Global.Select_Language];
							Destroy(star,1.5f);
							quest.QuestAcept(255);
						}
						else if(itemobj.name=="teleport")
						{
							mainscript.Teleport_hero(0);
						}
						
					}
					else if(itemobj.name=="enemey")
					{
						itemobj.GetComponent<enemey>().stop=false;
						float distance=Vector3.Distance(mainscript.gameobj[13].transform.position, itemobj.position);
						if(distance<4 && Global.upgrade_add_game[3]>0)
						{
							// Damage per run is doubled over deltaTime because the logic runs only
							// every other frame.
							itemobj.GetComponent<enemey>().min_healt(mainscript.damage_monster[0]*Time.deltaTime*2);
						}
						if(distance<5 && Global.upgrade_add_game[4]>0)
						{
							itemobj.GetComponent<enemey>().speed=0.2f;
							itemobj.GetComponent<enemey>().transform.FindChild("main").GetComponent<SpriteRenderer>().color=vSetColor(0.5f,0.8f,1f,0.8f);

						}
						else
						{
							if(itemobj.GetComponent<enemey>().speed<0.5f)
								itemobj.GetComponent<enemey>().transform.FindChild("main").GetComponent<SpriteRenderer>().color=vSetColor(1f,1f,1f,1f);
							itemobj.GetComponent<enemey>().speed=1;
						}

						// The nearest enemy within 5 wins; on equal distances the first in child
						// order keeps it.
						if(distance<5 && min_distance>distance)
						{
							min_distance=distance;
							mainscript.enemey_target=itemobj;
						}
						if(itemobj.GetComponent<enemey>().id_enemey==0)
						{
							if(distance<3)
							{
								// push_take ends as the kind of the last close enemy in child
								// order, and that value picks the effect after the loop.
								push_take=1;
								if(mainscript.inter_energy>5)
									mainscript.energey_min_damage(mainscript.damage_monster[0]*Time.deltaTime*2, false);
							}

						}
						else if(itemobj.GetComponent<enemey>().id_enemey==4)
						{
							if(distance<5)
							{
								push_take=4;
								if(mainscript.inter_energy>5)
									mainscript.energey_min_damage(mainscript.damage_monster[4]*Time.deltaTime*2, false);
							}

						}
						else if(itemobj.GetComponent<enemey>().id_enemey==1 || itemobj.GetComponent<enemey>().id_enemey==2)
						{
							if(( distance<2.5f && itemobj.GetComponent<enemey>().id_enemey==1 )
							   || ( distance<3.5f && itemobj.GetComponent<enemey>().id_enemey==2))
							{
								push_take=2;
								Transform laser=itemobj.FindChild("main").FindChild("laser");
								if(itemobj.GetComponent<enemey>().id_enemey==2){
									laser.GetComponent<liser>().max_delta=100f;
								}
								
								itemobj.GetComponent<enemey>().stop=true;
								mainscript.create_laser_attack(laser, mainscript.gameobj[8].transform,mainscript.damage_monster[itemobj.GetComponent<enemey>().id_enemey]);
							}
						}
						else if(itemobj.GetComponent<enemey>().id_enemey==3 )
						{
							// creat_rocket acts as a cooldown: it must read exactly 0 to fire and
							// is set to 2.5 after a launch.
							if(distance<4 && itemobj.GetComponent<enemey>().creat_rocket==0)
							{
								GameObject roket=mainscript.creat_roketa(itemobj, mainscript.gameobj[8], false);
								roket.GetComponent<roket>().damage=mainscript.damage_monster[itemobj.GetComponent<enemey>().id_enemey];
								itemobj.GetComponent<enemey>().creat_rocket=2.5f;
							}
						}
					}
					continue;
				}
			}
			if(itemobj.gameObject.activeSelf)
			{
				itemobj.gameObject.SetActive(false);
			}
		}
		if(mainscript.enemey_target)
		{
			// Redraws only when the panel is hidden or health differs from the last shown value.
			if(!mainscript.gameobj[60].activeSelf  || pre_healt!= mainscript.enemey_target.GetComponent<enemey>().healt)
			{
				int id_target=mainscript.enemey_target.GetComponent<enemey>().id_enemey;
				for (int i = 0; i < mainscript.enemeytarget.Length; i++)
				{
					if(i!=id_target)
					{
						mainscript.enemeytarget[i].SetActive(false);
					}
					
				}
				mainscript.enemey_target.FindChild("target").gameObject.SetActive(true);
				mainscript.enemeytarget[id_target].SetActive(true);
				mainscript.gameobj[60].SetActive(true);
				pre_healt=mainscript.enemey_target.GetComponent<enemey>().healt;
				mainscript.gameobj[61].GetComponent<TMPro.TextMeshPro>().text= string.Format("{0}%",pre_healt);
			}

		}
		// When the target switches from one enemy to another, this clears what the block above
		// just showed and resets pre_healt, so the next run redraws it.
		if(prev_enemey_target && prev_enemey_target!=mainscript.enemey_target)
		{
			for (int i = 0; i < mainscript.enemeytarget.Length; i++)
			{
				mainscript.enemeytarget[i].SetActive(false);
			}
			
			prev_enemey_target.FindChild("target").gameObject.SetActive(false);

			mainscript.gameobj[60].SetActive(false);
			pre_healt=-1;

		}
		// On the run a target is first found the panel is hidden again here; it shows from the
		// next run, since it is then inactive.
		if(!prev_enemey_target )
		{
			mainscript.gameobj[60].SetActive(false);
		}
		if(push_take==1 || push_take==4 || push_take==2)
		{
			if(!mainscript.gameobj[50].activeSelf && push_take==1)
				mainscript.gameobj[50].SetActive(true);
			// The inactive check makes the halving happen once per activation: for example, speed
			// 4 is saved and becomes 2.
			if(!mainscript.gameobj[51].activeSelf && push_take==4)
			{
				mainscript.gameobj[51].SetActive(true);
				mainscript.gameobj[52].GetComponent<SpriteRenderer>().color=vSetColor(0f,0.9f,1f,1f);
				push_speed=mainscript.hero_speed;
				mainscript.hero_speed=mainscript.hero_speed*0.5f;
			}
			mainscript.gameobj[38].GetComponent<Animator>().Play(Animator.StringToHash("energyup"));
			
		}
		else 
		{
			if(mainscript.gameobj[50].activeSelf)
				mainscript.gameobj[50].SetActive(false);
			// Speed is written back only here, when no close enemy set push_take.
			if(mainscript.gameobj[51].activeSelf)
			{
				mainscript.gameobj[51].SetActive(false);
				mainscript.gameobj[52].GetComponent<SpriteRenderer>().color=vSetColor(1f,1f,1f,1f);
				mainscript.hero_speed=push_speed;
			}
		}
		
		mainscript.unlock_control();
	}

	/// <summary>
	/// Fills a reused field and returns it by value, so each caller gets its own copy.
	/// </summary>
	Color vSetColor(float r,float g,float b,float a)
	{
		cTemp.r=r;
		cTemp.g=g;
		cTemp.b=b;
		cTemp.a=a;
		return cTemp;
	}
	Quaternion vSetGetQuatrinon(float x,float y,float z,float w)
	{
		qTemp.x=x;
		qTemp.y=y;
		qTemp.z=z;
		qTemp.w=w;
		return qTemp;
	}
	Vector3 vSetGetVector3(float x,float y, float z)
	{
		v3Temp.x=x;
		v3Temp.y=y;
		v3Temp.z=z;
		return v3Temp;
	}
}
