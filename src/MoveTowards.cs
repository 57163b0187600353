/*
 * Moves its object toward negative z each frame at GameManager's shared speed, but only in the
 * normal play state. In every other state the object stays where it is.
 */
using UnityEngine;

public class MoveTowards : MonoBehaviour 
{
	public UniversalScript US;
	
	#region private variables
	private GameManager gm;
	#endregion
	
	#region Unity methods
	void Start () 
	{
		this.gm = US.GetComponent<GameManager>();
	}
	
	void Update () 
	{
		if (this.gm.gamePlayState == GameManager.GamePlayState.normal)
		{
			this.transform.Translate(Vector3.back * Time.deltaTime * this.gm.wallCoinsLaserBoostMoveSpeed);
		}
	}
	#endregion
}//Class
