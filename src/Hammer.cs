/*
 * Drives one thrown projectile. It bounces between x = -3.5 and 3.5 and picks its physics layer by
 * flight phase: 14 while rising in flight, 12 while falling, and 13 once grounded, which wins
 * because it is assigned last. Touching ground turns it into a pickup. An empty-handed player
 * touching a grounded hammer recycles it and holds again, and a flying hammer that touches the
 * opposing color's player recycles itself and kills that player.
 */
using UnityEngine;

public class Hammer : MonoBehaviour
{	
	public string color;
	public bool fly;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
 		if(transform.position.x >= 3.5f) {
 			gameObject.rigidbody2D.velocity = new Vector2(-1,0);
		}
		if(transform.position.x <= -3.5f) {
			gameObject.rigidbody2D.velocity = new Vector2(1,0);
		}
		if(rigidbody2D.velocity.y > 0f && fly) {
			gameObject.layer = 14;
		}
		if(rigidbody2D.velocity.y <= 0f) {
			gameObject.layer = 12;
		}
		if(color == "ground")
		{
			gameObject.layer = 13;
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "ground")
		{
			color = "ground";
			fly = false;
		}
		if(other.tag == "Player")
		{
			if(color == "ground" && !other.GetComponent<Player>().hold) {
				FindObjectOfType<GameProjectPool>().Recyle(this.gameObject);
				other.GetComponent<Player>().hold = true;
			}
			if(color == "red" && other.GetComponent<Player>().pt == playtype.blue && fly) {
				FindObjectOfType<GameProjectPool>().Recyle(this.gameObject);
				other.SendMessage("Die");
			}
			if(color == "blue" && other.GetComponent<Player>().pt == playtype.red && fly) {
				FindObjectOfType<GameProjectPool>().Recyle(this.gameObject);
				other.SendMessage("Die");
			}
		}
		// The polygon collider is off while inside a D trigger and comes back on when the hammer
		// leaves it.
		if(other.tag == "D")
		{
			GetComponent<PolygonCollider2D>().enabled = false;
		}
	} 
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag == "Player")
		{
			fly = true;
		}		
		if(other.tag == "D")
		{
			GetComponent<PolygonCollider2D>().enabled = true;
		}
	} 
}
