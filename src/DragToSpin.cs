/*
 * Turns a pointer swipe on a UI element into a decaying spin of the player sphere about its
 * vertical axis. A short release counts as a tap and changes the player's display type instead.
 * Only the pointer that went down first is tracked until it lifts.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class DragToSpin : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler {

	public GameObject plSphere;
	public PlRotation plRotation;
	public float smoothing;
	public float rotateFactor = 1.0f;
	public enum RotationType
	{
		none,left,right
	}
	public RotationType rotationType;
	bool rotate = false;
	Vector2 origin;
	public Vector2 direction;
	Vector2 smoothDirection;
	bool touched = false;
	int pointerID;
	void Awake () {
		direction = Vector2.zero;
		touched = false;
	}

	void Update () {
		if (rotate)
		{
			
			if (rotationType == RotationType.left)
			{
				plSphere.transform.Rotate(0.0f,Time.deltaTime * rotateFactor * 50.0f,0.0f);
			}
			
			if (rotationType == RotationType.right)
			{
				plSphere.transform.Rotate(0.0f,Time.deltaTime * -rotateFactor * 50.0f,0.0f);
			}
			
			if (rotateFactor < 0.1f)
			{
				rotate = false;
			}
			
			// Each frame the spin speed (factor × 50 degrees per second) eases toward 0, and the
			// spin stops once the factor drops below 0.1.
			rotateFactor = Mathf.Lerp(rotateFactor,0.0f,Time.deltaTime);
		}
	}



	public void OnPointerDown (PointerEventData data) {
		
		if (!touched)
		{
			touched = true;
			
			rotate = false;
			
			pointerID = data.pointerId;
			
			origin = data.position;
		}
	}

	public void OnDrag (PointerEventData data) {
		if (data.pointerId == pointerID)
		{	
		}
	}

	public void OnPointerUp (PointerEventData data) {
		if (data.pointerId == pointerID)
		{	
			direction = data.position;
			
			// A 120-pixel horizontal drag gives factor 2. A drag under 60 px counts as a tap,
			// exactly 60 px does nothing, and the factor is capped at 50.
			rotateFactor = Mathf.Abs(direction.x - origin.x) / 60.0f;
			
			if (rotateFactor < 1.0f)
			{
				plRotation.ChangePlayerDisplayType();
			}
			
			if (rotateFactor > 1.0f)
			{
				if (rotateFactor > 50.0f)
				{
					rotateFactor = 50.0f;
				}
				
				if (direction.x > origin.x)
				{
					// A rightward drag spins with a negative angle, a leftward drag with a
					// positive one.
					rotationType = RotationType.right;
				}
				
				if (direction.x < origin.x)
				{
					rotationType = RotationType.left;
				}
				
				rotate = true;	
			}
			
			direction = Vector3.zero;
			touched = false;
		}
	}
	
	public Vector2 GetDirection()
	{
		smoothDirection = Vector2.MoveTowards(smoothDirection,direction,smoothing);
		return smoothDirection;
	}
}
