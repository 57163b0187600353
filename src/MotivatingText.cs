/*
 * Each time the object is enabled, it puts one of six fixed praise strings, picked at random, into
 * its attached Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MotivatingText : MonoBehaviour
{
	private Text text;
	private string[]textValues = {"AWESOME!", "GOOD JOB!", "KEEP GOING!", "GREAT!","NICE!", "BRAVOOO!" };

	#region Unity methods
	void OnEnable()
	{
		this.text = this.GetComponent<Text>();
		this.text.text = textValues[Random.Range(0,textValues.Length)] ;
	}

	void Update () 
	{

	}
	#endregion
}//Class
