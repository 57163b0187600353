/*
 * Connects a settings slider to one stored value in SavingGameData. Enabling copies the stored
 * value into the slider, and ChangeSGDvalueBySlider writes the slider value back and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderValueUpdate : MonoBehaviour {

	public UniversalScript US;

	public SliderType sliderType;

	private Slider slider;
	
	private SavingGameData sgd;
	private ButtonAndPanelFunctions bsf;

	// Use this for initialization
	void OnEnable () {

		bsf = US.GetComponent <ButtonAndPanelFunctions>();
		sgd = US.GetComponent <SavingGameData>();

		// The slider is fetched on each enable, before the stored value is applied to it.
		slider = GetComponent <Slider> ();

		if (sliderType == SliderType.soundSlider) {
			slider.value = sgd.soundSliderValue;
		}

		if (sliderType == SliderType.musicSlider) {
			slider.value = sgd.musicSlidervalue;
		}

		if (sliderType == SliderType.vibrationSlider) {
			slider.value = sgd.vibrationSliderValue;
		}

	}

	/// <summary>
	/// With sliderType none no value is written, but the save still runs.
	/// </summary>
	public void ChangeSGDvalueBySlider (){

		if (sliderType == SliderType.soundSlider) {
			sgd.soundSliderValue = slider.value;

		}

		if (sliderType == SliderType.musicSlider) {
			sgd.musicSlidervalue = slider.value;
		}

		if (sliderType == SliderType.vibrationSlider) {
			sgd.vibrationSliderValue = slider.value;
		}
			bsf.SaveLoadSGD ();
	}


	public enum SliderType {
		none, soundSlider, musicSlider, vibrationSlider
	}
}
