using UnityEngine;

/// <summary>
/// Eases the main camera toward targetPosition while lerpMove is set.
/// </summary>
public class MainCameraLerpMoveRotate : MonoBehaviour 
{
	public Vector3 targetPosition;
	public bool lerpMove;
	public float lerpSpeed = 2.0f;

	#region Unity methods
	void Update () 
	{
		if (this.lerpMove)
		{
			this.transform.position = Vector3.Lerp (this.transform.position, this.targetPosition, this.lerpSpeed * Time.deltaTime);
			// Within 0.1 it snaps to the target and stops, as GameManager's speed change does.
			if (Vector3.Distance (this.transform.position, this.targetPosition) < 0.1f)
			{
				this.transform.position = this.targetPosition;
				this.lerpMove = false;
			}
		}
	}
	#endregion
}//Class
