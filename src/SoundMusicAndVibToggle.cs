/*
 * Toggles sound, music or vibration from a settings button and saves after each press. It keeps
 * the stored flag, the button colour and the paired slider's interactable state in step.
 * currentStateIsActive holds the button's view of the setting and starts true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SoundMusicAndVibToggle : MonoBehaviour {

	public UniversalScript US;

	public bool currentStateIsActive = true;
	public Slider slider;
	public Color  enabledColor;
	public Color  disabledColor;

	public SliderType sliderType;

	private Image image;

	private SavingGameData sgd;
	private ButtonAndPanelFunctions bsf;
	private SoundManager sm;

	// Use this for initialization
	void Start () {

		image = GetComponent <Image> ();

		sgd = US.GetComponent <SavingGameData> ();
		sm = US.GetComponent <SoundManager> ();
		bsf = US.GetComponent <ButtonAndPanelFunctions> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The stored flag becomes the opposite of currentStateIsActive. Sound and music are also
	/// passed to SoundManager, while vibration is only written to sgd.
	/// </summary>
	public void ToggleSpecificValueAndSlider () {

		if (sliderType == SliderType.soundSlider) {
			if (currentStateIsActive) {
				sgd.soundIsOn = false;
			}

			if (!currentStateIsActive) {
				sgd.soundIsOn = true;
			}

			sm.ToggleSound (sgd.soundIsOn);
		}


		if (sliderType == SliderType.musicSlider) {
			if (currentStateIsActive) {
				sgd.musicIsOn = false;
			}
			
			if (!currentStateIsActive) {
				sgd.musicIsOn = true;
			}
			
			sm.ToggleMusic (sgd.musicIsOn);
		}

		
		if (sliderType == SliderType.vibrationSlider) {
			if (currentStateIsActive) {
				sgd.vibrationIsOn = false;
			}
			
			if (!currentStateIsActive) {
				sgd.vibrationIsOn = true;
			}
		}


		// Going from active greys the button and locks the slider; going from inactive restores
		// the colour and unlocks it. The state flips only after this, so both branches read the
		// old value.
		if (currentStateIsActive) {
			image.color = disabledColor;
			slider.interactable = false;
		}
		
		if (!currentStateIsActive) {
			image.color = enabledColor;
			slider.interactable = true;
		}

		currentStateIsActive = !currentStateIsActive;

		bsf.SaveLoadSGD ();

	}

	IEnumerator InvertBool ()
	{
		yield return new WaitForSeconds (0.1f);
		currentStateIsActive = !currentStateIsActive;
		yield return null;
	}

	public enum SliderType {
		none, soundSlider, musicSlider, vibrationSlider
	}
}
