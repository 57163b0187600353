/*
 * Turns a single-pointer swipe into one player move. The press position is saved, and on release
 * the longer axis of travel picks Right, Left, Up or Down.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SwipeToControlPlayer : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler {

	public Player player;
	
	public float smoothing;
	public float xDistance;
	public float yDistance;
	
	private Vector2 origin;
	public  Vector2 direction;
	private Vector2 smoothDirection;
	private bool touched;
	private int pointerID;
	
	void Awake () {
		direction = Vector2.zero;
		touched = false;
	}

	void Update () {

	}

	
	public void OnPointerDown (PointerEventData data) {
		// Later pointers are ignored until the first one is released.
		if(!touched) {
			touched = true;
			pointerID = data.pointerId;
			origin = data.position;	
			xDistance = 0;
			yDistance = 0;
		}
	}
	
	public void OnDrag (PointerEventData data) {
		if (data.pointerId == pointerID) {
			
		}
	}
	
	public void OnPointerUp (PointerEventData data) {
		if(data.pointerId == pointerID) {
			direction = data.position;

			xDistance = Mathf.Abs (direction.x - origin.x);
			yDistance = Mathf.Abs (direction.y - origin.y);

			// Example: a press at (100,100) and release at (160,120) give x 60 and y 20, so Right
			// is called. Travel of 2 pixels or less, or equal x and y travel, calls nothing.
			if (xDistance > yDistance) {
				if (xDistance > 2) {
					if (direction.x > origin.x) {
						player.Right ();
					}

					if (direction.x < origin.x) {
						player.Left ();
					}
				}
			}



			if (yDistance > xDistance) {
				if (yDistance > 2){
					if (direction.y > origin.y) {
						player.Up ();
					}

					if (direction.y < origin.y) {
						player.Down ();
					}
				}
			}

			direction = Vector3.zero;


			touched = false;
		}
	}
	
	/// <summary>
	/// Moves toward direction by at most smoothing per call; since direction is zeroed on release,
	/// the result then eases back toward zero.
	/// </summary>
	public Vector2 GetDirection () {
		smoothDirection = Vector2.MoveTowards(smoothDirection, direction, smoothing);
		return smoothDirection;
	}
}
