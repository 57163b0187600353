using UnityEngine;

public class ScoreIncreaser : MonoBehaviour {

	public UniversalScript US;
	private GameManager gm;

	// Use this for initialization
	void Start () {

		// GameManager is looked up on the object that holds US, not on this object.
		gm = US.GetComponent <GameManager> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other){

		if (other.tag == "Wall") {
		}
	}

}
