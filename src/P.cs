/*
 * Resets a round each time this object is enabled. It activates the pool, places blue at x = -3.5
 * facing right and red at x = 3.5 mirrored to face left, both holding on layer 9, then clears
 * GameManager.over and sets Manager.Start.
 */
using UnityEngine;

public class P : MonoBehaviour
{
	public GameProjectPool GP;
	public Player blue;
	public Player red;
	
	void OnEnable ()
	{
		GP.gameObject.SetActive(true);
		blue.transform.position = new Vector3(-3.5f,0f,0f);
		blue.transform.localScale = new Vector3(1f,1f,1f);
		blue.gameObject.layer = 9;
		blue.hold = true;
		blue.run = true;
		blue.die = false;
		blue.jump = false;
		blue.play = true;
		blue.direction = "right";
		red.transform.position = new Vector3(3.5f,0f,0f);
		red.transform.localScale = new Vector3(-1f,1f,1f);
		red.gameObject.layer = 9;
		red.hold = true;
		red.run = true;
		red.die = false;
		red.jump = false;
		red.play = true;
		red.direction = "left";
		FindObjectOfType<GameManager>().over = false;
		FindObjectOfType<Manager>().Start = true;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}	
}
