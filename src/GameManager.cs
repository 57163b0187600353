/*
 * Holds the live run's state: score, coins, the shared move speed and spawn gaps, and the
 * GamePlayState. Score grows through a named coroutine, and a second coroutine counts the final
 * score up on the game-over panel. Other scripts change the move speed, either directly or
 * smoothly through ChangeMoveSpeedFunction, which Update eases frame by frame. On saving, the
 * run's coins and best score are merged into SavingGameData.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    #region for current Gamepley data
    //-------------Current Gameplay data------------

    [Space(10)]
    public GamePlayState gamePlayState = GamePlayState.normal;
    public int currentScore;
    public int currentNumOfCoins;
    public Text currentScore_Text;
    public Text currentNumOfCoins_Text;


    #endregion
    #region for selected player
    //--------------final Panel data-----------------
    public Text finalScoreText;
    public Text finalCoinText;

    //see player select screen 
    public int activePlTracking;
    #endregion
    #region for change Move Speed

    //--------------------------for ChangeMoveSpeedFunction-------
    public bool changeMoveSpeed;
    float currentMoveSpeed;
    float newMoveSpeed;
    float speedChangeRate;
    #endregion
    #region for referencing objects
    [Space(10)]
    //-------------------Reference Other Scripts--------------

    private UniversalScript US;
    private SavingGameData sgd;
    private ButtonAndPanelFunctions bsf;
    private SoundManager sm;
    #endregion
    #region for speed and gameoject insatntaition
    //for objects Speed
    public float wallCoinsLaserBoostMoveSpeed = 10.0f;
    //for objects instantiation
    public float objInsGap = 2.0f;
    public float cirTriSquInsGap = 1.0f;

    #endregion

    //GamePause state

    public enum GamePlayState
    {
        normal, 
        paused,
        goingToRestartAfterPaused,
        playerDied
    }

    //-----------------------------------------FOR Start() AND Update()----------
    private void Start()
    {
        US = GetComponent<UniversalScript>();
        sgd = GetComponent<SavingGameData>();
        bsf = GetComponent<ButtonAndPanelFunctions>();
        sm = GetComponent<SoundManager>();

    }



    private void Update()
    {
        if (changeMoveSpeed)
        {
            changeMoveSpeedFunction_byUpdate();
        }
    }
    //Called By Various Fuinctions.
    public void ChangeMoveSpeedFunction(float _newMoveSpeed,float _speedChangeRate)
    {
        currentMoveSpeed = wallCoinsLaserBoostMoveSpeed;
        newMoveSpeed = _newMoveSpeed;
        speedChangeRate = _speedChangeRate;
        changeMoveSpeed = true;
    }

    void changeMoveSpeedFunction_byUpdate()
    {
        // Each frame moves speedChangeRate × deltaTime of the remaining gap. Once within 0.1 of
        // the target, it snaps to the target and stops.
        wallCoinsLaserBoostMoveSpeed = Mathf.Lerp(wallCoinsLaserBoostMoveSpeed, newMoveSpeed, speedChangeRate * Time.deltaTime);
        if (Mathf.Abs(wallCoinsLaserBoostMoveSpeed - newMoveSpeed) < 0.1f)
        {
            wallCoinsLaserBoostMoveSpeed = newMoveSpeed;
            changeMoveSpeed = false;
        }

    }

    //-------------functions to call from GamePlayController and Spit_Rotate_Left_Right-----
    public void StartIncreasingScore()
    {
        // Coroutines are started by name, because StopCoroutine with a string only stops
        // coroutines started with that string.
        StartCoroutine(nameof(KeepScoreIncreasing));
    }
    public void StopIncreasingScore()
    {
        StopCoroutine(nameof(KeepScoreIncreasing));
        
    }
    public void StartShowingScore()
    {
        StartCoroutine(nameof(IncreaseScoreToDisplayInThePanel));
    }
    public void StopShowingScore()
    {
        StopCoroutine(nameof(IncreaseScoreToDisplayInThePanel));
    }
    //-------------treatment of Coin at another position----------------
    public void MakeScoreAndCoinZeroAtStart()
    {
        currentScore = 0;
        currentNumOfCoins = 0;
        currentScore_Text.text = "0";
        currentNumOfCoins_Text.text = "0";
    }
    public void SetHighScoreAndSaveCoinsAndHighScore()
    {
        if (currentScore > sgd.highScore)
        {
            sgd.highScore = currentScore;
        }


        // Every call adds the run's coins to coinsLeft again.
        sgd.coinsLeft += currentNumOfCoins;

        bsf.SaveLoadSGD();
    }
    public void DoubleCoins()
    {
        currentNumOfCoins *= 2;
    }
   
    
    public void ShowFinalCoins()
    {
        finalCoinText.text = "0";
        finalCoinText.text = currentNumOfCoins.ToString();

    }

    //------------------------common functions for various------------------


    void IncreaseScore(int _scoreToIncrease)
    {
        currentScore += _scoreToIncrease;
        currentScore_Text.text = currentScore.ToString();
    }


   
    public void IncreaseCoin(int _coins)
    {
        currentNumOfCoins += _coins;
        currentNumOfCoins_Text.text = currentNumOfCoins.ToString();
    }

    //--------------------Coroutines------------

    IEnumerator IncreaseScoreToDisplayInThePanel()
    {
        yield return new WaitForSeconds(0.1f);
        finalScoreText.text = "0";
        int tempScore = 0;
        {
            int rate = 1;
            if(currentScore > 100)
            {
                // Above 100 points, the count steps by a 25th of the score. For example, 1000
                // counts by 40 over 25 frames, while 101 counts by 4 and clamps at 101. At 100 or
                // less it counts by 1 per frame, and a score of 0 skips the loop.
                rate = currentScore / 25;
            }
            while(tempScore < currentScore)
            {
                tempScore += rate;
                if (tempScore > currentScore)
                {
                    tempScore = currentScore;
                }
                finalScoreText.text = tempScore.ToString();
                yield return new WaitForEndOfFrame();
            }
        }
        currentScore = tempScore;
        yield return null;

    }

    IEnumerator KeepScoreIncreasing()
    {
        for (; ; )
        {
            // Adds 1 point every 0.2 s, which is 5 points per second until stopped.
            IncreaseScore(1);
            yield return new WaitForSeconds(0.2f);

        }

    }
}
