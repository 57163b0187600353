using UnityEngine;

public class Resseter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Anything entering this trigger keeps its local x and y, has z set to 0, and is deactivated.
	/// </summary>
	void OnTriggerEnter (Collider other){
		other.transform.localPosition = new Vector3 (other.transform.localPosition.x, other.transform.localPosition.y,0);
		other.gameObject.SetActive(false);

	}
}
