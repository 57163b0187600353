/*
 * Covers purchases, sound settings, vibration and world objects. Ad removal is bought, saved, and
 * stops interstitials, while sounds and music respect their toggles. Vibration is scaled from a
 * slider, passed objects are recycled behind the player, and broken pieces, the cheer text, the
 * shape and player spin and the camera ease behave as expected. Results are read from logged lines
 * and object state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreSoundAndWorldTests : GameTest
{
	[Fact]
	public void Removing_ads_fails_unpaid_and_once_paid_is_saved_and_stops_interstitials ()
	{
		s.iap.BuyAdsRemoved ();
		// Without approval the store fails the purchase and ads stay enabled.
		Assert.True (Logged ("OnPurchaseFailed: FAIL. Product: 'adsremoved'"));
		Assert.False (s.sgd.adsRemovedPurchased);
		// Seeding Random with 1 makes the 20 ShowAd calls repeatable, so at least one interstitial
		// is shown.
		Random.InitState (1);
		for (int i = 0; i < 20; i++) s.ads.ShowAd ();
		Assert.True (Logged ("Ad service: interstitial shown"));

		// Once purchases are approved, buying persists across a relaunch and no interstitial
		// appears in 20 calls.
		UnityPurchasing.ApprovePurchasesForThisTest ();
		s.iap.BuyAdsRemoved ();
		Assert.True (Launch ().sgd.adsRemovedPurchased);
		for (int i = 0; i < 20; i++) s.ads.ShowAd ();
		Assert.False (Logged ("Ad service: interstitial shown"));
	}

	[Fact]
	public void Sounds_play_only_while_their_setting_is_on ()
	{
		s.sm.Play_CoinGot ();
		Assert.True (s.sm.cantChangeSound.isPlaying && s.sm.cantChangeSound.clip.name == "CoinGot");
		// Turning sound off also stops a clip that is already playing.
		s.sm.ToggleSound (false);
		Assert.False (s.sm.cantChangeSound.isPlaying);
		s.sm.Play_PlSwipe ();
		s.sm.Play_ButtonClick ();
		Assert.False (s.sm.canChangeSound.isPlaying || s.sm.cantChangeSound.isPlaying);

		s.sm.ToggleMusic (false);
		s.sm.Play_BgMusic ();
		Assert.False (s.sm.bgMusic.isPlaying);
		// Turning music back on starts background music that was refused while it was off.
		s.sm.ToggleMusic (true);
		Assert.True (s.sm.bgMusic.isPlaying);
	}

	[Fact]
	public void Vibration_lasts_twice_the_slider_value_and_not_at_all_when_off ()
	{
		s.sgd.vibrationSliderValue = 37;
		s.sm.Vibrate ();
		// The logged duration is twice the slider value: 37 gives 74, and 12.3 gives 24.6, which
		// is logged as 25.
		Assert.True (Logged ("getSystemService.vibrate(74)"));
		s.sgd.vibrationSliderValue = 12.3f;
		s.sm.Vibrate ();
		Assert.True (Logged ("getSystemService.vibrate(25)"));
		// The log is cleared so that the vibration lines above cannot satisfy the final check.
		UnityEngine.Debug.lines.Clear ();
		s.sm.ToggleVibration (false);
		s.sm.Vibrate ();
		Assert.False (Logged ("vibrate"));
	}

	[Fact]
	public void What_passes_the_player_is_reset_behind_it ()
	{
		StartRun ();
		s.us.ActivateOneRandomGameObjectOfAnArray (s.gamePlay.jump_walls);
		s.Wait (4);
		// Four seconds after a jump wall spawns it has passed the player, been deactivated and
		// been reset to local z 0.
		Assert.All (s.gamePlay.jump_walls.Where (w => !w.activeSelf), w => Assert.Equal (0f, w.transform.localPosition.z));
		Assert.Contains (s.gamePlay.jump_walls, w => !w.activeSelf);
		// No active moving object may remain behind the z position of the resetting object.
		Assert.DoesNotContain (Host.allObjects, o => o.activeInHierarchy && o.GetComponent<MoveTowards> () != null && o.transform.position.z < s.resseter.transform.position.z);
	}

	[Fact]
	public void Broken_pieces_and_the_cheer_appear_with_random_looks ()
	{
		StartRun ();
		SpawnAndHit (s.gamePlay.left_walls);
		s.Wait (0.1f);
		// Each broken piece is active with an x scale between 0.2 and 1, and at least one is
		// rotated.
		Assert.All (s.brokenParent.brokenParts, p => {
			Assert.True (p.activeInHierarchy);
			Assert.InRange (p.transform.localScale.x, 0.2f, 1f);
		});
		Assert.Contains (s.brokenParent.brokenParts, p => p.transform.rotation.w < 1);
		s.Wait (3.5f);
		// Declining revival shows the celebration panel with one of six cheer texts.
		s.bsf.GetRevived_No ();
		Assert.True (s.bsf.highScoreHappines.activeInHierarchy);
		Assert.Contains (Find<UnityEngine.UI.Text> ("MotivatingText").text, new[] { "AWESOME!", "GOOD JOB!", "KEEP GOING!", "GREAT!", "NICE!", "BRAVOOO!" });
	}

	[Fact]
	public void Shapes_and_the_player_spin_the_boost_bar_faces_the_camera_and_the_camera_eases_in ()
	{
		StartRun ();
		s.mainCamera.transform.rotation = Quaternion.Euler (10, 0, 0);
		SpawnAndHit (s.gamePlay.left_LaserBoost);
		GameObject shape = s.gamePlay.circles.Concat (s.gamePlay.triangles).Concat (s.gamePlay.squares).First (o => o.activeSelf);
		Quaternion shapeBefore = shape.transform.rotation, spinBefore = s.player.plRotatingForward.transform.rotation;
		s.Wait (0.5f);
		Assert.NotEqual (shapeBefore, shape.transform.rotation);
		Assert.NotEqual (spinBefore, s.player.plRotatingForward.transform.rotation);
		// The boost bar copies the camera rotation, tilted here to 10 degrees, so it faces the
		// camera.
		Assert.Equal (s.mainCamera.transform.rotation, s.player.boostBarIndicator_parent.transform.rotation);
		s.Wait (3);
		// After the eased move the camera settles at (0, 3, -8), and lerpMove is switched off.
		Assert.Equal ((new Vector3 (0, 3, -8), false), (s.mainCamera.transform.position, s.mainCamera.lerpMove));

		// A forward rotation of 0 stops the player's spin.
		s.player.SetForwardRotation (0);
		spinBefore = s.player.plRotatingForward.transform.rotation;
		s.Wait (0.5f);
		Assert.Equal (spinBefore, s.player.plRotatingForward.transform.rotation);
	}
}
