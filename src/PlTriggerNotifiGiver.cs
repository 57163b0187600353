/*
 * Passes every trigger collider that enters this object on to player.TriggerEvent.
 */
using UnityEngine;

public class PlTriggerNotifiGiver : MonoBehaviour {
	
	
	public Player player;
	public bool laserCheck;

	// Use this for initialization
	void Start () {
		
	}


	void OnTriggerEnter (Collider other){
			player.TriggerEvent (other);
	}
	
}
