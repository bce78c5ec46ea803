/*
 * Relays Hit and Jump to the player only while Manager.Start is set and the player is alive; Hit
 * also needs a held hammer, and Jump needs an empty hand and no jump already underway.
 */
using UnityEngine; 

public class ButtonAction : MonoBehaviour 
{ 
	public buttontype bt; 
	public Player player; 
	public GameObject manager; 
	
	void Hit() 
	{
		if(manager.GetComponent<Manager>().Start && !player.die && player.hold) {
			player.SendMessage ("Throw"); 
		}
	} 
	
	void Jump () 
	{ 
		if(manager.GetComponent<Manager>().Start && !player.die && !player.hold && !player.jump) {
			player.SendMessage ("Jump"); 
		}
	} 
} 
