/*
 * Drives a character select screen with five entries, indexed 0 to 4. Previous and next wrap the
 * index, swap the textures on the shared materials, set the price and button texts from purchase
 * flags in SavingGameData, animate three stat bars, and copy the index to GameManager. Enabling
 * the screen resets it to entry 0 and shows the coins left; Escape goes back through
 * ButtonAndPanelFunctions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerSelectRealated : MonoBehaviour {

	public UniversalScript US;
	public GameObject plSphere;
	public Text coinsEarnedLeftText, priceOfCurrentPlText, startOrBuyText;
	public Image contolValImg, jumpValImg, laserValImg;

	public Material[] plMat_Middilest_Middle_SideMost;
	public Texture[]  set_0_Textures, set_1_Textures, set_2_Textures, set_3_Textures, set_4_Textures;

	/// <summary>
	/// Index of the selected entry, kept in 0..4 and copied into gm.activePlTracking after each
	/// change.
	/// </summary>
	public int activePlTracking;

	private GameManager gm;
	private SavingGameData sgd;
	private ButtonAndPanelFunctions bsf;

	// Use this for initialization
	void Start () {

	}

	/// <summary>
	/// The components are fetched here rather than in Start, since OnEnable runs before Start and
	/// this method already uses gm and sgd.
	/// </summary>
	void OnEnable (){

		gm = US.GetComponent <GameManager>();
		sgd = US.GetComponent <SavingGameData>();
		bsf = US.GetComponent <ButtonAndPanelFunctions>();

		activePlTracking = 0;
		ActivateSpecificPlayerAndTextsValues(activePlTracking);
		SetSliderValOfImages (); 
		gm.activePlTracking = activePlTracking;

		coinsEarnedLeftText.text = sgd.coinsLeft.ToString();
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			bsf.GoBack_fromPlChooseScreen ();
		}
	}

	public void PreviousPlayer (){
		activePlTracking --;
		// Wraps around, so stepping back from 0 lands on 4.
		if (activePlTracking < 0) {
			activePlTracking = 4;
		}
		ActivateSpecificPlayerAndTextsValues(activePlTracking);
		SetSliderValOfImages (); 
		gm.activePlTracking = activePlTracking; 

	}

	public void NextPlayer (){
		activePlTracking ++;
		if (activePlTracking > 4) {
			activePlTracking = 0;
		}
		ActivateSpecificPlayerAndTextsValues(activePlTracking);
		SetSliderValOfImages (); 
		gm.activePlTracking = activePlTracking; 

	}

	/// <summary>
	/// Stopping running coroutines first makes a quick switch restart the bars from zero, instead
	/// of leaving two animations filling the same bars.
	/// </summary>
	void SetSliderValOfImages (){

		StopAllCoroutines ();

		if (activePlTracking == 0) {
			StartCoroutine (SetControlJumpLaserValues (0.30f, 0.20f, 0.40f));
		}

		if (activePlTracking == 1) {
			StartCoroutine (SetControlJumpLaserValues (0.40f, 0.20f, 0.40f)); 
		}

		if (activePlTracking == 2) {
			StartCoroutine (SetControlJumpLaserValues (0.40f, 0.30f, 0.50f));
		}

		if (activePlTracking == 3) {
			StartCoroutine (SetControlJumpLaserValues (0.60f, 0.70f, 0.70f));
		}

		if (activePlTracking == 4) {
			StartCoroutine (SetControlJumpLaserValues (0.80f, 0.90f, 0.90f));
		}

	}

	/// <summary>
	/// Entry 0 is passed as purchased, so it always shows Play and Start; the others show their
	/// price and Buy until their flag in sgd is set.
	/// </summary>
	void ActivateSpecificPlayerAndTextsValues(int _condition){
        
		if (_condition == 0) {
			ChangeTextureOfaMaterial (plMat_Middilest_Middle_SideMost, set_0_Textures);
			SetPriceTextPlayOrBuyText ("Play", true);
		}
		
		if (_condition == 1) {
			ChangeTextureOfaMaterial (plMat_Middilest_Middle_SideMost, set_1_Textures);
			SetPriceTextPlayOrBuyText ("200", sgd.second_Pl_Purchased);
		}
		
		if (_condition == 2) {
			ChangeTextureOfaMaterial (plMat_Middilest_Middle_SideMost, set_2_Textures);
			SetPriceTextPlayOrBuyText ("500", sgd.third_Pl_Purchased);
		}
		
		if (_condition == 3) {
			ChangeTextureOfaMaterial (plMat_Middilest_Middle_SideMost, set_3_Textures);
			SetPriceTextPlayOrBuyText ("800", sgd.fourth_Pl_Purchased);
		}
		
		if (_condition == 4) {
			ChangeTextureOfaMaterial (plMat_Middilest_Middle_SideMost, set_4_Textures);
			SetPriceTextPlayOrBuyText ("1200", sgd.fifth_Pl_Purchased);
		}
		
	}

	void SetPriceTextPlayOrBuyText (string _stringToSet,bool _purchased){
        
		if (!_purchased) {
			SetText (priceOfCurrentPlText, _stringToSet);
			SetText (startOrBuyText, "Buy");
		}
		
		if (_purchased) {
			SetText (priceOfCurrentPlText, "Play");
			SetText (startOrBuyText, "Start");
		}

	}

	/// <summary>
	/// Pairs materials and textures by index, so each texture set needs at least as many entries as
	/// the material array.
	/// </summary>
	void ChangeTextureOfaMaterial (Material[] _material, Texture[] _texture){

		for (int i =0; i <_material.Length; i++) {
			_material [i].SetTexture ("_MainTex", _texture [i]);
		}
	}
	
	void SetText (Text _text, string _stringToSet){
		_text.text = _stringToSet;
	}

	/// <summary>
	/// Fills the bars one after another, control then jump then laser, adding 0.03 per step and
	/// waiting one frame's length between steps. A target of 0.30 takes about ten steps, and the
	/// last step may pass the target slightly.
	/// </summary>
	IEnumerator SetControlJumpLaserValues(float _controValue, float _jumpValue, float _laserValue){
		contolValImg.fillAmount = 0;
		jumpValImg.fillAmount	= 0;
		laserValImg.fillAmount	= 0;
		
		while (contolValImg.fillAmount < _controValue) {
			contolValImg.fillAmount += 0.03f;
			yield return new WaitForSeconds (Time.deltaTime);
		}
		
		while (jumpValImg.fillAmount < _jumpValue) {
			jumpValImg.fillAmount += 0.03f;
			yield return new WaitForSeconds (Time.deltaTime);
		}
		
		while (laserValImg.fillAmount < _laserValue) {
			laserValImg.fillAmount += 0.03f;
			yield return new WaitForSeconds (Time.deltaTime);
		}
		
		yield return null;
	}


}
