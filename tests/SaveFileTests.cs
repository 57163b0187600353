/*
 * Checks the binary save file. The first test writes values, relaunches and reads them back,
 * including the high score shown on the start-up menu. The second test writes a file that holds a
 * different serialized type and expects loading to throw.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

public class SaveFileTests : GameTest
{
	[Fact]
	public void A_save_is_read_back_on_the_next_launch ()
	{
		s.sgd.coinsLeft = 321;
		s.sgd.highScore = 77;
		s.sgd.musicIsOn = false;
		s.sgd.third_Pl_Purchased = true;
		s.sgd.vibrationSliderValue = 12;
		s.sgd.SaveData ();

		SavingGameData loaded = Launch ().sgd;
		// Fields not set here read back as true for sound and 100 for the music slider.
		Assert.Equal ((321, 77, false, true, true, 12f, 100f), (loaded.coinsLeft, loaded.highScore, loaded.musicIsOn, loaded.soundIsOn, loaded.third_Pl_Purchased, loaded.vibrationSliderValue, loaded.musicSlidervalue));
		s.Wait (2);
		Assert.Equal ("77", s.startUpMenu.startUpPanelHighScoreText.text);
	}

	[Fact]
	public void A_file_holding_another_type_is_refused ()
	{
		// A serialized List<int> has the right file name but the wrong type, so LoadSavedData
		// throws SerializationException.
		using (FileStream file = File.Create (Path.Combine (folder, "DataFile.dat")))
			new BinaryFormatter ().Serialize (file, new List<int> { 1 });

		Assert.Throws<SerializationException> (() => s.sgd.LoadSavedData ());
	}
}
