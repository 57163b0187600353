/*
 * On start, hides the broken parts and puts them back at their parent's origin, then a coroutine
 * shows them all again about 0.01 seconds later.
 */
using UnityEngine;
using System.Collections;

public class PlayerBrokensParent : MonoBehaviour {

	public GameObject[] brokenParts;

	// Use this for initialization
	void Start () {
	
		foreach (GameObject brokenPart in brokenParts) {
			brokenPart.SetActive(false);
			brokenPart.transform.localPosition = new Vector3 (0,0,0);
		}

		StartCoroutine (ActivateBrockenParts ());


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator ActivateBrockenParts (){

		yield return new WaitForSeconds (0.01f);
		foreach (GameObject brokenPart in brokenParts) {
			brokenPart.SetActive(true);
		}
	}
}
