/*
 * Fades W out at scene start, then waits for OP to move the title to exactly y = -0.25. At that
 * height the title slides up, B and PB move into place, Manager.Start is set, and the P and GP
 * objects are activated.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {

	public GameObject Tital;
	public GameObject W;
	public GameObject P;
	public GameObject GP;
	public GameObject B;
	public GameObject PB;
	// Use this for initialization
	void Start () {
		iTween.ColorTo(W,iTween.Hash("a", 0, "time", 1f));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Tital.transform.position.y == -0.25f) {
			iTween.MoveTo(Tital,new Vector3(0f,5.5f,0f),0.5f);
			iTween.MoveTo(B,new Vector3(0f,0f,0f),1f);
			iTween.MoveTo(PB,new Vector3(-4.4f,2.4f,0f),1f);
			FindObjectOfType<Manager>().Start = true;
			P.SetActive(true);
			GP.SetActive(true);
		}
	}

	void OP() {
		iTween.MoveTo(Tital,new Vector3(0f,-0.25f,0f),0.25f);
	}
}
