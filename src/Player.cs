/*
 * Controls one of the two fighters. Each frame it walks the player along direction, turns it at x
 * = ±3.5, shows the held or empty-hand sprites and animation for its color, and sets its layer
 * from vertical velocity and hold. Throw launches a pooled hammer, Die scores for the other side
 * and halts input, and falling below y = -3 sends close to Manager.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public string direction = "right";
	public bool run = true;
	public bool hold = true;
	public bool play = true;
	public bool die;
	public bool jump;
	public GameObject BH;
	public GameObject RH;
	public GameObject BJ;
	public GameObject RJ;
	public GameObject GM;
	public GameProjectPool GP;
	public playtype pt;
	public float speed =2;
	public float high = 6;

	// Update is called once per frame
	void Update ()
	{
		// Cancels any rotation that physics applied since the last frame.
		transform.rotation = Quaternion.identity;
		if(run) {
			if (direction == "right") {
				transform.Translate(Vector3.right * speed * Time.deltaTime);
			}
			if(direction == "left") {
				transform.Translate(Vector3.left * speed * Time.deltaTime);
			}
		}

		if(play) {
			if(pt == playtype.blue) {
				if(hold) {
					BJ.SetActive(false);
					BH.SetActive(true);
					GetComponent<tk2dSpriteAnimator>().Play("bluehold");
				}
				if(!hold) {
					BJ.SetActive(true);
					BH.SetActive(false);
					GetComponent<tk2dSpriteAnimator>().Play("blueunhold");
				}
			}
			if(pt == playtype.red) {
				if(hold) {
					RJ.SetActive(false);
					RH.SetActive(true);
					GetComponent<tk2dSpriteAnimator>().Play("redhold");
				}
				if(!hold) {
					RJ.SetActive(true);
					RH.SetActive(false);
					GetComponent<tk2dSpriteAnimator>().Play("redunhold");
				}
			}
		}
		// At each edge the scale flips the sprite and direction reverses, so the player walks back
		// and forth between x = -3.5 and 3.5.
		if(transform.position.x >= 3.5f) {
			transform.localScale = new Vector3(-1,1,0);
			direction = "left";
		}
		if(transform.position.x <= -3.5f) {
			transform.localScale = new Vector3(1,1,0);
			direction = "right";
		}
		// While alive, layers 17 and 11 mean rising and layers 9 and 10 mean falling or resting;
		// in each pair the first is used when holding a hammer.
		if(!die) {
			if(rigidbody2D.velocity.y > 0f) {
				if(hold) {
					gameObject.layer = 17;
				}
				if(!hold) {
					gameObject.layer = 11;
				}
			}
			if(rigidbody2D.velocity.y <= 0f) {
				if(hold) {
					gameObject.layer = 9;
				}
				if(!hold) {
					gameObject.layer = 10;
				}
			}
		}
		if(transform.position.y <= -3) {
			FindObjectOfType<Manager>().SendMessage("close");
		}
	}

	public void Throw() {
		if(GameManager._instance.gameState == GameState.Runing) {
			hold = false;
			GameObject instance = GP.Gain();
			float _x = transform.position.x;
			float _y = transform.position.y;
			float _z = transform.position.z;
			instance.transform.position = new Vector3(_x,_y,_z);
			instance.gameObject.layer = 15;
			// Launch speed is always 8: _xs is random in [0, 8] and _ys = sqrt(64 - _xs²), so _xs
			// = 4.8 gives _ys = 6.4.
			float _xs = Random.Range(0f,8f);
			float _ys = Mathf.Sqrt(64 - Mathf.Pow(_xs,2));
			if(direction == "right") {
				instance.transform.position = new Vector3(_x + 0.25f,_y + 0.1f,_z);
				instance.gameObject.rigidbody2D.velocity = new Vector2(_xs,_ys);
			}
			if(direction == "left") {
				instance.transform.position = new Vector3(_x - 0.25f,_y + 0.1f,_z);
				instance.gameObject.rigidbody2D.velocity = new Vector2(-_xs,_ys);
			}
			if(pt == playtype.blue) {
				instance.GetComponent<Hammer>().color = "blue";
			}
			if(pt == playtype.red) {
				instance.GetComponent<Hammer>().color = "red";
			}
			iTween.RotateBy(instance,new Vector3(0,0,2),1);
			// Layer 13 replaces the 15 set above, and Hammer.Update then moves the hammer to 14
			// while it rises with fly set.
			instance.gameObject.layer = 13;
			instance.GetComponent<Hammer>().fly = true;
			// Setting over lets Manager reactivate a player that close has hidden.
			GM.GetComponent<GameManager>().over = true;
		}
	}

	public void Die() {
		gameObject.rigidbody2D.velocity = new Vector2(0,2);
		gameObject.layer = 11;
		// A dead blue player scores for red and a dead red player scores for blue; GameManager
		// restarts once either score reaches 5.
		if(pt == playtype.blue) {
			GM.GetComponent<GameManager>().red ++;
		}
		if(pt == playtype.red) {
			GM.GetComponent<GameManager>().blue ++;
		}
		die = true;
		FindObjectOfType<Manager>().Start = false;
	}

	public void Jump() {
		if(GameManager._instance.gameState == GameState.Runing) {
			gameObject.rigidbody2D.velocity = new Vector2(0,high);
			GetComponent<tk2dSpriteAnimator>().Stop();
			jump = true;
			play = false;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		// Landing on ground ends the jump and resumes the hold animations, while leaving ground
		// marks the player airborne again.
		if(other.tag == "ground") {
			jump = false;
			play = true;
		}
		// The box collider stays off while the player is inside a D trigger.
		if(other.tag == "D") {
			GetComponent<BoxCollider2D>().enabled = false;
		}
	}	

	void OnTriggerExit2D(Collider2D other) {
		if(other.tag == "ground") {
			jump = true;
		}
		if(other.tag == "D") {
			GetComponent<BoxCollider2D>().enabled = true;
		}
	}
}
