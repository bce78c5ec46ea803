/*
 * Holds the match score and pause state. Each frame it copies the blue and red scores into their
 * text meshes. Once either score reaches 5, it slides that side's win panel in and calls restart,
 * which clears Manager.Start, fades W in and reloads scene 0 one second later. Pausing works
 * through Time.timeScale, and Escape quits the app.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{	
	/// <summary>
	/// Set in Awake; Player and Pause read gameState through it.
	/// </summary>
	public static GameManager _instance;

	public GameObject soundon, soundoff;
	public GameObject Camera;
	public GameObject BW;
	public GameObject RW;
	public GameObject W;
	
	public float red, blue;
	public tk2dTextMesh bluescore;
	public tk2dTextMesh redscore;
	public bool over;

	public GameState gameState = GameState.Runing;

	void Awake()
	{
		Input.multiTouchEnabled = true;
		_instance = this;
	}

	void Update ()
	{
		bluescore.text = blue.ToString();
		redscore.text = red.ToString();

		if(blue >=5) {
			iTween.MoveTo(BW,new Vector3(0f,0f,0f),.5f);
			restart();
		}
		
		if(red >=5) {	
			iTween.MoveTo(RW,new Vector3(0f,0f,0f),.5f);
			restart();
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}

	public void transfromGameState() {
		if(gameState == GameState.Runing) {
			pauseGame();
		} else if(gameState == GameState.Pause) {
			continueGame();
		}
	}

	public void pauseGame() {
		Time.timeScale = 0;
		gameState = GameState.Pause;
	}

	public void continueGame() {
		Time.timeScale = 1;
		gameState = GameState.Runing;
	}

	void Soundoff() {
		soundon.SetActive(false);
		soundoff.SetActive(true);
		Camera.audio.Stop();
	}

	void Soundon() {
		soundon.SetActive(true);
		soundoff.SetActive(false);
		Camera.audio.Play();
	}

	public void restart() {
		// Time is set back to normal speed so that the fade and the delayed Invoke still run if
		// the game was paused.
		Time.timeScale = 1f;
		FindObjectOfType<Manager>().Start = false;
		iTween.ColorTo(W,iTween.Hash("a", 1f, "time", 1f));
		Invoke("re",1f);
	}

	void re() {
		Application.LoadLevel(0);
	}

}
