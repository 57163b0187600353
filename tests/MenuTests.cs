/*
 * Checks the start-up menu panels, the high-score challenge, the share buttons, the settings
 * toggles and sliders, and the escape-key quit. Results are read from panel flags, the stub log
 * and a relaunch on the same save folder.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Each_start_up_sub_panel_replaces_the_start_panel ()
	{
		StartUpMenuPanel menu = s.startUpMenu;
		// The start panel is re-shown before each opener, so each opener on its own must hide it.
		// The sub-panels are never closed, so all three are open afterwards.
		foreach (System.Action open in new System.Action[] { menu.Settings, menu.MoreOptions, menu.HowToPlay }) {
			menu.startUpPanel.SetActive (true);
			open ();
			Assert.False (menu.startUpPanel.activeSelf);
		}
		Assert.True (menu.settingsPanel.activeSelf && menu.moreOptionsPanel.activeSelf && menu.howToPlayPanl.activeSelf);
	}

	[Fact]
	public void The_challenge_shows_the_high_score_and_hands_it_to_the_share_sheet ()
	{
		s.sgd.highScore = 42;
		s.startUpMenu.ChallengeYourFriend ();
		Assert.StartsWith ("Your High Score is 42.", s.startUpMenu.challengeText.text);
		Assert.True (s.startUpMenu.ChallengeYourFriendPanel.activeSelf);

		s.startUpMenu.ChallengeYourFriend_Ok ();
		Assert.False (s.startUpMenu.ChallengeYourFriendPanel.activeSelf);
		// The Android stub answers a static string read with class plus field, so EXTRA_TEXT
		// appears as "android.content.Intent.EXTRA_TEXT".
		Assert.True (Logged ("putExtra(android.content.Intent.EXTRA_TEXT, Hi!, I bet you to beat my High Score") && Logged ("My HighScore is 42."));
		// "createChooser" is the name of the bridge object the stub returns for that call, which
		// is what gets logged as startActivity's argument.
		Assert.True (Logged ("startActivity(createChooser)"));

		s.startUpMenu.ChallengeYourFriend ();
		s.startUpMenu.ChallengeYourFriend_No ();
		Assert.False (s.startUpMenu.ChallengeYourFriendPanel.activeSelf);
	}

	[Fact]
	public void Two_quick_escapes_save_and_quit_but_single_ones_do_not ()
	{
		s.sgd.coinsLeft = 9;
		s.Key (KeyCode.Escape);
		s.Wait (0.5f);
		s.Key (KeyCode.Escape);
		// Two presses 0.5 s apart are too far apart, so no quit is requested.
		Assert.False (Application.quitRequested);

		s.Key (KeyCode.Escape);
		// The third press follows the second at once and quits; the relaunch then shows coinsLeft
		// 9 was saved.
		Assert.True (Application.quitRequested);
		Assert.Equal (9, Launch ().sgd.coinsLeft);
	}

	[Fact]
	public void The_character_select_opens_and_Back_or_Escape_leaves_it ()
	{
		s.bsf.Play_ofStartUpMenu ();
		Assert.True (s.bsf.plChoosePanel.activeInHierarchy && s.player.gameObject.activeSelf);
		Assert.False (s.bsf.startUpMenuPanel.activeSelf);

		s.bsf.GoBack_fromPlChooseScreen ();
		Assert.True (s.bsf.startUpMenuPanel.activeSelf);
		Assert.False (s.bsf.plChoosePanel.activeSelf || s.player.gameObject.activeSelf);

		s.bsf.Play_ofStartUpMenu ();
		s.Key (KeyCode.Escape);
		Assert.True (s.bsf.startUpMenuPanel.activeSelf);
		Assert.False (s.bsf.plChoosePanel.activeSelf);
	}

	[Fact]
	public void Share_buttons_hand_the_body_to_the_share_sheet ()
	{
		s.bsf.ShareGame ();
		// The empty value after EXTRA_TEXT shows the game share sends an empty body.
		Assert.True (Logged ("android.content.Intent.setType(text/plain)") && Logged ("putExtra(android.content.Intent.EXTRA_TEXT, )"));
		// The log is cleared so the next checks see only what ShareHighScore logged.
		UnityEngine.Debug.lines.Clear ();
		s.bsf.ShareHighScore ();
		Assert.True (Logged ("createChooser(android.content.Intent, Share Via)") && Logged ("startActivity(createChooser)"));
	}

	[Fact]
	public void Settings_toggles_flip_the_flag_grey_the_slider_and_save ()
	{
		s.startUpMenu.Settings ();
		s.Wait (0.1f);
		SoundMusicAndVibToggle sound = Find<SoundMusicAndVibToggle> ("SoundToggle"), music = Find<SoundMusicAndVibToggle> ("MusicToggle");
		s.sm.Play_BgMusic ();
		s.sm.Play_CoinGot ();

		sound.ToggleSpecificValueAndSlider ();
		music.ToggleSpecificValueAndSlider ();
		Find<SoundMusicAndVibToggle> ("VibrationToggle").ToggleSpecificValueAndSlider ();
		// Toggling the sound off greys its slider and stops the sound that was playing; toggling
		// the music off stops the background music.
		Assert.False (sound.slider.interactable || s.sm.cantChangeSound.isPlaying || s.sm.bgMusic.isPlaying);
		Assert.Equal (sound.disabledColor, sound.GetComponent<Image> ().color);
		s.Wait (0.2f);
		// Toggling the music a second time turns it back on and makes its slider usable again.
		music.ToggleSpecificValueAndSlider ();
		Assert.True (music.slider.interactable && s.sm.bgMusic.isPlaying);

		SavingGameData saved = Launch ().sgd;
		Assert.Equal ((false, true, false), (saved.soundIsOn, saved.musicIsOn, saved.vibrationIsOn));
	}

	[Fact]
	public void Settings_sliders_show_the_saved_value_and_set_the_volume ()
	{
		s.sgd.musicSlidervalue = 30;
		s.startUpMenu.Settings ();
		Assert.Equal (30, Find<Slider> ("MusicSlider").value);
		// The slider runs 0 to 100 and volume 0 to 1: a saved 30 gives 0.3.
		Assert.Equal (0.3f, s.sm.bgMusic.volume, 3);

		// Setting the value fires onValueChanged in the slider stub, and both sound sources follow
		// it: 40 gives 0.4.
		Find<Slider> ("SoundSlider").value = 40;
		Assert.Equal ((0.4f, 0.4f), (s.sm.canChangeSound.volume, s.sm.cantChangeSound.volume));
		Assert.Equal (40, Launch ().sgd.soundSliderValue);
	}
}
