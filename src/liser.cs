/*
 * Grows a laser beam along its local y axis from zero at 120 units per second and hides it once
 * the length passes max_delta. If it touches the hero, it drains energy through the main script
 * and, when energy falls below zero, teleports the hero and clears storage. If it touches an
 * enemy, it damages that enemy and plays a sound. Either hit spawns a 1.5 second effect and resets
 * the beam.
 */
using UnityEngine;

public class liser : MonoBehaviour
{
	public GameObject lunagame;
	public float scaley;
	/// <summary>
	/// At 120 per second the default of 50 lasts about 0.42 seconds, and 100 lasts about 0.83
	/// seconds.
	/// </summary>
	public float max_delta=50;
	public float damage;
	private Vector3 v3Temp;

	void init_obj()
	{
		scaley=0;
		gameObject.transform.localScale=vSetGetVector3(gameObject.transform.localScale.x,0,gameObject.transform.localScale.z);
		gameObject.SetActive(false);
	}
	void OnEnable()
	{
		scaley=0;
		gameObject.transform.localScale=vSetGetVector3(gameObject.transform.localScale.x,0,gameObject.transform.localScale.z);
	}
	void Update () 
	{

		// The y argument adds to scaley before it is used, so the stored length and the scale stay
		// equal.
		gameObject.transform.localScale=vSetGetVector3(gameObject.transform.localScale.x,
		                                               scaley+=120f*Time.deltaTime,
		                                               gameObject.transform.localScale.z);
		
		if(scaley>max_delta)
			init_obj();
		
	}

	
	void OnTriggerEnter2D(Collider2D col) 
	{
		lunageme main_script=lunagame.GetComponent<lunageme>();
		if(col && col.gameObject.name=="mainhero")
		{
			main_script.energey_min_damage(damage, true);
			if(main_script.inter_energy<0)
			{
				main_script.Teleport_hero(0);
				main_script.clear_storage();
			}
			GameObject star=(GameObject)Instantiate(main_script.gameobj[53], vSetGetVector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y,-10f),Quaternion.identity);
			
			Destroy(star,1.5f);
			init_obj();
			
		}
		else if(col && col.gameObject.tag =="enemey")
		{
			col.gameObject.GetComponent<enemey>().min_healt(damage);
			GameObject star=(GameObject)Instantiate(main_script.gameobj[62], vSetGetVector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y,-10),Quaternion.identity);
			
			Destroy(star,1.5f);
			init_obj();
			main_script.play_sound(3);
			
		}
	}

	Vector3 vSetGetVector3(float x,float y, float z)
	{
		v3Temp.x=x;
		v3Temp.y=y;
		v3Temp.z=z;
		return v3Temp;
	}

}
