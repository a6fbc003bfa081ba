/*
 * Steers a projectile toward its target each frame and resolves the hit within 0.2 units. With
 * benemey set, damage goes to the target's enemey component; otherwise it comes out of lunageme's
 * energy, and energy below zero teleports the hero and clears storage. Both paths spawn
 * gameobj[54] at the target for 2 seconds and destroy the rocket, which also destroys itself once
 * the target is gone.
 */
using UnityEngine;

public class roket : MonoBehaviour {
	
	public GameObject target;
	public GameObject lg;
	public float damage;
    public bool benemey;
	private Quaternion qTemp;
	
	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		if(!target)
		{
			Destroy(gameObject);
			return;
		}
		
		gameObject.transform.rotation = Quaternion.LookRotation(gameObject.transform.position - target.transform.position, Vector3.forward);
	    // Only the z and w parts of the look rotation are kept.
	    gameObject.transform.rotation = vSetGetQuatrinon(0, 0, gameObject.transform.rotation.z, gameObject.transform.rotation.w);
        // Moves at 4 units per second; the Vector2 conversion drops z, so the rocket's z becomes
        // 0.
        gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, target.transform.position, 4f * Time.deltaTime);
		
		if(Vector2.Distance(gameObject.transform.position, target.transform.position)<0.2f)
		{
            if (benemey)
            {
                lg.GetComponent<lunageme>().play_sound(5);
                target.GetComponent<enemey>().min_healt(damage);
            }
            else
            {
                lg.GetComponent<lunageme>().energey_min_damage(damage, true);
                lg.GetComponent<lunageme>().play_sound(5);
                if (lg.GetComponent<lunageme>().inter_energy < 0)
                {
                    lg.GetComponent<lunageme>().Teleport_hero(0);
                    lg.GetComponent<lunageme>().clear_storage();
                }
            }
			GameObject ar = Instantiate(lg.GetComponent<lunageme>().gameobj[54],target.transform.position,Quaternion.identity) as GameObject;
			Destroy(ar,2f);
			Destroy(gameObject);
		}
	}
	
	private Quaternion vSetGetQuatrinon(float x, float y, float z, float w)
   {
       qTemp.x = x;
       qTemp.y = y;
       qTemp.z = z;
       qTemp.w = w;
       return this.qTemp;
   }
}
