/*
 * Fills the object's BoxCollider2D area with a scrolling star field. Start spawns numStar stars in
 * each of three sizes at random points in the zone as children, with an optional sorting order.
 * Update moves each child toward the zone's left edge at a speed picked by its scale, so larger
 * stars move faster. A star that comes within 0.1 units of that edge is wrapped to the right edge.
 */
using UnityEngine;

public class starsky : MonoBehaviour 
{
public GameObject star;
public int numStar;
public float speedStar = 4f;
public float ScaleStar = 1f;
private Vector2 size_zona_star;
private Vector3 target;
private Vector3 start;
public int layer=0;
private Vector3 v3Temp;

private Vector3 vSetVector3(float x, float y, float z)
   {
       v3Temp.x = x;
       v3Temp.y = y;
       v3Temp.z = z;
       return this.v3Temp;
   }

// Use this for initialization
void Start () 
{
	size_zona_star = GetComponent<BoxCollider2D>().size;
	// target.x and target.y are the left and bottom edges of the zone.
	target.x = transform.position.x-size_zona_star.x*0.5f;
	target.y = transform.position.y-size_zona_star.y*0.5f;
	GameObject star_copy;
	// Each pass spawns three stars, so the zone holds 3 × numStar; a zero or negative numStar
	// spawns none.
	for(int i=0;i<numStar;i++)
	{
		star_copy = Instantiate(star,vSetVector3(target.x+Random.value*size_zona_star.x,target.y+Random.value*size_zona_star.y, transform.position.z),Quaternion.identity) as GameObject;
		star_copy.transform.parent = transform;
		star_copy.transform.localScale = vSetVector3(0.09f*ScaleStar, 0.09f*ScaleStar, 0.09f*ScaleStar);
		if(layer>0){
			star_copy.GetComponent<SpriteRenderer>().sortingOrder = layer;
		}
		
		star_copy = Instantiate(star,vSetVector3(target.x+Random.value*size_zona_star.x,target.y+Random.value*size_zona_star.y, transform.position.z),Quaternion.identity) as GameObject;
		star_copy.transform.parent = transform;
		star_copy.transform.localScale = vSetVector3(0.15f*ScaleStar, 0.15f*ScaleStar, 0.15f*ScaleStar);
		if(layer>0){
			star_copy.GetComponent<SpriteRenderer>().sortingOrder = layer;
		}

		star_copy = Instantiate(star,vSetVector3(target.x+Random.value*size_zona_star.x,target.y+Random.value*size_zona_star.y, transform.position.z),Quaternion.identity) as GameObject;
		star_copy.transform.parent = transform;
		star_copy.transform.localScale = vSetVector3(0.2f*ScaleStar, 0.2f*ScaleStar, 0.2f*ScaleStar);
		if(layer>0){
			star_copy.GetComponent<SpriteRenderer>().sortingOrder = layer;
		}
	}
}

// Update is called once per frame
void Update () 
{
	float speed;
	
	// Only the left edge is refreshed each frame, so the zone follows the object horizontally
	// while target.y keeps its Start value.
	target.x = transform.position.x-size_zona_star.x*0.5f;

	foreach(Transform child in transform)
	{
		speed = speedStar*Time.deltaTime;
		
		// Thresholds sit between the spawn sizes: with ScaleStar 1, 0.09 stars move at speedStar,
		// 0.15 at 1.5× and 0.2 at 3×, while children from 0.21 up to 8 × ScaleStar spin in place.
		if(child.localScale.x< 0.14f*ScaleStar )
		{
			child.transform.position = Vector3.MoveTowards(child.transform.position, vSetVector3(target.x,child.transform.position.y,child.transform.position.z), speed);
		}else if(child.localScale.x<0.17f*ScaleStar){
			child.transform.position = Vector3.MoveTowards(child.transform.position, vSetVector3(target.x,child.transform.position.y,child.transform.position.z),speed*1.5f);
		}else if(child.localScale.x<0.21f*ScaleStar){
			child.transform.position = Vector3.MoveTowards(child.transform.position, vSetVector3(target.x,child.transform.position.y,child.transform.position.z),speed*3);
		}else if(child.localScale.x<8f*ScaleStar){
			child.transform.Rotate(Vector3.back*speed*100);
			
		}
		
		if(Mathf.Abs(child.transform.position.x-target.x)<0.1f)
		{
			// Wrapping adds the zone width, moving a star from the left edge to the right one, and
			// each wrap also raises z by that frame's step.
			child.transform.position = vSetVector3(target.x+size_zona_star.x,child.transform.position.y,  child.transform.position.z+speed);
		}
	}
}
}
