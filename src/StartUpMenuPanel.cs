/*
 * Runs the start menu. It counts the stored high score up on screen, opens the settings, more
 * options and how-to-play panels, builds a challenge message for sharing, and quits when Escape is
 * released twice within 0.3 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class StartUpMenuPanel : MonoBehaviour {

	public UniversalScript US;

	[Space (10)]
	public GameObject startUpPanel;
	public GameObject settingsPanel, moreOptionsPanel, howToPlayPanl, ChallengeYourFriendPanel;
	public Text challengeText;

	public Text startUpPanelHighScoreText;

	private ButtonAndPanelFunctions bsf;
	private SavingGameData sgd;
	private int exitCount;

	// Use this for initialization
	void Start () {


		bsf = US.GetComponent <ButtonAndPanelFunctions>();
		sgd = US.GetComponent <SavingGameData>();
	
	}
	
	void OnEnable (){
		
		// sgd is also set here because OnEnable runs before Start, and the count-up coroutine
		// reads sgd.highScore.
		sgd = US.GetComponent <SavingGameData>();
		// The coroutine is started by name so that OnDisable can stop it by the same name.
		StartCoroutine ("ShowStartUpHighScore");
	}

	void OnDisable (){
		
		StopCoroutine  ("ShowStartUpHighScore");

	}
	
	
	void Update () {

		// The first release schedules disableDoubleClick to reset the count after 0.3 seconds; a
		// second release before then brings the count to 2, which saves and quits.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			exitCount ++;
			if (!IsInvoking ("disableDoubleClick")) {
				Invoke ("disableDoubleClick", 0.3f); 
			}
		}

		if (exitCount == 2) {
			bsf.SaveLoadSGD ();
			CancelInvoke("disableDoubleClick");
			Application.Quit ();
		}

	}

	void disableDoubleClick(){
		exitCount = 0;
	}

	public void ChallengeYourFriend () {
		challengeText.text = "Your High Score is " + sgd.highScore + ".\nDare Your Friend To Beat Your Score.";
		ChallengeYourFriendPanel.SetActive (true);
	}

	public void ChallengeYourFriend_Ok () {
		ChallengeYourFriendPanel.SetActive (false);

		// The message is stored on US.body just before ShareTheGame is called.
		US.body = "Hi!, I bet you to beat my High Score in Neon Run. My HighScore is " + sgd.highScore
			+ ". You can't beat me I challenge. The game is here https://play.google.com/store/apps/details?id=com.example.neonrun "
			+ " Have fun dear.";
		US.ShareTheGame ();
	}

	public void ChallengeYourFriend_No () {
		ChallengeYourFriendPanel.SetActive (false);
	}

	public void Settings () {
		US.DeactivateOneGameObjectActivateAnotherGameObject (startUpPanel,settingsPanel);
	}

	public void MoreOptions () {
		US.DeactivateOneGameObjectActivateAnotherGameObject (startUpPanel,moreOptionsPanel);
	}

	public void HowToPlay () {
		US.DeactivateOneGameObjectActivateAnotherGameObject (startUpPanel,howToPlayPanl);
	}



	/// <summary>
	/// Advances by one per frame, so a high score of 500 takes 500 frames to show.
	/// </summary>
	IEnumerator ShowStartUpHighScore (){
		startUpPanelHighScoreText.text = "0";
		int tmpScore = 0;
		while (tmpScore < sgd.highScore) {
			tmpScore++;
			startUpPanelHighScoreText.text = tmpScore.ToString ();
			yield return null;
		}

		yield return null;
	}


}
