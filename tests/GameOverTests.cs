/*
 * Drives runs into game over through the GameTest helpers and checks what follows: the broken
 * player, the revive offer, the game over panel, the counting final score, ad-doubled coins,
 * restart and going home. The ad stub is ready once initialized and reports its chosen result at
 * once, so an assert can follow an ad call directly. Relaunching on the same save folder reads
 * back what the run saved. Asserts that come after s.Wait depend on the order and length of the
 * waits before them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GameOverTests : GameTest
{
	[Fact]
	public void A_wall_breaks_the_player_and_offers_a_revive_when_an_ad_is_ready ()
	{
		StartRun ();
		SpawnAndHit (s.gamePlay.left_walls);
		// The vibration line comes from the Android stub: the getSystemService call returns a
		// bridge object named after that method, and its vibrate call logs
		// "getSystemService.vibrate(100)".
		Assert.True (s.brokenParent.gameObject.activeSelf && s.sm.cantChangeSound.clip.name == "PlDying" && s.sm.cantChangeSound.isPlaying);
		Assert.False (s.player.gameObject.activeSelf);
		Assert.True (Logged ("getSystemService.vibrate(100)"));
		s.Wait (0.3f);
		// A wall speed of 0, 0.3 s after the hit, shows the spawned objects have stopped with the
		// player.
		Assert.Equal ((GameManager.GamePlayState.playerDied, 0f), (s.gm.gamePlayState, s.gm.wallCoinsLaserBoostMoveSpeed));
		// The hit came 3.5 s before this check. The revive panel is up because ads are supported
		// here and the ad stub counts as ready.
		s.Wait (3.2f);
		Assert.True (s.bsf.getRevivedPanel.activeSelf);
		Assert.False (s.bsf.gameOverPanel.gameObject.activeSelf);
	}

	[Fact]
	public void Without_an_ad_the_game_over_panel_shows_and_saves_the_score_and_coins ()
	{
		// With ads switched off, the revive offer never appears (checked below) and the run goes
		// straight to game over.
		Launch (adsSupported: false);
		StartRun ();
		SpawnAndHit (s.gamePlay.left_Coins);
		SpawnAndHit (s.gamePlay.mid_walls);
		int score = s.gm.currentScore;
		s.Wait (4);
		Assert.False (s.bsf.getRevivedPanel.activeSelf);
		Assert.True (s.bsf.gameOverPanel.gameObject.activeSelf && s.bsf.highScoreHappines.activeSelf && s.bsf.shareYourHighScore.activeSelf);
		Assert.False (s.bsf.doubleCoinsButton.activeSelf || s.bsf.rateTheGame.activeSelf || s.bsf.highScoreToShow.activeSelf);
		// The final coin text is "1" because exactly one coin row was spawned and hit before the
		// wall.
		Assert.Equal ((score.ToString (), "1"), (s.gm.finalScoreText.text, s.gm.finalCoinText.text));

		// Relaunching on the same folder reloads the save, so equal values prove they were written
		// at game over.
		SavingGameData saved = Launch ().sgd;
		Assert.Equal ((score, 1), (saved.highScore, saved.coinsLeft));
	}

	[Fact]
	public void The_final_score_counts_up_in_steps_of_a_25th_and_stops_on_the_score ()
	{
		RunIntoAWall ();
		s.gm.currentScore = 1010;
		s.bsf.GetRevived_No ();
		s.Wait (0.1f);
		// A 25th of 1010 is 40.4. After 0.1 s the text shows 40, which is one whole step of the
		// count-up.
		Assert.Equal ("40", s.gm.finalScoreText.text);
		s.Wait (1);
		// After another second the count stops on 1010 exactly and does not overshoot it.
		Assert.Equal ("1010", s.gm.finalScoreText.text);
	}

	[Fact]
	public void A_finished_rewarded_ad_revives_the_player_at_the_speeds_it_had ()
	{
		RunIntoAWall ();
		s.bsf.GetRevived_OK ();
		Assert.Equal ("Congrats! Keep Playing.", s.bsf.notificationText.text);
		Assert.True (s.player.gameObject.activeSelf && s.bsf.threeTwoOne.gameObject.activeSelf);
		Assert.False (s.bsf.getRevivedPanel.activeSelf || s.brokenParent.gameObject.activeSelf);
		s.Wait (5.1f);
		// The countdown has ended, and the wall speed of 20 and road scroll of -4 are back in
		// place instead of staying at 0.
		Assert.Equal ((GameManager.GamePlayState.normal, 20f, -4f), (s.gm.gamePlayState, s.gm.wallCoinsLaserBoostMoveSpeed, s.road.scrollSpeed_Y));
		Assert.True (s.swipe.gameObject.activeSelf);
	}

	[Fact]
	public void Declining_the_revive_shows_the_game_over_panel_and_no_ready_ad_revives_nobody ()
	{
		RunIntoAWall ();
		s.bsf.GetRevived_No ();
		Assert.True (s.bsf.gameOverPanel.gameObject.activeSelf && s.bsf.doubleCoinsButton.activeSelf);
		Assert.False (s.bsf.getRevivedPanel.activeSelf);

		// The relaunch uses the same folder with ads off. Pressing OK then only logs that no ad is
		// ready, and the player stays broken.
		Launch (adsSupported: false);
		StartRun ();
		SpawnAndHit (s.gamePlay.left_walls);
		s.bsf.GetRevived_OK ();
		Assert.True (Logged ("Ads is not ready, try again."));
		Assert.False (s.player.gameObject.activeSelf);
	}

	[Fact]
	public void A_finished_ad_doubles_the_coins_and_a_skipped_or_failed_one_gives_nothing ()
	{
		StartRun ();
		SpawnAndHit (s.gamePlay.left_Coins);
		SpawnAndHit (s.gamePlay.left_walls);
		s.Wait (3.5f);
		s.bsf.GetRevived_No ();
		// Skipped and Failed each leave the coin count at 1 and keep the double-coins button
		// offered.
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed }) {
			Advertisement.reportedResult = result;
			s.bsf.DoubleCoins_byButton ();
			Assert.Equal ((1, "1"), (s.gm.currentNumOfCoins, s.gm.finalCoinText.text));
			Assert.True (s.bsf.doubleCoinsButton.activeSelf);
		}
		// At least one of the two results logged the failure message; this check does not tell
		// which one.
		Assert.True (Logged ("The ad failed to be shown."));

		Advertisement.reportedResult = ShowResult.Finished;
		s.bsf.DoubleCoins_byButton ();
		// A finished ad doubles the one coin to 2, swaps the button for the rate prompt and hides
		// the share prompt.
		Assert.Equal (("2", "Congrats! Coin Doubled."), (s.gm.finalCoinText.text, s.bsf.notificationText.text));
		Assert.True (s.bsf.rateTheGame.activeSelf);
		Assert.False (s.bsf.doubleCoinsButton.activeSelf || s.bsf.shareYourHighScore.activeSelf);
	}

	[Fact]
	public void Restart_after_game_over_saves_and_starts_a_new_run ()
	{
		StartRun ();
		SpawnAndHit (s.gamePlay.left_walls);
		int score = s.gm.currentScore;
		s.Wait (3.5f);
		s.bsf.GetRevived_No ();
		s.bsf.Restart_AfterGameOver ();
		s.Wait (0.2f);
		Assert.False (s.bsf.gameOverPanel.gameObject.activeSelf || s.brokenParent.gameObject.activeSelf);
		Assert.True (s.bsf.threeTwoOne.gameObject.activeSelf && s.player.gameObject.activeSelf);
		// The score text reading "0" 0.2 s after restart shows the new run began from zero.
		Assert.Equal ("0", s.gm.currentScore_Text.text);
		s.Wait (5);
		Assert.Equal (GameManager.GamePlayState.normal, s.gm.gamePlayState);
		// Restarting saved the finished run's score as the high score.
		Assert.Equal (score, Launch ().sgd.highScore);
	}

	[Fact]
	public void Going_home_from_the_pause_panel_resets_the_road_and_saves ()
	{
		StartRun ();
		s.Wait (3);
		int score = s.gm.currentScore;
		s.gamePlay.Pause_byButton ();
		s.Wait (0.2f);
		Material roadMaterial = s.roadFloor.GetComponent<Renderer> ().material;
		// Three seconds of scrolling have moved the road texture offset away from 0; going home is
		// expected to put it back.
		Assert.NotEqual (0f, roadMaterial.GetVector ("_QOffset").x);
		s.bsf.GoHome ();
		Assert.Equal (0f, roadMaterial.GetVector ("_QOffset").x);
		Assert.True (s.bsf.startUpMenuPanel.activeSelf);
		Assert.False (s.gamePlay.gameObject.activeSelf || s.player.gameObject.activeSelf || s.bsf.gamePausePanel.gameObject.activeSelf);
		// Every wall and circle in the pools must end inactive and back at z 0.
		Assert.All (s.gamePlay.left_walls.Concat (s.gamePlay.mid_walls).Concat (s.gamePlay.circles), o => Assert.Equal ((false, 0f), (o.activeSelf, o.transform.localPosition.z)));
		Assert.Equal (score, Launch ().sgd.highScore);
	}
}
