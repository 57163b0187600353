/*
 * Offers resume, restart and home handlers for a pause panel, all with empty bodies.
 */
using UnityEngine;

public class GamePausedPanel : MonoBehaviour 
{
	#region Unity methods

	void Start () 
	{
	}

	void Update () 
	{
	
	}
	#endregion

	public void ResumeGame()
	{
	}

	public void RestartTheGame()
	{

	}

	public void Home()
	{
	
	}
}//Class
