/*
 * Exercises the character-select screen: browsing with wrap-around, the stat bars and textures for
 * each character, drag-based layout changes and spinning, and buying with coins. Prices and
 * purchase state are read from the save data and the select screen's text fields.
 */
using UnityEngine;
using Xunit;

public class SelectTests : GameTest
{
	[Fact]
	public void Browsing_wraps_both_ways_and_shows_each_character ()
	{
		s.bsf.Play_ofStartUpMenu ();
		s.Wait (1);
		// One second after opening, character 0's control, jump and laser bars are at 0.33, 0.21
		// and 0.42.
		Assert.Equal (0.33f, s.playerSelect.contolValImg.fillAmount, 0.001f);
		Assert.Equal (0.21f, s.playerSelect.jumpValImg.fillAmount, 0.001f);
		Assert.Equal (0.42f, s.playerSelect.laserValImg.fillAmount, 0.001f);

		// Going back from character 0 wraps to 4, which is unowned and priced 1200, and its set-4
		// textures are applied.
		s.playerSelect.PreviousPlayer ();
		Assert.Equal ((4, "1200", "Buy"), (s.gm.activePlTracking, s.playerSelect.priceOfCurrentPlText.text, s.playerSelect.startOrBuyText.text));
		Assert.Same (s.playerSelect.set_4_Textures [2], s.playerSelect.plMat_Middilest_Middle_SideMost [2].GetTexture ("_MainTex"));

		// Going forward from 4 wraps to 0, which is owned, so it shows "Play" and "Start".
		s.playerSelect.NextPlayer ();
		Assert.Equal ((0, "Play", "Start"), (s.gm.activePlTracking, s.playerSelect.priceOfCurrentPlText.text, s.playerSelect.startOrBuyText.text));
		Assert.Same (s.playerSelect.set_0_Textures [0], s.playerSelect.plMat_Middilest_Middle_SideMost [0].GetTexture ("_MainTex"));
		s.Wait (1);
		Assert.Equal (0.33f, s.playerSelect.contolValImg.fillAmount, 0.001f);
	}

	[Fact]
	public void A_short_drag_changes_the_layout_and_a_long_one_spins_and_eases_to_a_stop ()
	{
		s.bsf.Play_ofStartUpMenu ();
		// A 30-pixel drag changes only the layout, moving the left part to -1 and the layout index
		// to 2.
		Assert.True (s.Spin (100, 130));
		Assert.Equal ((-1f, 2), (s.player.leftPartOfPlayer.localPosition.x, s.plRotation.plActTypeCon));

		// A 300-pixel drag spins the player; within about 5.5 seconds the rotation eases to a stop
		// and stays unchanged.
		Assert.True (s.Spin (400, 100));
		s.Wait (0.5f);
		Assert.True (s.player.transform.rotation.y > 0);
		s.Wait (5);
		Quaternion stopped = s.player.transform.rotation;
		s.Wait (1);
		Assert.Equal (stopped, s.player.transform.rotation);
	}

	[Fact]
	public void Buying_with_more_coins_than_the_price_owns_the_character_and_starts ()
	{
		// Starting with 250 coins and buying the second character leaves 50, so that character
		// costs 200.
		s.sgd.coinsLeft = 250;
		s.bsf.Play_ofStartUpMenu ();
		s.playerSelect.NextPlayer ();
		s.bsf.StartGame_fromPlChooseScreen ();
		Assert.Equal (("Congrats! You Bought.", 50, "50"), (s.bsf.notificationText.text, s.sgd.coinsLeft, s.playerSelect.coinsEarnedLeftText.text));

		s.Wait (1.1f);
		Assert.True (s.sgd.second_Pl_Purchased && s.bsf.threeTwoOne.gameObject.activeSelf);
		Assert.Equal ("Start", s.bsf.startOrBuyText.text);
		Assert.False (s.bsf.plChoosePanel.activeSelf);
	}

	[Fact]
	public void Coins_equal_to_the_price_are_not_enough ()
	{
		// With 500 coins the third character is refused: the coins stay at 500, the selection
		// panel stays open and no countdown starts.
		s.sgd.coinsLeft = 500;
		s.bsf.Play_ofStartUpMenu ();
		s.playerSelect.NextPlayer ();
		s.playerSelect.NextPlayer ();
		s.bsf.StartGame_fromPlChooseScreen ();
		s.Wait (1.1f);
		Assert.Equal (("Not Enough Coins.", 500, false), (s.bsf.notificationText.text, s.sgd.coinsLeft, s.sgd.third_Pl_Purchased));
		Assert.True (s.bsf.plChoosePanel.activeSelf);
		Assert.False (s.bsf.threeTwoOne.gameObject.activeSelf);
	}
}
