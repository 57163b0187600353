/*
 * Rotates a background object at its set per-axis speeds, choosing a direction at random each time
 * it is enabled.
 */
using UnityEngine;

public class RotatingBG_CirclesTriangleEtc : MonoBehaviour {

	public bool rotate;
	public float Roatation_x, Rotation_y, Rotation_z;
	private int rand;

	public float timeFromLevelLoaded = 1;

	// Use this for initialization
	void OnEnable () {
		// The integer overload of Range excludes the top value, so rand is 1 (forward) or 2
		// (reverse).
		rand = Random.Range (1, 3);
	}
	
	// Update is called once per frame
	void Update () {


		if (rotate) {
			// Rotation waits until timeFromLevelLoaded seconds into the level, which is 1 by
			// default.
			if (Time.timeSinceLevelLoad > timeFromLevelLoaded){
			if (rand == 1) {
				transform.Rotate (Time.deltaTime * Roatation_x * 50, Time.deltaTime * Rotation_y * 50, Time.deltaTime * Rotation_z * 50);
			}
			if (rand == 2) {
				transform.Rotate (Time.deltaTime * -Roatation_x * 50, Time.deltaTime * -Rotation_y * 50, Time.deltaTime * -Rotation_z * 50);

			}
			}
		}
		}
}
