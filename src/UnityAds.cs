/*
 * Wraps Unity Ads: it initializes on start and shows interstitial ads by random chance unless ad
 * removal was bought. It also shows rewarded videos, and a finished one revives the player or
 * doubles coins through ButtonAndPanelFunctions, depending on rewardType.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {
	public RewardType rewardType;

	private ButtonAndPanelFunctions bsf;
	private SavingGameData sgd;

	[SerializeField]
	private string androidGameId = "YOUR_ANDROID_GAME_ID";
	[SerializeField]
	private string iosGameId = "xxxx";

	// Use this for initialization
	void Start () {

		bsf = GetComponent <ButtonAndPanelFunctions> ();
		sgd = GetComponent <SavingGameData> ();

		InitializeAds ();
	}

	public void InitializeAds() {
		string gameId = androidGameId;
		
		// Initializes with androidGameId only when the platform is supported and not yet
		// initialized, so the show methods can call this again whenever no ad is ready.
		if (Advertisement.isSupported && !Advertisement.isInitialized) { // If runtime platform is supported...
			Advertisement.Initialize(gameId); // ...initialize.
		}

	}
	
	public bool IsAdReady() {
		return Advertisement.IsReady("rewardedVideo");
	}
	
	public void ShowAd() {

		if (!sgd.adsRemovedPurchased) {
			if (Advertisement.IsReady()) {

				// Range(0, 2) yields 0 or 1, so about half the calls show an ad.
				int r = Random.Range (0, 2);

				if (r == 0) {
					Advertisement.Show();
					Debug.Log ("Ads Should be shown");
				}

				if (r == 1) {
					return;
				}

			}else{
				InitializeAds ();
			}
		}
	}
	
	public void ShowRewardedAd() {
		if (Advertisement.IsReady("rewardedVideo")) {
			var options = new ShowOptions {resultCallback = HandleShowResult};
			Advertisement.Show("rewardedVideo", options);
		}else {
			Debug.Log ("Ads is not ready, try again.");
			InitializeAds ();
		}
	}
	
	/// <summary>
	/// Only a finished view grants the reward; skipped and failed views just log a message.
	/// </summary>
	private void HandleShowResult(ShowResult result) {
		switch (result)
		{
		case ShowResult.Finished:
			if (rewardType == RewardType.reviveLife) {
				bsf.RevivePlayer ();
			}

			if (rewardType == RewardType.doubleCoins){
				bsf.DoubleCoinsFunctions ();
			}
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}

	public enum RewardType {
		none, reviveLife, doubleCoins
	}

}
