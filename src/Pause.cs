/*
 * Runs a pause sequence tracked in p. Pua slides End to y = 0, which pauses the game and moves p
 * from 1 to 2. Con then sets p to 3, which resumes the game and slides End to y = -5.5, and
 * reaching that height resets p to 1.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public GameObject End;
	public int p = 1;

	void Update () {
		
		if(End.transform.position.y == 0f && GameManager._instance.gameState == GameState.Runing && p == 1) {
			GameManager._instance.transfromGameState();
			p = 2;
		}
		if(p == 3 && GameManager._instance.gameState == GameState.Pause) {
			GameManager._instance.transfromGameState();
			iTween.MoveTo(End,new Vector3(0f,-5.5f,0f),.25f);
		}
		if(End.transform.position.y == -5.5f) {
			p = 1;
		}
	}	

	void Con() {
		if(p == 2) {
			p = 3;
		}
	}

	void Pua() {
		if(p == 1) {
			iTween.MoveTo(End,new Vector3(0f,0f,0f),0.25f);
		}
	}

}
