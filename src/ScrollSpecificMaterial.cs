using UnityEngine;

public class ScrollSpecificMaterial : MonoBehaviour {

	public UniversalScript US;

	public bool scrollWhenEvenPaused;
	public float scrollSpeed_Y, xOffset, yOffset;

	private Renderer renderer;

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
		// The offset is absolute time, not accumulated. At speed 0.5 and 10 s it is 5, so after a
		// pause it jumps to the time-based value.
		float offset = Time.time * scrollSpeed_Y;
		// renderer.material gives this renderer its own material instance, so other objects using
		// the material are unaffected.
		renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0, offset));
		renderer.material.SetVector ("_QOffset", new Vector4 (xOffset, yOffset,0,0));
	}

}
