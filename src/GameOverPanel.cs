/*
 * Exposes six button handlers for a game-over panel, such as restart and home; every one of them,
 * along with Start and Update, has an empty body.
 */
using UnityEngine;

public class GameOverPanel : MonoBehaviour 
{
	#region Unity methods
	void Start () 
	{
	
	}

	void Update () 
	{
	
	}
	#endregion

	public void Restart_Game()
	{

	}

	public void EmailFeedback()
	{

	}

	public void Home()
	{
	
	}

	public void DoubleCoins()
	{
	
	}

	public void RateTheGame()
	{
	
	}

	public void ShareYourHighScore()
	{
	
	}
}//Class
