/*
 * Drives the game's screen flow from button presses and collision calls. It covers the startup
 * menu, player choice and purchase, the countdown start, pause and resume, death, revive or game
 * over, and the return home. It toggles panels and scene objects, and hands speed, score, ads and
 * saving to the GameManager, SavingGameData, UnityAds and other components it fetches from its own
 * GameObject in Start. Pausing and game over store the current move, floor-scroll and rotation
 * speeds in the temp fields, so a resume or revive can restore them after a 5-second countdown.
 * During play a repeating invoke raises speeds by score tier every 2 seconds, and pausing, game
 * over and going home cancel it by name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ButtonAndPanelFunctions : MonoBehaviour
{
    #region referencing objects
    //-------------- StartUp menu Panel and its components.-------------
    [Space(10)]
    public GameObject startUpMenuPanel;
    public GameObject common_ToPlChooseAndGamePlay;
    public GameObject plChooseRelated;
    public GameObject plChoosePanel;
    public GameObject startUpMenuParticles;
    public GameObject gamePlayRelatedUI;
    public GameObject boostDisplayAndPause;


    //--------------game over panel and its components.------------------------
    [Space(10)]
    public GameObject getRevivedPanel;
    public GameObject highScoreHappines;
    public GameObject highScoreToShow;
    public Text highScoreToShowText;
    public GameObject doubleCoinsButton;
    public GameObject rateTheGame;
    public GameObject shareYourHighScore;




    //------------------ Various Things ---------------
    [Space(10)]
    public Player player;
    public PlayerSelectRealated playerSelectRelated;
    public ScrollSpecificMaterial roadFlooarMaterial;
    public MainCameraLerpMoveRotate mainCam;
    public ThreeTwoOneGo threeTwoOne;
    public SwipeToControlPlayer swipeToControllPlayer;
    public GamePlayRelated gamePlayRelated;
    public GamePausedPanel gamePausePanel;
    public GameOverPanel gameOverPanel;




    //----------------PlayerShell related.------------
    [Space(10)]
    public GameObject playerBrokenParent;
    /// <summary>
    /// Trail objects switched off together through UniversalScript when the game pauses.
    /// </summary>
    public GameObject[] playerTrails;



    //-----------------notificatin panel.--------------
    [Space(10)]
    public GameObject notificationPanel;
    public Text notificationText;
    public Text startOrBuyText;

    #endregion
    //---------------Private variables-------------
    //Rigidbody 
    private Rigidbody plRb;
    //player's rotate component.
    private PlRotation playerRotation;
    //through C# Script
    private float tempPlForwardRotSpeed;
    /// <summary>
    /// Speeds saved by PauseGame and GameOver and written back by RestartGameAfterPausedEnum when
    /// the countdown ends.
    /// </summary>
    private float tempMoveSpeed;
    private float tempFloorMoveSped;

    private UniversalScript US;
    private GameManager gm;
    private SavingGameData sgd;
    private SoundManager sm;
    private UnityAds ads;
    private void Start()
    {
        // Every sibling script is fetched with GetComponent from this same GameObject, so those
        // components must sit beside this one; the player must carry PlRotation and a Rigidbody,
        // or later calls through these fields fail.
        US = GetComponent<UniversalScript>();
        gm = GetComponent<GameManager>();
        sgd = GetComponent<SavingGameData>();
        sm = GetComponent<SoundManager>();
        ads = GetComponent<UnityAds>();
        playerRotation = player.GetComponent<PlRotation>();
        plRb = player.GetComponent<Rigidbody>();
    }

    private void Update()
    {
        

        
    }




    //---------------------Start of the game Functions----------------------
    public void Play_ofStartUpMenu()                //Called from Start Panel By #Play Button#
    {
        // Swaps the startup menu for the player-choice screen and shows the player at height 1.5,
        // with floor scroll, curved-material offsets and trails all zeroed.
        startUpMenuPanel.SetActive(false);
        common_ToPlChooseAndGamePlay.SetActive(true);
        plChooseRelated.SetActive(true);
        startUpMenuParticles.SetActive(false);
        plChoosePanel.SetActive(true);
        player.gameObject.SetActive(true);
        player.transform.position = new Vector3(0, 1.5f, 0);
        
        roadFlooarMaterial.scrollSpeed_Y = 0;
        gamePlayRelated.ChangeCurvedMaterialQOffsets(0, 0);
        player.TogglePlayerTrailParent(false);
    }

    public void GoBack_fromPlChooseScreen()         //Called by #Back button# .
    {
        startUpMenuPanel.SetActive(true);
        common_ToPlChooseAndGamePlay.SetActive(false);
        plChooseRelated.SetActive(false);
        startUpMenuParticles.SetActive(true);
        plChoosePanel.SetActive(false);
        player.gameObject.SetActive(false);
        // The player is parked at height 2.42 while hidden; Play_ofStartUpMenu puts it back at
        // 1.5.
        player.transform.position = new Vector3(0, 2.42f, 0);
        roadFlooarMaterial.scrollSpeed_Y = 0;
    }

    public void StartGame_fromPlChooseScreen()      //called from Player Choose Panel By #Start Button#.
    {
        // activePlTracking picks the choice: 0 starts at once; 1 to 4 cost 200, 500, 800 and 1200
        // coins unless already bought; any other value starts nothing.
        if (gm.activePlTracking == 0)
        {
            StartPlaying();

        }
        //----------------------------------------------------
        if (gm.activePlTracking == 1)
        {
            PlayOrNotAccordingly(200, sgd.second_Pl_Purchased);


        }
        if (gm.activePlTracking == 2)
        {
            PlayOrNotAccordingly(500, sgd.third_Pl_Purchased);


        }
        if (gm.activePlTracking == 3)
        {
            PlayOrNotAccordingly(800, sgd.fourth_Pl_Purchased);


        }
        if (gm.activePlTracking == 4)
        {
            PlayOrNotAccordingly(1200, sgd.fifth_Pl_Purchased);
        }
        
        // Offsets are reset even when the purchase is refused and no game starts.
        gamePlayRelated.ChangeCurvedMaterialQOffsets(0,0);
    }



    void StartPlaying()
    {
        // Resets the player for a fresh run: display type 0, laser wires at unit scale and hidden,
        // gravity on and forward rotation stopped. The protecting shell stays on through the
        // countdown until StartPlayRelated removes it.
        plChooseRelated.SetActive(false);
        plChoosePanel.SetActive(false);
        player.gameObject.SetActive(true);
        playerRotation.plActTypeCon = 0;
        playerRotation.ChangePlayerDisplayType();
        playerRotation.plLaserWires.transform.localScale = Vector3.one;
        playerRotation.plLaserWires.SetActive(false);
        plRb.useGravity = true;
        player.SetForwardRotation(0);

        //--------------------Camera movement 
        mainCam.targetPosition = new Vector3(0, 3, -6);
        mainCam.lerpMove = true;


        threeTwoOne.gameObject.SetActive(true);
        player.TogglePlProtectingShell(true);
        //------------texture offset change-----------------
        gamePlayRelated.ChangeCurvedMaterialQOffsets(0, 0);

        // Score and coins are zeroed before the countdown, so the score coroutine started 5 s
        // later counts from 0.
        gm.MakeScoreAndCoinZeroAtStart();
        player.DisableBoost();
        StartCoroutine(StartPlayRelated());
    }

    public void PauseGame()                         //Called By #MENU Button#
    {
        gamePausePanel.gameObject.SetActive(true);
        // The rotation, move and floor speeds are read before the rotation and move speed are set
        // to 0; otherwise the resume would restore zeros.
        tempPlForwardRotSpeed = player.plRotatingForward.Roatation_x;
        player.SetForwardRotation(0);
        swipeToControllPlayer.gameObject.SetActive(false);
        tempMoveSpeed = gm.wallCoinsLaserBoostMoveSpeed;
        tempFloorMoveSped = roadFlooarMaterial.scrollSpeed_Y;
        gm.wallCoinsLaserBoostMoveSpeed = 0;
        gamePlayRelated.StopObjIns();
        US.ForEachActivateDeactivate(playerTrails, false);
        player.TogglePlayerTrailParent(false);
        // The string must match the name given to InvokeRepeating. Without this, the next 2 s tick
        // would write tier speeds over the zeroed move speed, because pausing leaves gamePlayState
        // unchanged.
        CancelInvoke("SetSpeedsOnDiffDurations");
        gm.StopIncreasingScore();
    }

    public void Restart_AfterGamePause()        //Called By #Yes, Restart Button#
    {
        gamePausePanel.gameObject.SetActive(false);
        player.TogglePlProtectingShell(false);
        threeTwoOne.gameObject.SetActive(true);
        // The countdown object is shown now, and the coroutine restores play after 5 s.
        StartCoroutine(RestartGameAfterPausedEnum());
    }

    public void GameOver()      //called By #Collision on spur--#
    {
        
        // The speeds are saved before MakeGameOver drives the move speed to 0. RevivePlayer reuses
        // these move and floor values and only re-reads the rotation speed itself.
        tempMoveSpeed = gm.wallCoinsLaserBoostMoveSpeed;
        tempFloorMoveSped = roadFlooarMaterial.scrollSpeed_Y;
        swipeToControllPlayer.gameObject.SetActive(false);
        player.TogglePlayerTrailParent(false);
        gm.StopIncreasingScore();
        player.DisableBoost();
        CancelInvoke("SetSpeedsOnDiffDurations");
        StartCoroutine(MakeGameOver());
    }

    public void Restart_AfterGameOver()     //Called By #Restart Button in game over panel#
    {
        StartCoroutine(Restart_AfterGameOverEnum());

    }
    /// <summary>
    /// Buys the choice when coins strictly exceed the price. For example, 500 coins at price 500
    /// shows "Not Enough Coins.", while 501 coins buys it and leaves 1.
    /// </summary>
    public void PlayOrNotAccordingly(int _price, bool _purchased)
    {
        if (!_purchased)
        {
            if (sgd.coinsLeft > _price)
            {
                // _purchased is only a local copy. The saved flag is set 1 s later by
                // SetSavingGameData, based on activePlTracking at that moment.
                _purchased = true;
                sgd.coinsLeft -= _price;
                ActivateNotificateionPanel("Congrats! You Bought.");
                StartCoroutine(SetSavingGameData());
                playerSelectRelated.coinsEarnedLeftText.text = sgd.coinsLeft.ToString();
            }
            else
            {
                ActivateNotificateionPanel("Not Enough Coins.");
            }
        }

        if (_purchased)
        {
            // Play starts 1 s later through Invoke by method name, which also reaches the private
            // StartPlaying.
            Invoke("StartPlaying",1.0f);
        }
    }



    //---------------------end of gamePlay.--------------

    public void ShareGame()
    {
        // Both share methods clear the body and then call the same share routine.
        US.body = string.Empty;
        US.ShareTheGame();
    }

    public void ShareHighScore()
    {
        US.body = string.Empty;
        US.ShareTheGame();
    }

    /// <summary>
    /// Returns to the menu and restores menu state: the player is hidden with gravity off and
    /// forward rotation 6, spawning and score coroutines are stopped, and moving objects are reset.
    /// </summary>
    public void GoHome()                                // end button # called from gameOverPanel.
    {
        gameOverPanel.gameObject.SetActive(false);
        startUpMenuPanel.SetActive(true);
        startUpMenuParticles.SetActive(true);
        common_ToPlChooseAndGamePlay.SetActive(false);

        player.gameObject.SetActive(false);
        roadFlooarMaterial.scrollSpeed_Y = 0;
        plRb.useGravity = false;
        player.SetForwardRotation(6.0f);

        playerRotation.plActTypeCon = 0;
        playerRotation.ChangePlayerDisplayType();

        mainCam.targetPosition = new Vector3(0, 3, -6);
        mainCam.lerpMove = true;
        gamePlayRelated.ChangeCurvedMaterialQOffsets(0, 0);
        player.enabled = true;
        swipeToControllPlayer.gameObject.SetActive(false);
        gamePlayRelated.gameObject.SetActive(false);
        gamePlayRelatedUI.SetActive(false);
        gamePlayRelated.StopObjIns();
        boostDisplayAndPause.SetActive(false);
        gamePausePanel.gameObject.SetActive(false);
        gamePlayRelated.ResetAllMovingGameOjects();
        playerBrokenParent.SetActive(false);
        playerRotation.plLaserWires.transform.localScale = Vector3.one;
        playerRotation.plLaserWires.SetActive(false);
        player.TogglePlayerTrailParent(false);
        gm.StopIncreasingScore();
        gm.StopShowingScore();
        player.DisableBoost();
        // Adds this run's coins to coinsLeft, keeps the higher score and saves. SaveLoadSGD then
        // saves and reloads once more.
        gm.SetHighScoreAndSaveCoinsAndHighScore();
        SaveLoadSGD();
        CancelInvoke("SetSpeedsOnDiffDurations");
    }
    public void GetRevived_OK()
    {
        getRevivedPanel.SetActive(false);
        // The reward type is set before the rewarded ad is shown.
        ads.rewardType = UnityAds.RewardType.reviveLife;
        ads.ShowRewardedAd();
    }

    public void GetRevived_No()
    {
        getRevivedPanel.SetActive(false);
        
        // This must run before SetHighScoreAndSaveCoinsAndHighScore. That call raises
        // sgd.highScore to currentScore, after which the new-best branch could no longer be
        // chosen.
        ActivateGameObjectsAccToHighScoreOrDoubleCoins();
        gm.SetHighScoreAndSaveCoinsAndHighScore();
        gameOverPanel.gameObject.SetActive(true);
        gm.StartShowingScore();
        gm.ShowFinalCoins();
        ads.ShowAd();
    }

    
    /// <summary>
    /// Re-enters the resume path. It brings the player back, hides the broken pieces and panels,
    /// and stops spawning. Restart_AfterGamePause then shows the countdown and, after 5 s, restores
    /// the speeds GameOver saved.
    /// </summary>
    public void RevivePlayer()
    {
        ActivateNotificateionPanel("Congrats! Keep Playing.");
        tempPlForwardRotSpeed = player.plRotatingForward.Roatation_x;
        player.SetForwardRotation(0);
        gameOverPanel.gameObject.SetActive(false);
        getRevivedPanel.SetActive(false);
        player.gameObject.SetActive(true);
        playerBrokenParent.SetActive(false);
        gamePlayRelated.StopObjIns();
        Restart_AfterGamePause();
    }

    public void DoubleCoins_byButton()
    {
        ads.rewardType = UnityAds.RewardType.doubleCoins;
        ads.ShowRewardedAd();
    }

    public void DoubleCoinsFunctions()
    {
        // Doubles currentNumOfCoins, refreshes the final coin text, and replaces the double-coins
        // button with the rate button.
        gm.DoubleCoins();
        ActivateNotificateionPanel("Congrats! Coin Doubled.");
        sm.Play_PlSwipe();
        gm.ShowFinalCoins();
        shareYourHighScore.SetActive(false);
        rateTheGame.SetActive(true);
        doubleCoinsButton.SetActive(false);
    }


    //------Carrying Out Savings-------
    public void SaveLoadSGD()
    {
        // Saves and then reloads, so the SavingGameData fields hold what was stored.
        sgd.SaveData();
        sgd.LoadSavedData();
    }


    //----------- Notification ------------------------
    void ActivateNotificateionPanel(string _notMessage)
    {
        notificationText.text = _notMessage;
        notificationPanel.SetActive(true);
    }


    //------------------------------ Ads Shit ------------------

    void ActivateGameObjectsAccToHighScoreOrDoubleCoins()
    {
        
        // The two score tests are complementary, so exactly one of them runs. A new best shows the
        // celebration; otherwise the stored high score is shown.
        if (gm.currentScore > sgd.highScore)
        {
            highScoreToShow.SetActive(false);
            highScoreHappines.SetActive(true);
        }
        if (gm.currentScore <= sgd.highScore)
        {
            highScoreHappines.SetActive(false);
            highScoreToShowText.text = sgd.highScore.ToString();
            highScoreToShow.SetActive(true);
        }

        // With an ad ready, only the double-coins button shows. Without one, a new best gets the
        // share button and any other score gets the rate button.
        if (ads.IsAdReady())
        {
            shareYourHighScore.SetActive(false);
            rateTheGame.SetActive(false);
            doubleCoinsButton.SetActive(true);
        }

        if (!ads.IsAdReady())
        {
            if (gm.currentScore > sgd.highScore)
            {
                shareYourHighScore.SetActive(true);
                rateTheGame.SetActive(false);
                doubleCoinsButton.SetActive(false);
            }
            else
            {
                shareYourHighScore.SetActive(false);
                rateTheGame.SetActive(true);
                doubleCoinsButton.SetActive(false);
            }
        }
    }


   void SetSpeedsOnDiffDurations()
    {
        // Runs only in normal state without an active boost. The tiers are applied in rising
        // order, and each one whose threshold the score exceeds overwrites the last, so the
        // highest passed tier wins. A score of 950, for example, ends on the 900 tier: move 45,
        // floor -6, rotation 7, gaps 1.7 and 0.17. At a score of 200 or less, nothing changes.
        if (gm.gamePlayState == GameManager.GamePlayState.normal &&!player.boostIsActive)
        {
            SetSpeedsOfVariousThings_Root(200, 30.0f, -4.0f, 6.0f, 2.0f, 0.2f);
            SetSpeedsOfVariousThings_Root(300, 35.0f,-5.0f,6.0f,2.0f,0.2f);
            SetSpeedsOfVariousThings_Root(600, 40.0f, -5.0f, 6.0f,  1.9f,0.18f);
            SetSpeedsOfVariousThings_Root(900, 45.0f, -6.0f, 7.0f, 1.7f, 0.17f);
            SetSpeedsOfVariousThings_Root(1500, 50.0f, -6.0f, 7.0f, 1.7f, 0.16f); 
            SetSpeedsOfVariousThings_Root(2000, 50.0f, -6.0f, 7.0f, 1.6f, 0.15f);
            SetSpeedsOfVariousThings_Root(2500, 55.0f, -7.0f, 7.0f, 1.6f, 0.15f);
            SetSpeedsOfVariousThings_Root(3000, 60.0f, -7.0f, 8.0f, 1.6f, 0.14f);
            SetSpeedsOfVariousThings_Root(4000, 60.0f, -8.0f, 8.0f, 1.5f, 0.14f);
            SetSpeedsOfVariousThings_Root(5000, 65.0f, -8.0f, 9.0f, 1.5f, 0.14f);
            SetSpeedsOfVariousThings_Root(6000, 65.0f, -9.0f, 9.0f, 1.5f, 0.13f);
            SetSpeedsOfVariousThings_Root(10000, 70.0f, -9.0f, 10.0f, 1.5f, 0.13f);
            SetSpeedsOfVariousThings_Root(15000, 70.0f, -10.0f, 10.0f, 1.5f, 0.13f);
            SetSpeedsOfVariousThings_Root(20000, 75.0f, -10.0f, 10.0f, 1.5f, 0.13f);
            SetSpeedsOfVariousThings_Root(25000,75.0f, -11.0f, 11.0f, 1.4f,0.12f);
            SetSpeedsOfVariousThings_Root(35000, 80.0f, -11.0f, 11.0f, 1.4f, 0.12f);
            SetSpeedsOfVariousThings_Root(45000, 80.0f,-11.0f,11.0f,1.4f,0.12f);
            SetSpeedsOfVariousThings_Root(65000, 85.0f, -12.0f, 12.0f, 1.3f, 0.12f);
            SetSpeedsOfVariousThings_Root(85000, 85.0f, -12.0f, 12.0f, 1.3f, 0.12f);
            SetSpeedsOfVariousThings_Root(100000,90.0f,-12.0f,12.0f,1.2f,0.11f);
        }
    }
    void SetSpeedsOfVariousThings_Root(int _scoreCondition, float _movObjSpeed, float _roadMaterialScrollSpeed, float _playerRotateSpeed, float _movingObjectsInsGap, float _cirTriSqInsGap)
    {
        // The comparison is strict, so a score exactly equal to the threshold does not reach that
        // tier.
        if (gm.currentScore > _scoreCondition)
        {
            gm.wallCoinsLaserBoostMoveSpeed = _movObjSpeed;
            roadFlooarMaterial.scrollSpeed_Y = _roadMaterialScrollSpeed;
            player.plRotatingForward.Roatation_x = _playerRotateSpeed;
            gm.objInsGap = _movingObjectsInsGap;
            gm.cirTriSquInsGap = _cirTriSqInsGap;
        }
    }


    

    //-----------------------End--------------
    //--------------Coroutines---------------

    IEnumerator SetSavingGameData()
    {
        // After 1 s, marks the currently tracked choice as bought and relabels the start button
        // "Start".
        yield return new WaitForSeconds(1.0f);
        {
            if (gm.activePlTracking == 1)
            {
                sgd.second_Pl_Purchased = true;
            }
            if (gm.activePlTracking == 2)
            {
                sgd.third_Pl_Purchased = true;
            }
            if (gm.activePlTracking == 3)
            {
                sgd.fourth_Pl_Purchased = true;
            }
            if (gm.activePlTracking == 4)
            {
                sgd.fifth_Pl_Purchased = true;
            }

        }
        startOrBuyText.text = "Start";
        yield return null;
    }
    IEnumerator StartPlayRelated()
    {
        // Moving objects are reset at once. The 5 s wait matches the countdown, after which
        // control, spawning, trails and UI are enabled with base speeds 20, 6 and -4, and
        // gamePlayState is set to normal.
        gamePlayRelated.ResetAllMovingGameOjects();
        playerBrokenParent.SetActive(false);
        yield return new WaitForSeconds(5.0f);
        player.enabled = true;
        swipeToControllPlayer.gameObject.SetActive(true);
        gamePlayRelated.gameObject.SetActive(true);
        player.TogglePlProtectingShell(false);
        gm.wallCoinsLaserBoostMoveSpeed = 20.0f;
        player.plRotatingForward.Roatation_x = 6.0f;
        roadFlooarMaterial.scrollSpeed_Y = -4.0f;
        gamePlayRelatedUI.SetActive(true);
        boostDisplayAndPause.SetActive(true);
        gm.gamePlayState = GameManager.GamePlayState.normal;
        gamePlayRelated.StartObjectIns();
        player.TogglePlayerTrailParent(true);
        ads.InitializeAds();
        // The first speed-tier check comes 2 s after play begins, then every 2 s.
        InvokeRepeating("SetSpeedsOnDiffDurations", 2.0f, 2.0f);
        gm.StartIncreasingScore();
        gm.StopShowingScore();
        yield return null;
    }

    IEnumerator MakeGameOver()
    {
        player.gameObject.SetActive(false);
        playerBrokenParent.SetActive(true);
        gamePlayRelated.StopObjIns();
        yield return new WaitForSeconds(0.2f);
        // The compound assignment sets the move speed to 0 in place and also passes 0 as the
        // target.
        gm.ChangeMoveSpeedFunction(gm.wallCoinsLaserBoostMoveSpeed -= gm.wallCoinsLaserBoostMoveSpeed, 0.2f);
        yield return new WaitForSeconds(3.0f);
        // After about 3.2 s in total, a ready ad offers revival; otherwise the game-over panel is
        // filled and shown directly.
        bool _adIsReady = ads.IsAdReady();
        if (_adIsReady)
        {
            getRevivedPanel.SetActive(true);
        }
        if (!_adIsReady)
        {
            ActivateGameObjectsAccToHighScoreOrDoubleCoins();
            gm.SetHighScoreAndSaveCoinsAndHighScore();
            gameOverPanel.gameObject.SetActive(true);
            gm.StartShowingScore();
            gm.ShowFinalCoins();
            ads.ShowAd();
        }
        yield return null;
    }


    IEnumerator RestartGameAfterPausedEnum()
    {
        // After the 5 s countdown, the saved speeds are restored and spawning, the score and speed
        // tiers resume with gamePlayState set to normal.
        yield return new WaitForSeconds(5.0f);
        swipeToControllPlayer.gameObject.SetActive(true);
        player.SetForwardRotation(tempPlForwardRotSpeed);
        gm.wallCoinsLaserBoostMoveSpeed = tempMoveSpeed;
        roadFlooarMaterial.scrollSpeed_Y = tempFloorMoveSped;
        player.TogglePlProtectingShell(false);
        gamePlayRelated.StartObjectIns();
        player.TogglePlayerTrailParent(true);
        gm.gamePlayState = GameManager.GamePlayState.normal;
        gm.StartIncreasingScore();
        ads.InitializeAds();
        InvokeRepeating("SetSpeedsOnDiffDurations", 2.0f, 2.0f);
        yield return null;
    }
    IEnumerator Restart_AfterGameOverEnum()
    {
        // Saves this run's score and coins before StartPlaying resets them to 0.
        yield return new WaitForSeconds(0.1f);
        gm.SetHighScoreAndSaveCoinsAndHighScore();
        SaveLoadSGD();
        player.DisableBoost();
        StartPlaying();
        playerBrokenParent.SetActive(false);
        gameOverPanel.gameObject.SetActive(false);
        yield return null;
    }
}
