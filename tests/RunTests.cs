/*
 * Drives whole runs through the public game objects and checks what a player would see. The runs
 * cover the countdown, spawning, scoring, speed steps, swipes, coins, the laser boost and pause.
 * Each test starts from the start-up menu, either directly or through StartRun, advances simulated
 * time, and then reads the score, speeds, positions, sound clip names and material values. Tests
 * that need a specific obstacle call SpawnAndHit instead of waiting for random spawns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void A_run_counts_down_then_spawns_moves_scores_curves_and_shifts_colours ()
	{
		// The two menu calls go from the start-up menu through character choice into the run, so
		// the camera starts its eased move and both counters read zero.
		s.bsf.Play_ofStartUpMenu ();
		s.bsf.StartGame_fromPlChooseScreen ();
		Assert.True (s.mainCamera.lerpMove);
		Assert.Equal (("0", "0"), (s.gm.currentScore_Text.text, s.gm.currentNumOfCoins_Text.text));
		// After 1.1 seconds the countdown shows "3", and the circle colour is sampled at that
		// point so a later change can be detected.
		s.Wait (1.1f);
		Assert.Equal ("3", s.bsf.threeTwoOne.GetComponent<UnityEngine.UI.Text> ().text);
		Color before = s.gamePlay.circleMaterial.GetColor ("_Color");

		// At 7.6 seconds in total the countdown is over: play is normal, objects move at the base
		// speed of 20, and the score has reached 12 to 14.
		s.Wait (6.5f);
		Assert.Equal ((GameManager.GamePlayState.normal, 20f), (s.gm.gamePlayState, s.gm.wallCoinsLaserBoostMoveSpeed));
		Assert.InRange (s.gm.currentScore, 12, 14);
		Assert.Equal (s.gm.currentScore.ToString (), s.gm.currentScore_Text.text);
		// An active pooled obstacle, coin or boost with a negative local z shows that objects were
		// spawned and have already moved toward the player.
		Assert.Contains (s.gamePlay.left_walls.Concat (s.gamePlay.right_walls).Concat (s.gamePlay.mid_walls).Concat (s.gamePlay.jump_walls).Concat (s.gamePlay.left_Coins).Concat (s.gamePlay.right_Coins)
			.Concat (s.gamePlay.left_LaserBoost).Concat (s.gamePlay.right_laserBoost),
			o => o.activeSelf && o.transform.localPosition.z < 0);
		Assert.Contains (s.gamePlay.circles.Concat (s.gamePlay.triangles).Concat (s.gamePlay.squares), o => o.activeSelf);
		Material roadMaterial = s.roadFloor.GetComponent<Renderer> ().material;
		// The road material proves scrolling and curving: a negative y texture offset and a
		// positive x in "_QOffset".
		Assert.True (roadMaterial.GetTextureOffset ("_MainTex").y < 0 && roadMaterial.GetVector ("_QOffset").x > 0);
		// The colour read at 1.1 seconds must differ by now, so the shape colours change over
		// time.
		Assert.NotEqual (before, s.gamePlay.circleMaterial.GetColor ("_Color"));
	}

	[Fact]
	public void Speeds_step_up_only_past_each_score ()
	{
		StartRun ();
		// Score increase is stopped first so that the score values set by hand stay fixed while
		// the speed steps are applied.
		s.gm.StopIncreasingScore ();
		s.gm.currentScore = 300;
		s.Wait (2);
		// At a score of 300 the first step applies: object speed 30, road scroll -4, object gap 2
		// and shape gap 0.2.
		Assert.Equal ((30f, -4f, 2f, 0.2f), (s.gm.wallCoinsLaserBoostMoveSpeed, s.road.scrollSpeed_Y, s.gm.objInsGap, s.gm.cirTriSquInsGap));
		s.gm.currentScore = 601;
		s.Wait (2);
		// At 601 the next step applies (40, -5, 1.9, 0.18) and the forward spin rate rises to 6.
		Assert.Equal ((40f, -5f, 1.9f, 0.18f), (s.gm.wallCoinsLaserBoostMoveSpeed, s.road.scrollSpeed_Y, s.gm.objInsGap, s.gm.cirTriSquInsGap));
		Assert.Equal (6f, s.player.plRotatingForward.Roatation_x);
	}

	[Fact]
	public void Swipes_move_jump_and_split_the_player_with_their_sounds ()
	{
		StartRun ();
		// A 70-pixel leftward swipe plays "PlSwipe" at once, and after half a second the player
		// rests at x -1.1.
		s.Swipe (100, 100, 30, 100);
		Assert.Equal ("PlSwipe", s.sm.canChangeSound.clip.name);
		s.Wait (0.5f);
		Assert.Equal (-1.1f, s.player.transform.position.x);
		s.Swipe (30, 100, 100, 100);
		s.Wait (0.5f);
		Assert.Equal (1.1f, s.player.transform.position.x);

		// A 70-pixel upward swipe jumps, and within 0.3 seconds the player is above its resting
		// height of 1.5.
		s.Swipe (100, 100, 100, 170);
		Assert.Equal ("PlJump", s.sm.canChangeSound.clip.name);
		s.Wait (0.3f);
		Assert.True (s.player.transform.position.y > 1.5f);
		// A leftward swipe made mid-jump does not change the lane: after landing the player is
		// still at x 1.1 and back at y 1.5.
		s.Swipe (100, 100, 30, 100);
		s.Wait (1);
		Assert.Equal ((1.1f, 1.5f), (s.player.transform.position.x, s.player.transform.position.y));

		// A downward swipe splits the player, moving its parts to ±1.7 and recentring it at x 0.
		s.Swipe (100, 100, 100, 30);
		Assert.Equal ("PlSeperating", s.sm.canChangeSound.clip.name);
		s.Wait (0.5f);
		Assert.Equal ((-1.7f, 1.7f, 0f), (s.player.leftPartOfPlayer.localPosition.x, s.player.rightPartOfPlayer.localPosition.x, s.player.transform.position.x));
	}

	[Fact]
	public void A_swipe_needs_more_than_2_pixels_on_its_longer_axis ()
	{
		StartRun ();
		// A 2-pixel swipe is too short, and a 30 by 30 diagonal has no longer axis, so neither
		// sets a direction.
		s.Swipe (100, 100, 102, 100);
		s.Swipe (100, 100, 130, 130);
		Assert.Equal (Player.MoveTowards.none, s.player.moveTowards);
		// A 3-pixel horizontal swipe is enough to set the direction to right.
		s.Swipe (100, 100, 103, 100);
		Assert.Equal (Player.MoveTowards.right, s.player.moveTowards);
	}

	[Fact]
	public void A_move_blocks_the_next_swipe_until_it_ends ()
	{
		StartRun ();
		s.Swipe (100, 100, 30, 100);
		// A second swipe sent while the left move is still running is ignored, so the direction
		// stays left.
		s.Swipe (30, 100, 100, 100);
		Assert.Equal (Player.MoveTowards.left, s.player.moveTowards);
		s.Wait (0.5f);
		// Half a second later the move has finished, and the same swipe now takes effect.
		s.Swipe (30, 100, 100, 100);
		Assert.Equal (Player.MoveTowards.right, s.player.moveTowards);
	}

	[Fact]
	public void A_coin_counts_on_screen_and_is_recycled ()
	{
		StartRun ();
		GameObject[] coins = s.gamePlay.left_Coins.Concat (s.gamePlay.right_Coins).ToArray ();
		// One extra left coin is spawned so that an active coin exists before the hit.
		s.us.ActivateOneRandomGameObjectOfAnArray (s.gamePlay.left_Coins);
		int onRoad = coins.Count (c => c.activeSelf);
		Assert.True (s.Hit ("Coin"));
		Assert.Equal ((1, "1", onRoad - 1), (s.gm.currentNumOfCoins, s.gm.currentNumOfCoins_Text.text, coins.Count (c => c.activeSelf)));
		// Every inactive coin must be back at local z 0, so collected coins return to the pool at
		// their start position.
		Assert.DoesNotContain (coins, c => !c.activeSelf && c.transform.localPosition.z != 0);
		Assert.True (s.sm.cantChangeSound.isPlaying && s.sm.cantChangeSound.clip.name == "CoinGot");
	}

	[Fact]
	public void A_laser_boost_speeds_up_breaks_walls_and_wears_off ()
	{
		StartRun ();
		// Hitting a right boost spreads the parts to ±2.5, raises the speed to 35, shows the laser
		// and boost bar, and disables swiping.
		SpawnAndHit (s.gamePlay.right_laserBoost);
		s.Wait (0.5f);
		Assert.Equal ((-2.5f, 2.5f, 35f), (s.player.leftPartOfPlayer.localPosition.x, s.player.rightPartOfPlayer.localPosition.x, s.gm.wallCoinsLaserBoostMoveSpeed));
		Assert.True (s.player.laserWiresOfPlayer.activeSelf && s.player.boostBarIndicator_parent.activeSelf);
		Assert.False (s.swipe.gameObject.activeSelf);

		// While boosted, hitting a middle wall breaks it instead of ending the run, showing
		// particles and logging a 100 ms vibration.
		SpawnAndHit (s.gamePlay.mid_walls);
		Assert.Contains (s.player.wallBreakingParticles, p => p.activeSelf);
		Assert.True (Logged ("vibrate(100)") && s.sm.canChangeSound.clip.name == "WallBreaking");
		s.Wait (5);
		Assert.True (s.player.gameObject.activeSelf && s.gm.gamePlayState == GameManager.GamePlayState.normal);
		// After about 5 seconds of boost the bar has drained to 0.65–0.75 of its fill.
		Assert.InRange (s.player.boosBarIndicator.fillAmount, 0.65f, 0.75f);

		// By about 20 seconds the boost has worn off: layout, speed and swiping are back to
		// normal.
		s.Wait (15);
		Assert.False (s.player.boostIsActive || s.player.laserWiresOfPlayer.activeSelf);
		Assert.Equal ((-1.7f, 20f), (s.player.leftPartOfPlayer.localPosition.x, s.gm.wallCoinsLaserBoostMoveSpeed));
		Assert.True (s.swipe.gameObject.activeSelf);

		// A second boost, taken from the left lane after a fast move, still spreads the parts to
		// -2.5 and leaves canBeSwipped true.
		s.player.movementSpeed = 30;
		s.player.Left ();
		SpawnAndHit (s.gamePlay.left_LaserBoost);
		s.Wait (0.5f);
		Assert.Equal ((-2.5f, true), (s.player.leftPartOfPlayer.localPosition.x, s.player.canBeSwipped));
	}

	[Fact]
	public void Pause_stops_the_run_and_resume_brings_back_its_speeds ()
	{
		StartRun ();
		s.gamePlay.Pause_byButton ();
		s.Wait (0.2f);
		int score = s.gm.currentScore;
		// The number of active objects is recorded so the check after three seconds shows that
		// nothing spawns or disappears while paused.
		int shown = Host.allObjects.Count (o => o.activeInHierarchy);
		s.Wait (3);
		Assert.True (s.bsf.gamePausePanel.gameObject.activeSelf);
		Assert.Equal ((0f, score, shown), (s.gm.wallCoinsLaserBoostMoveSpeed, s.gm.currentScore, Host.allObjects.Count (o => o.activeInHierarchy)));

		// Escape resumes play; after a 5.1-second wait the speed is back to 20 and the pause panel
		// is hidden.
		s.Key (KeyCode.Escape);
		s.Wait (5.1f);
		Assert.Equal ((GameManager.GamePlayState.normal, 20f), (s.gm.gamePlayState, s.gm.wallCoinsLaserBoostMoveSpeed));
		Assert.False (s.bsf.gamePausePanel.gameObject.activeSelf);

		// A second Escape pauses again, and Restart then starts a fresh run that scores past the
		// earlier value.
		s.Key (KeyCode.Escape);
		s.Wait (0.2f);
		Assert.Equal (GameManager.GamePlayState.paused, s.gm.gamePlayState);
		s.gamePlay.Restart_byButton ();
		s.Wait (5.1f);
		Assert.True (s.gm.currentScore > score);
		Assert.Equal (20f, s.gm.wallCoinsLaserBoostMoveSpeed);
	}
}
