/*
 * Holds the Start flag that gates player input. It reactivates the player once GameManager.over is
 * set, and close, sent by a falling player, hides the player, recycles any hammer and disables the
 * pool.
 */
using UnityEngine;

public class Manager : MonoBehaviour 
{	
	public bool Start =false;
	public GameObject Player;

	// Update is called once per frame
	void Update ()
	{
		if(!Player.activeSelf && FindObjectOfType<GameManager>().over) {
			Player.SetActive(true);
		}
	}

	void close() {
		Player.SetActive(false);
		Hammer hammer = FindObjectOfType<Hammer>();
		if(hammer != null) {
			FindObjectOfType<GameProjectPool>().Recyle(hammer.gameObject);
		}
		FindObjectOfType<GameProjectPool>().gameObject.SetActive(false);
	}
}
