// The host's part, which the Unity editor and player do for a real build: the game's one scene
// built in code and wired field by field as the Inspector would, its loading, the frames, the
// player's taps, swipes, keys and contacts, and the physics the scripts wait for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameScene
{
	public const float FrameStep = 0.02f;
	private const float RoadHeight = 1.5f;

	public GameObject roadFloor, resseter;
	public UniversalScript us;
	public GameManager gm;
	public SavingGameData sgd;
	public ButtonAndPanelFunctions bsf;
	public SoundManager sm;
	public UnityAds ads;
	public IAPManager iap;
	public StartUpMenuPanel startUpMenu;
	public PlayerSelectRealated playerSelect;
	public DragToSpin dragToSpin;
	public Player player;
	public Rigidbody playerBody;
	public PlRotation plRotation;
	public MainCameraLerpMoveRotate mainCamera;
	public ScrollSpecificMaterial road;
	public GamePlayRelated gamePlay;
	public SwipeToControlPlayer swipe;
	public PlayerBrokensParent brokenParent;

	private readonly List<GameObject> panels = new List<GameObject> ();
	private readonly List<MoveTowards> movers = new List<MoveTowards> ();
	private readonly Dictionary<GameObject, float> particlesShownAt = new Dictionary<GameObject, float> ();
	private bool airborne;
	private static Dictionary<FieldInfo, object> gameStatics;

	/// <summary>
	/// A new engine and new game statics, as a new process would have, then the scene wired but not
	/// yet loaded. dataFolder, when given, becomes the persistent data folder.
	/// </summary>
	public static GameScene Build (string dataFolder = null)
	{
		if (dataFolder != null) Environment.SetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH", dataFolder);
		Host.Reset ();
		IEnumerable<FieldInfo> statics = typeof (GameManager).Assembly.GetTypes ().Where (t => !t.ContainsGenericParameters)
			.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where (f => !f.IsLiteral && !f.IsInitOnly);
		if (gameStatics == null) gameStatics = statics.ToDictionary (f => f, f => f.GetValue (null));
		foreach (KeyValuePair<FieldInfo, object> field in gameStatics) field.Key.SetValue (null, field.Value);
		GameScene scene = new GameScene ();
		scene.Wire ();
		return scene;
	}

	private void Wire ()
	{
		// The manager object: the scripts reach each other through US.GetComponent.
		GameObject manager = Obj ("Manager");
		us = manager.AddComponent<UniversalScript> ();
		gm = manager.AddComponent<GameManager> ();
		sgd = manager.AddComponent<SavingGameData> ();
		bsf = manager.AddComponent<ButtonAndPanelFunctions> ();
		sm = manager.AddComponent<SoundManager> ();
		ads = manager.AddComponent<UnityAds> ();
		iap = manager.AddComponent<IAPManager> ();
		// What a first launch writes to the save file.
		sgd.soundIsOn = sgd.musicIsOn = sgd.vibrationIsOn = true;
		sgd.soundSliderValue = sgd.musicSlidervalue = 100;
		sgd.vibrationSliderValue = 50;
		sm.bgMusic = Obj ("BgMusic", manager).AddComponent<AudioSource> ();
		sm.canChangeSound = Obj ("CanChangeSound", manager).AddComponent<AudioSource> ();
		sm.cantChangeSound = Obj ("CantChangeSound", manager).AddComponent<AudioSource> ();
		sm.bgMusic.clip = sm.bgMusicClip = new AudioClip ("BgMusic", 120);
		sm.plSwipeClip = new AudioClip ("PlSwipe", 0.3f);
		sm.plJumpClip = new AudioClip ("PlJump", 0.4f);
		sm.plSeperatingClip = new AudioClip ("PlSeperating", 0.4f);
		sm.plDyingClip = new AudioClip ("PlDying", 1.5f);
		sm.WallBreakingClip = new AudioClip ("WallBreaking", 0.6f);
		sm.buttonClickClip = new AudioClip ("ButtonClick", 0.1f);
		sm.sliderValueChangeClip = new AudioClip ("SliderValueChange", 0.1f);
		sm.coinGotClip = new AudioClip ("CoinGot", 0.3f);

		GameObject cameraObject = Obj ("MainCamera");
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera> ();
		cameraObject.transform.position = new Vector3 (0, 3, -6);
		mainCamera = cameraObject.AddComponent<MainCameraLerpMoveRotate> ();

		Material roadMaterial = new Material ("Road");
		roadFloor = Obj ("RoadFloor");
		roadFloor.tag = "RoadFloor";
		roadFloor.AddComponent<Renderer> ().material = roadMaterial;
		road = roadFloor.AddComponent<ScrollSpecificMaterial> ();
		road.US = us;

		WirePlayer ();
		WireMenus ();
		WireWorld (roadMaterial);
	}

	private void WirePlayer ()
	{
		GameObject playerObject = Obj ("Player", null, false);
		playerObject.transform.position = new Vector3 (0, 2.42f, 0);
		player = playerObject.AddComponent<Player> ();
		player.US = us;
		player.mainCamLerp = mainCamera;
		player.movementSpeed = 10;
		player.forceAmount = 50;
		playerBody = playerObject.AddComponent<Rigidbody> ();
		playerBody.mass = 10;
		playerBody.useGravity = false;
		plRotation = playerObject.AddComponent<PlRotation> ();
		player.plRotatingForward = Obj ("ForwardSpin", playerObject).AddComponent<AutoRotation> ();
		player.plRotatingForward.Roatation_x = 6;
		player.plTrigNotGiver = PlayerPart ("TriggerNotifier", true);
		player.leftPartOfPlayer = PlayerPart ("LeftPart", false);
		player.rightPartOfPlayer = PlayerPart ("RightPart", false);
		player.playerTrailsParent = Obj ("Trails", playerObject);
		player.plMidTrailPart = Obj ("MidTrail", player.playerTrailsParent).transform;
		player.plSideTrailPart = Obj ("SideTrail", player.playerTrailsParent, false).transform;
		player.plSideMostTrailPart = Obj ("SideMostTrail", player.playerTrailsParent, false).transform;
		bsf.playerTrails = new[] { player.plMidTrailPart.gameObject, player.plSideTrailPart.gameObject, player.plSideMostTrailPart.gameObject };
		player.laserWiresOfPlayer = Obj ("LaserWires", playerObject, false);
		player.playerProtectingShell = Obj ("ProtectingShell", playerObject, false);
		player.playerProtectionCover = Obj ("ProtectionCover", playerObject);
		player.boostBarIndicator_parent = Obj ("BoostBar", playerObject, false);
		player.boostBarIndicator_parent.AddComponent<BillBoard> ();
		player.boosBarIndicator = Obj ("BoostBarFill", player.boostBarIndicator_parent).AddComponent<Image> ();
		player.wallBreakingParticles = Enumerable.Range (0, 4).Select (i => Obj ("WallBreakingParticle" + i, null, false)).ToArray ();
		plRotation.plLeftPart = player.leftPartOfPlayer.gameObject;
		plRotation.plRightPart = player.rightPartOfPlayer.gameObject;
		plRotation.plLaserWires = player.laserWiresOfPlayer;

		brokenParent = Obj ("PlayerBroken", null, false).AddComponent<PlayerBrokensParent> ();
		brokenParent.brokenParts = Enumerable.Range (0, 4).Select (i => Obj ("BrokenPart" + i, brokenParent.gameObject)).ToArray ();
		foreach (GameObject part in brokenParent.brokenParts) {
			part.AddComponent<BoxCollider> ();
			part.AddComponent<PlayerBrocken> ();
		}
		bsf.player = player;
		bsf.playerBrokenParent = brokenParent.gameObject;
		bsf.mainCam = mainCamera;
		bsf.roadFlooarMaterial = road;
	}

	private Transform PlayerPart (string name, bool colliderOn)
	{
		GameObject part = Obj (name, player.gameObject);
		part.AddComponent<BoxCollider> ().enabled = colliderOn;
		part.AddComponent<PlTriggerNotifiGiver> ().player = player;
		return part.transform;
	}

	private void WireMenus ()
	{
		GameObject startUpObject = Panel ("StartUpMenu", null, true);
		startUpMenu = startUpObject.AddComponent<StartUpMenuPanel> ();
		startUpMenu.US = us;
		startUpMenu.startUpPanel = Panel ("StartPanel", startUpObject, true);
		startUpMenu.startUpPanelHighScoreText = Txt ("StartUpHighScoreText", startUpMenu.startUpPanel);
		startUpMenu.settingsPanel = Panel ("SettingsPanel", startUpObject, false);
		startUpMenu.moreOptionsPanel = Panel ("MoreOptionsPanel", startUpObject, false);
		startUpMenu.howToPlayPanl = Panel ("HowToPlayPanel", startUpObject, false);
		startUpMenu.ChallengeYourFriendPanel = Panel ("ChallengeYourFriendPanel", startUpObject, false);
		startUpMenu.challengeText = Txt ("ChallengeText", startUpMenu.ChallengeYourFriendPanel);
		bsf.startUpMenuPanel = startUpObject;
		bsf.startUpMenuParticles = Obj ("StartUpMenuParticles");
		Setting ("Sound", 1, slider => sm.SetSfxVolumeLevels (slider));
		Setting ("Music", 2, slider => sm.SetMusicVolumeLevel (slider));
		Setting ("Vibration", 3, null);

		bsf.plChooseRelated = Obj ("PlChooseRelated", null, false);
		dragToSpin = Obj ("PlayerPreview", bsf.plChooseRelated).AddComponent<DragToSpin> ();
		dragToSpin.plSphere = player.gameObject;
		dragToSpin.plRotation = plRotation;
		bsf.plChoosePanel = Panel ("PlChoosePanel", null, false);
		playerSelect = bsf.plChoosePanel.AddComponent<PlayerSelectRealated> ();
		playerSelect.US = us;
		playerSelect.plSphere = player.gameObject;
		playerSelect.coinsEarnedLeftText = Txt ("CoinsLeftText", bsf.plChoosePanel);
		playerSelect.priceOfCurrentPlText = Txt ("PriceText", bsf.plChoosePanel);
		playerSelect.startOrBuyText = bsf.startOrBuyText = Txt ("StartOrBuyText", bsf.plChoosePanel);
		playerSelect.contolValImg = Obj ("ControlBar", bsf.plChoosePanel).AddComponent<Image> ();
		playerSelect.jumpValImg = Obj ("JumpBar", bsf.plChoosePanel).AddComponent<Image> ();
		playerSelect.laserValImg = Obj ("LaserBar", bsf.plChoosePanel).AddComponent<Image> ();
		playerSelect.plMat_Middilest_Middle_SideMost = new[] { new Material ("PlayerMiddlest"), new Material ("PlayerMiddle"), new Material ("PlayerSideMost") };
		Texture[][] sets = Enumerable.Range (0, 5).Select (s => Enumerable.Range (0, 3).Select (i => new Texture { name = "Set" + s + "_" + i }).ToArray ()).ToArray ();
		playerSelect.set_0_Textures = sets [0];
		playerSelect.set_1_Textures = sets [1];
		playerSelect.set_2_Textures = sets [2];
		playerSelect.set_3_Textures = sets [3];
		playerSelect.set_4_Textures = sets [4];
		bsf.playerSelectRelated = playerSelect;

		bsf.common_ToPlChooseAndGamePlay = Obj ("CommonToPlChooseAndGamePlay", null, false);
		bsf.gamePlayRelatedUI = Panel ("GamePlayUI", bsf.common_ToPlChooseAndGamePlay, false);
		gm.currentScore_Text = Txt ("ScoreText", bsf.gamePlayRelatedUI);
		gm.currentNumOfCoins_Text = Txt ("CoinsText", bsf.gamePlayRelatedUI);
		bsf.boostDisplayAndPause = Panel ("BoostDisplayAndPause", bsf.gamePlayRelatedUI, false);
		GameObject countdown = Obj ("ThreeTwoOneGo", bsf.common_ToPlChooseAndGamePlay, false);
		countdown.AddComponent<Text> ();
		bsf.threeTwoOne = countdown.AddComponent<ThreeTwoOneGo> ();
		swipe = Obj ("SwipeArea", bsf.common_ToPlChooseAndGamePlay, false).AddComponent<SwipeToControlPlayer> ();
		swipe.player = player;
		bsf.swipeToControllPlayer = swipe;

		bsf.gamePausePanel = Panel ("GamePausedPanel", null, false).AddComponent<GamePausedPanel> ();
		bsf.getRevivedPanel = Panel ("GetRevivedPanel", null, false);
		bsf.getRevivedPanel.AddComponent<GetRevivedPanel> ();
		GameObject gameOver = Panel ("GameOverPanel", null, false);
		bsf.gameOverPanel = gameOver.AddComponent<GameOverPanel> ();
		gm.finalScoreText = Txt ("FinalScoreText", gameOver);
		gm.finalCoinText = Txt ("FinalCoinText", gameOver);
		bsf.highScoreHappines = Panel ("NewHighScore", gameOver, false);
		Txt ("MotivatingText", bsf.highScoreHappines).gameObject.AddComponent<MotivatingText> ();
		bsf.highScoreToShow = Panel ("HighScoreToShow", gameOver, false);
		bsf.highScoreToShowText = Txt ("HighScoreToShowText", bsf.highScoreToShow);
		bsf.doubleCoinsButton = Panel ("DoubleCoinsButton", gameOver, false);
		bsf.rateTheGame = Panel ("RateTheGameButton", gameOver, false);
		bsf.shareYourHighScore = Panel ("ShareYourHighScoreButton", gameOver, false);
		bsf.notificationPanel = Panel ("NotificationPanel", null, false);
		bsf.notificationText = Txt ("NotificationText", bsf.notificationPanel);
	}

	/// <summary>A settings toggle and its slider; the slider's change is wired to save it, and to change, if given.</summary>
	private void Setting (string name, int sliderType, Action<Slider> change)
	{
		Slider slider = Obj (name + "Slider", startUpMenu.settingsPanel).AddComponent<Slider> ();
		SliderValueUpdate valueUpdate = slider.gameObject.AddComponent<SliderValueUpdate> ();
		valueUpdate.US = us;
		valueUpdate.sliderType = (SliderValueUpdate.SliderType) sliderType;
		slider.onValueChanged.AddListener (value => valueUpdate.ChangeSGDvalueBySlider ());
		if (change != null) slider.onValueChanged.AddListener (value => change (slider));
		GameObject toggleObject = Obj (name + "Toggle", startUpMenu.settingsPanel);
		toggleObject.AddComponent<Image> ();
		SoundMusicAndVibToggle toggle = toggleObject.AddComponent<SoundMusicAndVibToggle> ();
		toggle.US = us;
		toggle.slider = slider;
		toggle.sliderType = (SoundMusicAndVibToggle.SliderType) sliderType;
		toggle.enabledColor = new Color (1, 1, 1);
		toggle.disabledColor = new Color (0.4f, 0.4f, 0.4f);
	}

	private void WireWorld (Material roadMaterial)
	{
		GameObject world = Obj ("GamePlayRelated", null, false);
		gamePlay = world.AddComponent<GamePlayRelated> ();
		gamePlay.US = us;
		gamePlay.gm = gm;
		gamePlay.roadFloorScrollScript = road;
		GameObject spawnPoint = Obj ("SpawnPoint", world);
		spawnPoint.transform.position = new Vector3 (0, 0, 60);
		gamePlay.left_walls = Movers ("LeftWall", "Wall", -1.1f, spawnPoint);
		gamePlay.right_walls = Movers ("RightWall", "Wall", 1.1f, spawnPoint);
		gamePlay.mid_walls = Movers ("MidWall", "Wall", 0, spawnPoint);
		gamePlay.jump_walls = Movers ("JumpWall", "Wall", 0, spawnPoint);
		gamePlay.left_Coins = Movers ("LeftCoin", "Coin", -1.1f, spawnPoint);
		gamePlay.right_Coins = Movers ("RightCoin", "Coin", 1.1f, spawnPoint);
		gamePlay.left_LaserBoost = Movers ("LeftLaserBoost", "LaserBoost", -1.1f, spawnPoint);
		gamePlay.right_laserBoost = Movers ("RightLaserBoost", "LaserBoost", 1.1f, spawnPoint);
		gamePlay.circles = Movers ("Circle", "Untagged", 8, spawnPoint);
		gamePlay.triangles = Movers ("Triangle", "Untagged", 8, spawnPoint);
		gamePlay.squares = Movers ("Square", "Untagged", 8, spawnPoint);
		foreach (GameObject shape in gamePlay.circles.Concat (gamePlay.triangles).Concat (gamePlay.squares)) {
			Obj ("Mesh", shape).AddComponent<MeshFilter> ();
			RotatingBG_CirclesTriangleEtc rotating = shape.AddComponent<RotatingBG_CirclesTriangleEtc> ();
			rotating.rotate = true;
			rotating.Roatation_x = rotating.Rotation_y = rotating.Rotation_z = 1;
		}
		gamePlay.circleMeshFilter = gamePlay.circles [0].GetComponentInChildren<MeshFilter> ();
		gamePlay.triangleMeshFilter = gamePlay.triangles [0].GetComponentInChildren<MeshFilter> ();
		gamePlay.squareMeshFilter = gamePlay.squares [0].GetComponentInChildren<MeshFilter> ();
		gamePlay.circleMeshes = new[] { new Mesh { name = "Circle0" } };
		gamePlay.triangleMeshes = Enumerable.Range (0, 3).Select (i => new Mesh { name = "Triangle" + i }).ToArray ();
		gamePlay.squareMeshes = Enumerable.Range (0, 3).Select (i => new Mesh { name = "Square" + i }).ToArray ();
		gamePlay.circleMaterial = new Material ("Circle");
		gamePlay.triangleMaterial = new Material ("Triangle");
		gamePlay.squareMaterial = new Material ("Square");
		gamePlay.colors = new[] { new Color (0, 1, 1), new Color (1, 0, 1), new Color (1, 1, 0), new Color (0, 1, 0) };
		gamePlay.allMaterialsToBeCurved = new[] { roadMaterial, new Material ("Walls") };
		bsf.gamePlayRelated = gamePlay;

		resseter = Obj ("Resseter");
		resseter.transform.position = new Vector3 (0, 0, -10);
		resseter.AddComponent<BoxCollider> ();
		resseter.AddComponent<Resseter> ();
	}

	private GameObject[] Movers (string name, string tag, float x, GameObject spawnPoint)
	{
		return Enumerable.Range (0, 2).Select (i => {
			GameObject mover = Obj (name + i, spawnPoint, false);
			mover.tag = tag;
			mover.transform.localPosition = new Vector3 (x, 1, 0);
			mover.AddComponent<BoxCollider> ();
			MoveTowards moveTowards = mover.AddComponent<MoveTowards> ();
			moveTowards.US = us;
			movers.Add (moveTowards);
			return mover;
		}).ToArray ();
	}

	private static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject gameObject = new GameObject (name);
		gameObject.transform.parent = parent?.transform;
		gameObject.SetActive (active);
		return gameObject;
	}

	private GameObject Panel (string name, GameObject parent, bool active)
	{
		GameObject panel = Obj (name, parent, active);
		panels.Add (panel);
		return panel;
	}

	private static Text Txt (string name, GameObject parent)
	{
		return Obj (name, parent).AddComponent<Text> ();
	}

	#region the host's input and frames
	public void Load ()
	{
		Host.Load ();
	}

	/// <summary>Runs frames for that much game time, or until the game quits.</summary>
	public void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / FrameStep) && !Application.quitRequested; i++) {
			Physics ();
			Host.Step (FrameStep);
		}
	}

	/// <summary>A key pressed in one frame and released in the next.</summary>
	public void Key (KeyCode key)
	{
		Input.PressKey (key);
		Wait (FrameStep);
		Input.ReleaseKey (key);
		Wait (FrameStep);
	}

	/// <summary>Pointer down at (x1, y1) and up at (x2, y2) on the swipe area; false where it is hidden.</summary>
	public bool Swipe (float x1, float y1, float x2, float y2)
	{
		return Press (swipe, x1, y1, x2, y2);
	}

	/// <summary>A drag from x1 to x2 on the character preview; false where it is hidden.</summary>
	public bool Spin (float x1, float x2)
	{
		return Press (dragToSpin, x1, 0, x2, 0);
	}

	private static bool Press<T> (T target, float x1, float y1, float x2, float y2) where T : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		if (!target.gameObject.activeInHierarchy) return false;
		target.OnPointerDown (new PointerEventData { position = new Vector2 (x1, y1) });
		target.OnPointerUp (new PointerEventData { position = new Vector2 (x2, y2) });
		return true;
	}

	/// <summary>
	/// The nearest active object with that tag touches the player's trigger that is on; false where
	/// there is none or the player is hidden.
	/// </summary>
	public bool Hit (string tag)
	{
		GameObject other = Host.allObjects.Where (o => o.tag == tag && o.activeInHierarchy)
			.OrderBy (o => Vector3.Distance (o.transform.position, player.transform.position)).FirstOrDefault ();
		Transform part = new[] { player.plTrigNotGiver, player.leftPartOfPlayer, player.rightPartOfPlayer }.FirstOrDefault (p => p.GetComponent<Collider> ().enabled);
		if (other == null || part == null || !player.gameObject.activeInHierarchy) return false;
		Host.Trigger (part.gameObject, other.GetComponent<Collider> ());
		return true;
	}

	/// <summary>What the screen shows: the active panels, every active Text, the player and the road.</summary>
	public IEnumerable<string> Show ()
	{
		yield return "panels: " + string.Join (", ", panels.Where (p => p.activeInHierarchy).Select (p => p.name));
		foreach (GameObject o in Host.allObjects.Where (o => o.activeInHierarchy && o.GetComponent<Text> () != null))
			yield return o.name + ": " + o.GetComponent<Text> ().text.Replace ("\n", " ");
		if (player.gameObject.activeInHierarchy)
			yield return "player: " + player.transform.position + ", parts at x " + player.leftPartOfPlayer.localPosition.x + " and " + player.rightPartOfPlayer.localPosition.x;
		yield return "road: " + string.Join (", ", movers.Where (m => m.gameObject.activeInHierarchy && m.tag != "Untagged").Select (m => m.gameObject.name));
	}

	/// <summary>
	/// The physics the scripts wait for: gravity and the landing on the road floor, objects that pass
	/// behind the player reaching the Resseter, and wall-breaking particles hiding after a second.
	/// </summary>
	private void Physics ()
	{
		Transform body = player.transform;
		if (player.gameObject.activeInHierarchy && playerBody.useGravity && (airborne || playerBody.velocity.y > 0)) {
			playerBody.velocity += Vector3.up * (-9.81f * FrameStep);
			body.position += playerBody.velocity * FrameStep;
			airborne = body.position.y > RoadHeight;
			if (!airborne) {
				body.position = new Vector3 (body.position.x, RoadHeight, body.position.z);
				playerBody.velocity = Vector3.zero;
				Host.Collide (player.gameObject, new Collision (roadFloor));
			}
		}
		foreach (MoveTowards mover in movers)
			if (mover.gameObject.activeInHierarchy && mover.transform.position.z < resseter.transform.position.z)
				Host.Trigger (resseter, mover.GetComponent<Collider> ());
		foreach (GameObject particle in player.wallBreakingParticles) {
			if (!particle.activeSelf) particlesShownAt.Remove (particle);
			else if (!particlesShownAt.ContainsKey (particle)) particlesShownAt [particle] = Time.time;
			else if (Time.time - particlesShownAt [particle] > 1) particle.SetActive (false);
		}
	}
	#endregion
}//Class
