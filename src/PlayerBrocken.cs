/*
 * Each time the object is enabled, it re-enables its BoxCollider and picks a uniform scale from
 * 0.2 to 1. It then applies one random angle, from -90 to 90 degrees, to all three axes.
 */
using UnityEngine;

public class PlayerBrocken : MonoBehaviour 
{
	private BoxCollider boxCollider;

	#region Unity methods
	void OnEnable ()
	{
		this.boxCollider = this.GetComponent<BoxCollider> ();
		this.boxCollider.enabled = true;

		float ranScale = Random.Range (0.2f, 1f);
		this.transform.localScale = new Vector3 (ranScale, ranScale, ranScale);

		float randomRotation = Random.Range (-90, 90f);
		this.transform.rotation = Quaternion.Euler (randomRotation, randomRotation, randomRotation);
	}

	void Update () 
	{

	}
	#endregion
}//Class
