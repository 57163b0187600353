/*
 * Moves a player body between two lanes and two widths of split stance, and reacts to what it
 * touches. Left, Right, Up and Down only pick a target and set moveTowards. Update then steps the
 * body or its halves toward that target and snaps them there once close. canBeSwipped locks input
 * until the move ends, or until a jump lands on the road floor. Contacts passed to TriggerEvent
 * collect coins, end the game on walls, or start a laser boost that widens the split and raises
 * speed for about 20 seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    /// <summary>
    /// GameManager, ButtonAndPanelFunctions and SoundManager are all read from this object in
    /// Start, so it must carry all three.
    /// </summary>
    public UniversalScript US;
    public float movementSpeed = 10;
    public float forceAmount = 50;
    public MainCameraLerpMoveRotate mainCamLerp;

    [Space(10)] public GameObject boostBarIndicator_parent;
    public Image boosBarIndicator;

    [Space(10)] public AutoRotation plRotatingForward;

    public GameObject playerProtectingShell;
    public GameObject[] wallBreakingParticles;

    [Space(10)] public GameObject playerTrailsParent;
    public Transform plTrigNotGiver;
    public Transform leftPartOfPlayer;
    public Transform rightPartOfPlayer;
    public Transform plMidTrailPart;
    public Transform plSideTrailPart;
    public Transform plSideMostTrailPart;
    public GameObject laserWiresOfPlayer;
    public GameObject playerProtectionCover;

    public enum MoveTowards
    {
        none,
        left,
        right,
        seperateNormal,
        seperateWithLaser
    }

    /// <summary>
    /// PlayerMove_byUpdate reads this every frame; none means no move is in progress, and each
    /// branch sets it back to none when its target is reached.
    /// </summary>
    public MoveTowards moveTowards;

    public enum PlayerIsAt
    {
        none,
        leftPos,
        rightPos,
        downPos
    }

    /// <summary>
    /// Where the last finished move ended; Left, Right and Down skip their sound when the player is
    /// already there. OnEnable resets it, so this check does not silence the first swipe after
    /// enabling.
    /// </summary>
    private PlayerIsAt playerIsAt;

    private Vector3 startUpPos;
    private Vector3 leftPos;
    private Vector3 rightPos;

    public bool plPosAtLeft = false;
    public bool boostIsActive = false;

    private Rigidbody rb;
    private BoxCollider middleCollider, leftPartCollider, rightPartCollider;
    /// <summary>
    /// Input lock: each accepted swipe sets it false, and it becomes true again when a move
    /// finishes or when the body lands on RoadFloor.
    /// </summary>
    public bool canBeSwipped = true;

    private GameManager gm;
    private ButtonAndPanelFunctions bsf;
    private SoundManager sm;


    void Start()
    {
        gm = US.GetComponent<GameManager>();
        bsf = US.GetComponent<ButtonAndPanelFunctions>();
        sm = US.GetComponent<SoundManager>();

        rb = GetComponent<Rigidbody>();

        // The middle collider serves the joined body and the two part colliders serve the split
        // halves; SeperateJoinSetPosOfPlayerAccordingly switches between them.
        middleCollider = plTrigNotGiver.GetComponent<BoxCollider>();
        leftPartCollider = leftPartOfPlayer.GetComponent<BoxCollider>();
        rightPartCollider = rightPartOfPlayer.GetComponent<BoxCollider>();

        startUpPos = transform.position;

        plMidTrailPart.gameObject.SetActive(true);
    }

    private void OnEnable()
    {
        playerIsAt = PlayerIsAt.none;
    }

    void Update()
    {
        PlayerMove_byUpdate();
    }


    /// <summary>
    /// Each branch moves at movementSpeed units per second via Vector3.MoveTowards and snaps to the
    /// target once within 0.1. With movementSpeed 10 at 60 frames per second a step is about 0.167,
    /// so going from x = 1.1 to -1.1 takes about 14 frames.
    /// </summary>
    private void PlayerMove_byUpdate()
    {
        if (moveTowards == MoveTowards.left)
        {
            //movement
            transform.position = Vector3.MoveTowards(transform.position, leftPos, movementSpeed * Time.deltaTime);

            if (Mathf.Abs(Vector3.Distance(transform.position, leftPos)) < 0.1f)
            {
                transform.position = leftPos;
                moveTowards = MoveTowards.none;
                playerIsAt = PlayerIsAt.leftPos;
                canBeSwipped = true;
            }
        }

        if (moveTowards == MoveTowards.right)
        {
            //calc
            transform.position = Vector3.MoveTowards(transform.position, rightPos, movementSpeed * Time.deltaTime);
            if (Mathf.Abs(Vector3.Distance(transform.position, rightPos)) < 0.1f)
            {
                transform.position = rightPos;
                moveTowards = MoveTowards.none;
                playerIsAt = PlayerIsAt.rightPos;
                canBeSwipped = true;
            }
        }

        if (moveTowards == MoveTowards.seperateNormal)
        {
            // Splitting happens around the centre: the root is pinned to x = 0 every frame while
            // the halves move in local space to -1.7 and 1.7.
            transform.position = new Vector3(0, transform.position.y, transform.position.z);
            leftPartOfPlayer.localPosition = Vector3.MoveTowards(leftPartOfPlayer.localPosition,
                new Vector3(-1.7f, 0, 0), movementSpeed * Time.deltaTime);
            rightPartOfPlayer.localPosition = Vector3.MoveTowards(rightPartOfPlayer.localPosition,
                new Vector3(1.7f, 0, 0), movementSpeed * Time.deltaTime);
            // Only the left half's distance is tested; on arrival both halves are snapped, so the
            // right one also ends exactly at 1.7.
            if (Mathf.Abs(Vector3.Distance(leftPartOfPlayer.localPosition, new Vector3(-1.7f, 0, 0))) < 0.1f)
            {
                leftPartOfPlayer.localPosition = new Vector3(-1.7f, 0, 0);
                rightPartOfPlayer.localPosition = new Vector3(1.7f, 0, 0);
                moveTowards = MoveTowards.none;

                playerIsAt = PlayerIsAt.downPos;

                canBeSwipped = true;
            }
        }

        if (moveTowards == MoveTowards.seperateWithLaser)
        {
            transform.position = new Vector3(0, transform.position.y, transform.position.z);
            leftPartOfPlayer.localPosition = Vector3.MoveTowards(leftPartOfPlayer.localPosition,
                new Vector3(-2.5f, 0, 0), movementSpeed * Time.deltaTime);
            rightPartOfPlayer.localPosition = Vector3.MoveTowards(rightPartOfPlayer.localPosition,
                new Vector3(2.5f, 0, 0), movementSpeed * Time.deltaTime);
            // playerIsAt is not updated in this branch.
            if (Mathf.Abs(Vector3.Distance(leftPartOfPlayer.localPosition, new Vector3(-2.5f, 0, 0))) < 0.1f)
            {
                leftPartOfPlayer.localPosition = new Vector3(-2.5f, 0, 0);
                rightPartOfPlayer.localPosition = new Vector3(2.5f, 0, 0);
                moveTowards = MoveTowards.none;

                canBeSwipped = true;
            }
        }
    }


    /// <summary>
    /// The target keeps the current y and z, so only x changes.
    /// SeperateJoinSetPosOfPlayerAccordingly runs at once, so split halves jump back to the centre
    /// before the slide begins.
    /// </summary>
    public void Left()
    {
        if (canBeSwipped == true)
        {
            //calc
            leftPos = new Vector3(-1.1f, transform.position.y, transform.position.z);
            moveTowards = MoveTowards.left;

            //Sound
            SeperateJoinSetPosOfPlayerAccordingly(moveTowards);

            if (playerIsAt != PlayerIsAt.leftPos)
            {
                sm.Play_PlSwipe();
            }

            canBeSwipped = false;
        }
    }

    public void Right()
    {
        if (canBeSwipped == true)
        {
            //calc
            rightPos = new Vector3(1.1f, transform.position.y, transform.position.z);
            moveTowards = MoveTowards.right;

            //sound
            SeperateJoinSetPosOfPlayerAccordingly(moveTowards);
            if (playerIsAt != PlayerIsAt.rightPos)
            {
                sm.Play_PlSwipe();
            }

            canBeSwipped = false;
        }
    }

    /// <summary>
    /// Up sets no moveTowards state, so no Update branch releases the lock; only OnCollisionEnter
    /// with RoadFloor does.
    /// </summary>
    public void Up()
    {
        if (canBeSwipped == true)
        {
            //calc
            rb.AddForce(Vector3.up * forceAmount, ForceMode.Impulse);

            //sound
            sm.Play_PlJumpClip();

            canBeSwipped = false;
        }
    }

    /// <summary>
    /// The split target is fixed, so coming from the laser split this brings the halves back in
    /// from 2.5 to 1.7.
    /// </summary>
    public void Down()
    {
        if (canBeSwipped == true)
        {
            //calc
            moveTowards = MoveTowards.seperateNormal;

            //sound
            SeperateJoinSetPosOfPlayerAccordingly(moveTowards);

            if (playerIsAt != PlayerIsAt.downPos)
            {
                sm.Play_PlSeperatingClip();
            }

            canBeSwipped = false;
        }
    }

    /// <summary>
    /// Unlike the swipe methods, this ignores canBeSwipped, so a boost replaces whatever move is in
    /// progress.
    /// </summary>
    private void BoostActivated()
    {
        //calc
        moveTowards = MoveTowards.seperateWithLaser;

        SeperateJoinSetPosOfPlayerAccordingly(moveTowards);
    }


    /// <summary>
    /// Lane moves collapse both halves to the centre and use the middle collider. Either split
    /// state shows the side trail and uses the two part colliders. Any other value, such as none,
    /// changes nothing.
    /// </summary>
    public void SeperateJoinSetPosOfPlayerAccordingly(MoveTowards _moveTowards)
    {
        if (_moveTowards == MoveTowards.left || _moveTowards == MoveTowards.right)
        {
            //trails setting
            plSideTrailPart.gameObject.SetActive(false);
            plSideMostTrailPart.gameObject.SetActive(false);
            plMidTrailPart.gameObject.SetActive(true);

            //player pos setting
            leftPartOfPlayer.localPosition = Vector3.zero;
            rightPartOfPlayer.localPosition = Vector3.zero;


            leftPartCollider.enabled = false;
            rightPartCollider.enabled = false;
            middleCollider.enabled = true;
        }

        if (_moveTowards == MoveTowards.seperateNormal || _moveTowards == MoveTowards.seperateWithLaser)
        {
            //trails settigns
            plMidTrailPart.gameObject.SetActive(false);
            plSideMostTrailPart.gameObject.SetActive(false);
            plSideTrailPart.gameObject.SetActive(true);

            plSideTrailPart.gameObject.SetActive(true);

            leftPartCollider.enabled = true;
            rightPartCollider.enabled = true;
            middleCollider.enabled = false;
        }
    }

    private void ActivateSuitableWallBreakingParticle(Collider _other)
    {
        Vector3 suitablePos = Vector3.zero;

        // The sign of the wall's x picks the effect's side: a wall at x = -1.1 gives (-2.2, 1.7,
        // 0), and one at exactly 0 gives (0, 1.7, 0).
        if (_other.transform.position.x < 0)
        {
            suitablePos = new Vector3(-2.2f, 1.7f, 0);
        }

        if (_other.transform.position.x > 0)
        {
            suitablePos = new Vector3(2.2f, 1.7f, 0);
        }

        if (_other.transform.position.x == 0)
        {
            suitablePos = new Vector3(0f, 1.7f, 0);
        }

        var selectedEffect = ChooseOneRandomNonActiveToActivate(wallBreakingParticles);

        selectedEffect.transform.position = suitablePos;
        selectedEffect.SetActive(true);
    }

    public void SetForwardRotation(float _rotationSpeed)
    {
        plRotatingForward.Roatation_x = _rotationSpeed;
    }

    public void TogglePlayerTrailParent(bool _trueActivateFalseDeactivate)
    {
        playerTrailsParent.SetActive(_trueActivateFalseDeactivate);
    }

    public void TogglePlProtectingShell(bool _trueActivateFalseDeactivate)
    {
        playerProtectingShell.SetActive(_trueActivateFalseDeactivate);
    }

    /// <summary>
    /// The tag checks are independent ifs. The wall case depends on boostIsActive: without a boost
    /// a wall ends the game, and with one it is broken and the run goes on.
    /// </summary>
    public void TriggerEvent(Collider other)
    {
        if (other.tag == "LaserBoost")
        {
            mainCamLerp.targetPosition = new Vector3(mainCamLerp.transform.position.x,
                mainCamLerp.transform.position.y, -8);
            mainCamLerp.lerpMove = true;

            BoostActivated();

            bsf.swipeToControllPlayer.gameObject.SetActive(false);

            sm.Play_PlSeperatingClip();

            StartCoroutine(MaintainBoostIndicatorAndMore());
        }

        if (other.tag == "Coin")
        {
            gm.IncreaseCoin(1);
            US.ResetAndDeactivateAGAmeObject(other.transform);

            sm.Play_CoinGot();
        }

        //wall control
        if (boostIsActive == false && other.tag == "Wall")
        {
            // bsf.GameOver runs at once. This class's own GameOver, which sets gamePlayState to
            // playerDied, runs 0.1 seconds later through Invoke by name.
            bsf.GameOver();

            ActivateSuitableWallBreakingParticle(other);
            US.ResetAndDeactivateAGAmeObject(other.transform);

            sm.Play_PlDyingClip();
            sm.Vibrate();
            Invoke("GameOver", .1f);
        }

        if (boostIsActive == true && other.tag == "Wall")
        {
            ActivateSuitableWallBreakingParticle(other);
            US.ResetAndDeactivateAGAmeObject(other.transform);
            sm.Vibrate();
            sm.Play_WallBreaking();
        }
    }

    private void GameOver()
    {
        gm.gamePlayState = GameManager.GamePlayState.playerDied;
    }

    void OnCollisionEnter(Collision other)
    {
        if (canBeSwipped == false && other.gameObject.tag == "RoadFloor")
        {
            canBeSwipped = true;
        }
    }

    /// <summary>
    /// Draws random indices until one refers to an inactive object, so callers need at least one
    /// inactive entry for the loop to end.
    /// </summary>
    public GameObject ChooseOneRandomNonActiveToActivate(GameObject[] _arrayOfGameObjects)
    {
        int i = UnityEngine.Random.Range(0, _arrayOfGameObjects.Length);

        while (_arrayOfGameObjects[i].activeInHierarchy == true)
        {
            i = UnityEngine.Random.Range(0, _arrayOfGameObjects.Length);
        }

        return _arrayOfGameObjects[i];
    }

    /// <summary>
    /// The bar starts at 1 and loses 0.05 once per second. After 20 steps the value is about 0,
    /// below 0.01, so the boost lasts about 20 seconds and the first fill shown is 0.95.
    /// </summary>
    private IEnumerator MaintainBoostIndicatorAndMore()
    {
        boostIsActive = true;

        // The compound assignment also stores the raised speed in gm.wallCoinsLaserBoostMoveSpeed;
        // the matching -= 15 after the loop takes it back down.
        gm.ChangeMoveSpeedFunction(gm.wallCoinsLaserBoostMoveSpeed += 15, 1f);

        boostBarIndicator_parent.SetActive(true);
        laserWiresOfPlayer.SetActive(true);

        float boostValue = 1;

        while (boostValue > .01f)
        {
            boostValue -= .05f;
            boosBarIndicator.fillAmount = boostValue;

            yield return new WaitForSeconds(1);
        }

        bsf.swipeToControllPlayer.gameObject.SetActive(true);

        gm.ChangeMoveSpeedFunction(gm.wallCoinsLaserBoostMoveSpeed -= 15, 1f);

        // Clearing boostIsActive here means walls end the game again from this point on.
        DisableBoost();
        mainCamLerp.targetPosition = new Vector3(mainCamLerp.transform.position.x,
            mainCamLerp.transform.position.y, -6);
        // Down only acts if canBeSwipped is true, which the laser split sets on arrival; it then
        // narrows the halves back to the normal split.
        Down();

        mainCamLerp.lerpMove = true;


        yield return null;
    }

    /// <summary>
    /// Hides the boost bar and laser wires and clears boostIsActive, so the wall branch in
    /// TriggerEvent treats walls as deadly again.
    /// </summary>
    public void DisableBoost()
    {
        boostBarIndicator_parent.SetActive(false);
        laserWiresOfPlayer.SetActive(false);
        boostIsActive = false;
    }
}
