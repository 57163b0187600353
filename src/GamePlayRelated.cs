/*
 * Runs the level while it plays. Coroutine timers activate scene objects: obstacles, coins,
 * boosts, and sets of circle, triangle or square objects. Each frame it fades the three shape
 * materials toward randomly picked colours and eases a shader offset toward ±30 along a randomly
 * chosen direction. The play state is kept in the GameManager, which Start fetches from the
 * UniversalScript object, so Start must run before Update or the public methods use gm. Pausing
 * and restarting change that state after 0.05 s, then hand off to ButtonAndPanelFunctions at 0.1
 * s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;


public class GamePlayRelated : MonoBehaviour
{
 public UniversalScript US;
 public GameManager gm;
 public ScrollSpecificMaterial roadFloorScrollScript;

 //AnyObjToActivateRrandomly
	[Space(10)]
	public GameObject[] circles;
	public GameObject[] triangles;
	public GameObject[] squares;
	public Mesh[] circleMeshes;
	public Mesh[] triangleMeshes;
	public Mesh[] squareMeshes;
	public MeshFilter circleMeshFilter;
	public MeshFilter triangleMeshFilter;
	public MeshFilter squareMeshFilter;

	//changROungObjectsMaterials
	public Material circleMaterial;
	public Material triangleMaterial;
	public Material squareMaterial;
	[Space(10)]
	public Color[] colors;//changREoungObjects materials

	/// <summary>
	/// Sets how fast timeLeft runs down in ChangeRandomColor_byUpdate. At 10 it falls by 0.1 per
	/// second, so one fade toward a colour lasts about ten seconds.
	/// </summary>
	public float colorChangeSpeed = 10;
	/// <summary>
	/// Remaining weight of the current fade. It starts at 0, so the first Update picks a target
	/// colour at once.
	/// </summary>
	private float timeLeft;
	private Color targetColor;

	//ChangeSpecialMaterialIgnoreColor
	[Space(10)]
	public Material[] allMaterialsToBeCurved;

	public float xOffset;
	public float yOffset;

	public float offsetChangeSpeed = 1;
	/// <summary>
	/// Selects which way ChangeOffsetDynamically_byUpdate eases the offsets.
	/// SetRandomDynamicChangeCondition sets it to a value from 0 to 8 on a repeating timer.
	/// </summary>
	public int dynamicChangeCondition;

	//MovingObjectsToActivateRandomly
	public GameObject[] left_walls;
	public GameObject[] right_walls;
	public GameObject[] mid_walls;
	public GameObject[] jump_walls;
	public GameObject[] left_Coins;
	public GameObject[] right_Coins;
	public GameObject[] left_LaserBoost;
	public GameObject[] right_laserBoost;

	/// <summary>
	/// Selects which shape set is spawned: 0 is circles, 1 is triangles and 2 is squares.
	/// </summary>
	private int randomCircleTriangleSquares;

	//Variables
	private bool boostPackSendingTracking = true;
	/// <summary>
	/// Gates the offset easing in Update. OnEnable clears it and InvertBool sets it two seconds
	/// later.
	/// </summary>
	private bool changOffset;
	private ButtonAndPanelFunctions bsf;

	#region Unity methods
	void Start () 
	{
		// Overwrites any gm assigned in the Inspector with the GameManager on the UniversalScript
		// object.
		this.gm = US.GetComponent<GameManager>();
		this.bsf = US.GetComponent<ButtonAndPanelFunctions>();

		this.randomCircleTriangleSquares = Random.Range(0,3);

		// The repeat rate is drawn once here. After a 3 s start, the direction therefore changes
		// on a fixed period of 3 to 6 seconds for the life of this component.
		InvokeRepeating ("SetRandomDynamicChangeCondition", 3, Random.Range (3f, 6f));
	}
	void OnEnable ()
	{
		this.changOffset = false;
		StartCoroutine (InvertBool ());
	}


	void Update () 
	{
		if (this.changOffset)
		{
			ChangeOffsetDynamically_byUpdate ();
		}

		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			if (this.gm.gamePlayState == GameManager.GamePlayState.normal) 
			{
				StartCoroutine(ChangeGamePlayState(GameManager.GamePlayState.paused));
				// PauseGame runs at 0.1 s, after ChangeGamePlayState has switched the state at
				// 0.05 s.
				Invoke ("PauseGame", 0.1f);
			}

			// The state changes only after ChangeGamePlayState's 0.05 s wait, so a press that
			// pauses does not also match here; only a press made while already paused leads to the
			// restart.
			if (this.gm.gamePlayState == GameManager.GamePlayState.paused)
			{
				StartCoroutine(ChangeGamePlayState(GameManager.GamePlayState.goingToRestartAfterPaused));
				Invoke ("Restart_AfterGamePause", 0.1f);
			}

			if (this.gm.gamePlayState == GameManager.GamePlayState.playerDied)
			{
				
			}
		}

		ChangeRandomColor_byUpdate();  
	}
	#endregion

	#region public custom methods
	public void ChangeCurvedMaterialQOffsets(float _xOffset, float _yOffset)
	{
		foreach (Material materialToBeCurved in allMaterialsToBeCurved)
		{
			// Every listed material gets the same offset, with the z and w components set to zero.
			materialToBeCurved.SetVector("_QOffset" , new Vector4(_xOffset, _yOffset ,0,0));
		}
	}

	public void Pause_byButton()
	{
		if (this.gm.gamePlayState == GameManager.GamePlayState.normal) 
		{
			StartCoroutine(ChangeGamePlayState(GameManager.GamePlayState.paused));
			Invoke ("PauseGame", 0.1f);
		}
	}

	public void Restart_byButton()
	{
		if (this.gm.gamePlayState == GameManager.GamePlayState.paused) 
		{
			StartCoroutine(ChangeGamePlayState(GameManager.GamePlayState.goingToRestartAfterPaused));
			Invoke ("Restart_AfterGamePause", 0.1f);
		}
	}

	public void StartObjectIns()
	{
		// These are started by name so that StopObjIns can stop them with StopCoroutine(string),
		// which only stops coroutines started by name.
		StartCoroutine ("ActivateCircleTriangleSquares");
		StartCoroutine ("ActivateRandomMovingObsWallCoinsAndBoost");
	}

	public void StopObjIns()
	{
		StopCoroutine ("ActivateCircleTriangleSquares");
		StopCoroutine("ActivateRandomMovingObsWallCoinsAndBoost");
	}

	public void ResetAllMovingGameOjects()
	{
		ResetAllGameobjectsOfAnArray(circles);
		ResetAllGameobjectsOfAnArray(triangles);
		ResetAllGameobjectsOfAnArray(squares);

		ResetAllGameobjectsOfAnArray(left_walls);
		ResetAllGameobjectsOfAnArray(left_Coins);
		ResetAllGameobjectsOfAnArray(left_LaserBoost);

		ResetAllGameobjectsOfAnArray(right_walls);
		ResetAllGameobjectsOfAnArray(right_Coins);
		ResetAllGameobjectsOfAnArray(right_laserBoost);

		ResetAllGameobjectsOfAnArray(mid_walls);

		ResetAllGameobjectsOfAnArray(jump_walls);
	}
	#endregion

	#region Private methods
	private void ResetAllGameobjectsOfAnArray(GameObject[] _gameObjectArray)
	{
		foreach (GameObject gameObj in _gameObjectArray)
		{
			US.ResetAndDeactivateAGAmeObject(gameObj.transform);
		}
	}

	private void ChangeOffsetDynamically_byUpdate()
	{
		if (this.gm.gamePlayState == GameManager.GamePlayState.normal) 
		{
			if (this.dynamicChangeCondition == 0) 
			{
				// Lerp with t = offsetChangeSpeed × deltaTime eases toward ±30. With speed 1 and
				// 0.02 s frames, 0 becomes 0.6 and then 1.188, each step closing 2% of the
				// remaining gap.
				this.xOffset = Mathf.Lerp (this.xOffset, +30, this.offsetChangeSpeed * Time.deltaTime);
			}

			if (this.dynamicChangeCondition == 1) 
			{
				this.xOffset = Mathf.Lerp (this.xOffset, -30, this.offsetChangeSpeed * Time.deltaTime);
			}

			if (this.dynamicChangeCondition == 3) 
			{
				this.yOffset = Mathf.Lerp (this.yOffset, +30, this.offsetChangeSpeed * Time.deltaTime);
			}

			if (this.dynamicChangeCondition == 4)
			{
				this.yOffset = Mathf.Lerp (this.yOffset,-30, this.offsetChangeSpeed * Time.deltaTime);
			}

			if (this.dynamicChangeCondition == 5)
			{
				this.xOffset = Mathf.Lerp (this.xOffset, +30, this.offsetChangeSpeed * Time.deltaTime);
				this.yOffset = Mathf.Lerp (this.yOffset, +30, this.offsetChangeSpeed * Time.deltaTime);
			}

			if (this.dynamicChangeCondition == 6)
			{
				this.xOffset = Mathf.Lerp (this.xOffset, -30, this.offsetChangeSpeed * Time.deltaTime);
				this.yOffset = Mathf.Lerp (this.yOffset, -30, this.offsetChangeSpeed * Time.deltaTime);
			}

			if (this.dynamicChangeCondition == 7)
			{
				this.xOffset = Mathf.Lerp (this.xOffset, +30, this.offsetChangeSpeed * Time.deltaTime);
				this.yOffset = Mathf.Lerp (this.yOffset, -30, this.offsetChangeSpeed * Time.deltaTime);
			}

			if (this.dynamicChangeCondition == 8)
			{
				this.xOffset = Mathf.Lerp (this.xOffset, -30, this.offsetChangeSpeed * Time.deltaTime);
				this.yOffset = Mathf.Lerp (this.yOffset, +30, this.offsetChangeSpeed* Time.deltaTime);
			}

			// The same offsets go to the listed materials and to the road scroll script, so both
			// stay in step.
			ChangeCurvedMaterialQOffsets (this.xOffset, this.yOffset);
			this.roadFloorScrollScript.xOffset = this.xOffset;
			this.roadFloorScrollScript.yOffset = this.yOffset;
		}
	}
	private void ActivateRandomGameOjects()
	{
		int randomSide = Random.Range(0,2); 
		// Integer Random.Range excludes the upper bound, so this gives 0 to 14. Each wall group
		// gets 3 of the 15 values (20%), coins get 2 (about 13%) and a boost gets 1 (about 7%).
		int coinsAndMovingObs = Random.Range(0,15);

		if (coinsAndMovingObs == 0 || coinsAndMovingObs == 1 || coinsAndMovingObs == 2) 
		{
			US.ActivateOneRandomGameObjectOfAnArray (left_walls);
		}
		else if (coinsAndMovingObs == 3 || coinsAndMovingObs == 4 || coinsAndMovingObs == 5) 
		{
			US.ActivateOneRandomGameObjectOfAnArray (right_walls);
		}
		else if (coinsAndMovingObs == 6 || coinsAndMovingObs == 7 || coinsAndMovingObs == 8) 
		{
			US.ActivateOneRandomGameObjectOfAnArray (mid_walls);
		}
		else if (coinsAndMovingObs == 9 || coinsAndMovingObs == 10 || coinsAndMovingObs == 11) 
		{
			US.ActivateOneRandomGameObjectOfAnArray (jump_walls);
		}

		else if (coinsAndMovingObs == 12 || coinsAndMovingObs == 14) 
		{
			if (randomSide == 0) 
			{
				US.ActivateOneRandomGameObjectOfAnArray (left_Coins);
			}

			else if (randomSide == 1) 
			{
				US.ActivateOneRandomGameObjectOfAnArray (right_Coins);	
			}

		}
		else if (coinsAndMovingObs == 13 && this.boostPackSendingTracking)
		{
			if (randomSide == 0) 
			{
				US.ActivateOneRandomGameObjectOfAnArray (left_LaserBoost);
			}

			else if (randomSide == 1) 
			{
				US.ActivateOneRandomGameObjectOfAnArray (right_laserBoost);	
			}

			// Blocks further boosts until InvertBoostPackSendTrack restores the flag 90 seconds
			// later. A roll of 13 in the meantime spawns nothing, so at most one boost spawns per
			// 90 seconds.
			this.boostPackSendingTracking = false;
			StartCoroutine (InvertBoostPackSendTrack ());
		}
	}

	private void SetRandomDynamicChangeCondition ()
	{
		// Integer range, so this gives 0 to 8 inclusive.
		this.dynamicChangeCondition = Random.Range (0, 9);
	}
	private void SetRandomMeshesToCircleTriangleAndSquare (int _meshCondition)
	{
		if (_meshCondition == 0)
		{
			for (int i = 0; i < this.circles.Length; i++) 
			{
				MeshFilter meshFilter = this.circles [i].GetComponentInChildren<MeshFilter> ();
				// circleMeshes needs at least one entry. triangleMeshes and squareMeshes are
				// indexed 0 to 2, so each needs three.
				meshFilter.mesh = this.circleMeshes [Random.Range (0, 1)];
			}
		}
		if (_meshCondition == 1)
		{
			for (int j = 0; j < this.triangles.Length; j++) 
			{
				MeshFilter meshFilter = this.triangles [j].GetComponentInChildren<MeshFilter> ();
				meshFilter.mesh = this.triangleMeshes [Random.Range (0, 3)];
			}
		}

		if (_meshCondition == 2)
		{
			for (int k = 0; k < this.squares.Length; k++) 
			{
				MeshFilter meshFilter = this.squares [k].GetComponentInChildren<MeshFilter> ();
				meshFilter.mesh = this.squareMeshes [Random.Range (0, 3)];
			}
		}
	}
	private void PauseGame ()
	{
		this.bsf.PauseGame ();
	}
	private void ChangeRandomColor_byUpdate() 
	{		
		if (this.timeLeft <= Time.deltaTime) 
		{			
			// colors must hold at least one entry. Picking a new target restarts the countdown at
			// 1.
			this.targetColor = this.colors[Random.Range(0, this.colors.Length)];

			this.timeLeft = 1;
		}

		else 
		{
			// Only circleMaterial is read, and all three materials are written with the same
			// colour, so they stay identical.
			Color currentColor = this.circleMaterial.GetColor("_Color");
			// The weight deltaTime / timeLeft grows as timeLeft shrinks. With 0.02 s frames it
			// moves 2% of the way at timeLeft 1 and 20% at 0.1, so the colour reaches the target
			// near the end of the countdown.
			Color newColor = Color.Lerp(currentColor, this.targetColor, Time.deltaTime / this.timeLeft);

			this.circleMaterial.SetColor("_Color", newColor);
			this.triangleMaterial.SetColor("_Color", newColor);
			this.squareMaterial.SetColor("_Color", newColor);

			this.timeLeft -= Time.deltaTime * this.colorChangeSpeed / 100;
		}
	}
	private void Restart_AfterGamePause()
	{
		this.bsf.Restart_AfterGamePause ();
	}
	private IEnumerator ActivateRandomMovingObsWallCoinsAndBoost ()
	{
		while (true)
		{
			ActivateRandomGameOjects ();
			// objInsGap is read on every loop, so a change in GameManager takes effect from the
			// next spawn.
			yield return new WaitForSeconds (this.gm.objInsGap);
		}

	}
	private IEnumerator ActivateCircleTriangleSquares ()
	{
		SetRandomMeshesToCircleTriangleAndSquare (this.randomCircleTriangleSquares);
		while (true) 
		{
			// triangles and squares are indexed up to circles.Length, so each needs at least as
			// many entries as circles.
			for (int i = 0; i < this.circles.Length; i++)
			{
				if (this.randomCircleTriangleSquares == 0) 
				{
					this.circles [i].SetActive (true);
				}

				if (this.randomCircleTriangleSquares == 1) 
				{
					this.triangles [i].SetActive (true);
				}

				if (this.randomCircleTriangleSquares == 2) 
				{
					this.squares[i].SetActive (true);
				}
				// One object is activated per cirTriSquInsGap. After the whole set, a 1 s pause
				// comes before a new shape and its meshes are picked.
				yield return new WaitForSeconds (this.gm.cirTriSquInsGap);
			}

			yield return new WaitForSeconds (1);
			this.randomCircleTriangleSquares = Random.Range (0, 3);
			SetRandomMeshesToCircleTriangleAndSquare (this.randomCircleTriangleSquares);  
		}
	}      
	private IEnumerator InvertBoostPackSendTrack ()
	{
		yield return new WaitForSeconds (90);
		this.boostPackSendingTracking = true;

		yield return null;
	}

	private IEnumerator InvertBool()
	{
		yield return new WaitForSeconds (2);
		this.changOffset = (!this.changOffset);

		yield return null;
	}

	private IEnumerator ChangeGamePlayState (GameManager.GamePlayState _gamePlayState)
	{
		// Callers Invoke their follow-up at 0.1 s, so by then this 0.05 s wait has passed and the
		// new state is set.
		yield return new WaitForSeconds (0.05f);
		this.gm.gamePlayState = _gamePlayState;

		yield return null;
	}
	#endregion
}//Class
