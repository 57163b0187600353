using UnityEngine;

public class ScrollSpecificMaterial : MonoBehaviour {

	public UniversalScript US;

	public bool scrollWhenEvenPaused;
	public float scrollSpeed_Y, xOffset, yOffset;

	private Renderer renderer;
	private float offset;

	GameManager gm;
	
	// Use this for initialization
	void Start () {

		gm = US.GetComponent <GameManager>();
		renderer = GetComponent <Renderer> ();


	}
	
	// Update is called once per frame
	void Update () {

		// Scrolls only while gameplay is in the normal state, unless scrollWhenEvenPaused is set.
		if (!scrollWhenEvenPaused) {
			if (gm.gamePlayState == GameManager.GamePlayState.normal) {
				SetOffset_byUpdate();
			}
		}	

		if (scrollWhenEvenPaused) {
			SetOffset_byUpdate();
		}
	}

	private void SetOffset_byUpdate (){
		// The offset adds up each frame's scroll, so it goes on from where it stopped after a pause.
		offset += Time.deltaTime * scrollSpeed_Y;
		// renderer.material gives this renderer its own material instance, so other objects using
		// the material are unaffected.
		renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0, offset));
		renderer.material.SetVector ("_QOffset", new Vector4 (xOffset, yOffset,0,0));
	}

}
