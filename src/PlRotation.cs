/*
 * Spins the object about its Y axis each frame in the direction set by rotationType. It also steps
 * the player's display through three layouts, moving the left and right parts apart and showing or
 * hiding the laser wires.
 */
using UnityEngine;

public class PlRotation : MonoBehaviour {
	public RotationType rotationType;
	public GameObject plLeftPart, plRightPart, plLaserWires;
	public float yRotationSpeed = 1f;
	public int plActTypeCon = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The turn rate is yRotationSpeed * 50 degrees per second; left turns positive, right
		// negative, and none leaves the object still.
		if (rotationType == RotationType.left) {
			transform.Rotate(0,(Time.deltaTime * yRotationSpeed) * 50,0);
		}

		if (rotationType == RotationType.right) {
			transform.Rotate(0, -(Time.deltaTime * yRotationSpeed) * 50,0);
		}
	}


	/// <summary>
	/// Applies the layout for the current plActTypeCon, resets rotation, then advances the value
	/// 0→1→2→0, so the default of 1 gives the spread layout on the first call.
	/// </summary>
	public void ChangePlayerDisplayType(){
		if (plActTypeCon == 0) {
			plLeftPart.transform.localPosition = new Vector3 (0, 0, 0);
			plRightPart.transform.localPosition = new Vector3 (0, 0, 0);
			plLaserWires.SetActive (false);
		}

		if (plActTypeCon == 1) {
			plLeftPart.transform.localPosition = new Vector3 (-1, 0, 0);
			plRightPart.transform.localPosition = new Vector3 (1, 0, 0);
			plLaserWires.SetActive (false);
		}

		if (plActTypeCon == 2) {
			plLeftPart.transform.localPosition = new Vector3 (-1, 0, 0);
			plRightPart.transform.localPosition = new Vector3 (1, 0, 0);
			plLaserWires.transform.localScale = new Vector3 (0.5f, 1, 1);
			plLaserWires.SetActive (true);
		}

		transform.rotation = Quaternion.identity;
		plActTypeCon++;
		if (plActTypeCon > 2) {
			plActTypeCon = 0;
		}
	}

	void SetLocalPos (Vector3 a){
	
	}

	public enum RotationType {
		none,left,right
	}
}
