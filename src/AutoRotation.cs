using UnityEngine;

/// <summary>
/// Spins this object about x every frame; Roatation_x 0 stops it.
/// </summary>
public class AutoRotation : MonoBehaviour 
{
	public float Roatation_x;

	#region Unity methods
	void Update () 
	{
		// The factor of 50 is the one PlRotation and RotatingBG_CirclesTriangleEtc use.
		this.transform.Rotate (Time.deltaTime * this.Roatation_x * 50, 0, 0);
	}
	#endregion
}//Class
