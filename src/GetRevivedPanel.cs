/*
 * Declares Yes and No handlers for a revive panel; both, like Start and Update, are empty.
 */
using UnityEngine;

public class GetRevivedPanel : MonoBehaviour 
{

	#region Unity methods
	void Start () 
	{
	}

	void Update () 
	{
	
	}
	#endregion

	public void Yes()
	{
	
	}

	public void No()
	{
	}
}//Class
