/*
 * Shows a countdown on its Text each time it is enabled. The text is blank for a second, then
 * shows 3, 2, 1 and Go! a second apart, and then the object hides itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ThreeTwoOneGo : MonoBehaviour {

	private Text text;

	// Use this for initialization
	void OnEnable () {

		text = GetComponent <Text> ();
		text.text = string.Empty;

		StartCoroutine (StartNow ());

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator StartNow (){
		yield return new WaitForSeconds (1);
		text.text = "3";
		yield return new WaitForSeconds (1);
		text.text = "2";
		yield return new WaitForSeconds (1);
		text.text = "1";
		yield return new WaitForSeconds (1);
		text.text = "Go!";
		yield return new WaitForSeconds (1);
		gameObject.SetActive (false);


		yield return null;
	}
}
