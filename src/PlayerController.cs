/*
 * Drives the runner. It moves right at a speed that ramps up over time, switches between three
 * standing heights (Bottom, Mid, Top) on vertical swipes, keeps the score from distance and bullet
 * hits, and handles pickups, rocks and moving obstacles. Update first reads the ground raycast,
 * then moves, scores and reads swipes. Swipes and FixedUpdate ask for state changes through
 * SetState, StateChange sets the vertical target, and Update eases toward it. Speed is saved into
 * pauseSpeed on pause or death and restored from it on resume. GameEventManager events are joined
 * in OnEnable and left in OnDisable.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    public float playerSpeed;
    public float initialSpeed;
    /// <summary>
    /// Static so the field initialiser below can read it; every rock slowdown lasts this long.
    /// </summary>
    private static float stumbleDuration = 1.5f;
    /// <summary>
    /// One wait object, shared by every slowdown run.
    /// </summary>
    private WaitForSeconds wait = new WaitForSeconds(stumbleDuration);
    public float pauseSpeed;
    [HideInInspector]
    public int playerHealth;
    private const float _movementDeviation = 0f;
    private List<GameObject> bulletList;
    private const float _upDownSpeed = 300f;
    private const float _footLength = 2f;
    private PlayerState m_ePrevState;
    /// <summary>
    /// Static, so one value is shared by every instance of this class.
    /// </summary>
    public static PlayerState m_eCurrentState;
    /// <summary>
    /// Updated as a side effect of IsGroundDownSide, from the layer of the collider found below.
    /// </summary>
    private PlatfromState currentPlatformOfPlayer;
    private float fractionCompleted;
    private Vector3 runningDirection;
    private Vector3 targetPos;
    private Vector3 startPos;
    private float startTime;
    private float totalDistance;
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    public Collider2D box2d;
    private ObstaclesManager ObstacleManager;

    private bool SomeOneInRange;

    private bool isValidtouch;

    private bool isRoof, isGround;
    public LayerMask roofLayers, groundLayer, mid;

    /// <summary>
    /// Standing heights per character, indexed by the P_ID preference, so P_ID must be 0 to 9. The
    /// same index across the three arrays gives the three lanes; for index 0 they are -3.7, -0.6
    /// and 1.9.
    /// </summary>
    private float[] _bottomStandingPos = new float[] { -3.7f, -3.2f, -3.6f, -3.6f, -3.9f, -3.9f, -3.9f, -3.9f, -3.9f, -3.9f };
    private float[] _midStandingPos = new float[] { -0.6f, -0.25f, -0.32f, -0.7f, -0.9f, -0.88f, -0.85f, -0.8f, -0.77f, -0.8f };
    private float[] _topStandingPos = new float[] { 1.9f, 2.25f, 2.15f, 1.8f, 1.6f, 1.69f, 1.7f, 1.7f, 1.8f, 1.7f };

    /// <summary>
    /// A swipe shorter than this many screen pixels is ignored. minDistance is how close to the
    /// target height an Up or Down move must get to count as arrived.
    /// </summary>
    private float minSwipeLength = 10f;
    private float minDistance = .02f;

    private bool isFirstTime = true;

    /// <summary>
    /// Ray lengths. A roof must lie within 2.5 above for an up swipe, ground within 1.5 below
    /// counts as standing, and a Mid platform within 4 below lets a drop from Top stop at Mid.
    /// </summary>
    private const float heightGapRoof = 2.5f;
    private const float groundCheckDistance = 1.5f;
    private const float midCheckDistance = 4f;

    RaycastHit2D hitInfoUp;
    RaycastHit2D hitInfoDown, hitInfoDirectBottom, hitInfoMiddle;
    /// <summary>
    /// Set on every rock hit and cleared only by TransitionSherKhan when it ends the run.
    /// </summary>
    public bool hitByRock;
    public static PlayerController instance;
    public bool isGamerunning;
    public bool isShootAvailable;

    private float distanceCovered;


    public static Swipe swipeDirection;

    private GameObject RangeChecker;

    public GameObject sherKhan;

    private int counter;

    public PlayerCharacterAssetManager Player;

    public PowerupTypes currentPowerUp;

    private float gameStartTime;

    public bool hasAnyPowerUp;

    private int currentCharacterSelected;

    private int time;

    /// <summary>
    /// Absolute x position at the moment the Trigger is touched. Scored distance is measured from
    /// there.
    /// </summary>
    public float integralDist;
    /// <summary>
    /// coveredRun at the last bullet-hit bonus. While it is 0, the score simply mirrors coveredRun.
    /// </summary>
    private int lastCoveredDistance;
    private int lossScore;
    /// <summary>
    /// Scoring starts only after the Trigger object is touched; until then coveredRun is held at 0.
    /// </summary>
    private bool runStarted;

    public bool isSwipeEnabled = true;

    private Animator sharekhanAnim;

    /// <summary>
    /// True while SlowDownPlayerTemporarily runs, so overlapping rock hits do not stack slowdowns.
    /// </summary>
    private bool isSlowedDown;

    public Transform bulletParent;

    public Animator playerAnim;

    int QuiverCount = 5;
    int ShotCount = 5;

    void OnEnable()
    {
        // Each subscription here is undone in OnDisable, so the static events do not call into a
        // disabled player.
        gameStartTime = Time.time;
        GameEventManager.GamePaused += PauseGame;
        GameEventManager.GameResumed += ResumeGame;
        GameEventManager.PowerUpApply += GameEventManager_PowerUpApply;
    }



    void OnDisable()
    {
        // Deactivating stops the slowdown coroutine before it clears this.
        isSlowedDown = false;
        GameEventManager.GamePaused -= PauseGame;
        GameEventManager.GameResumed -= ResumeGame;
        GameEventManager.PowerUpApply -= GameEventManager_PowerUpApply;
    }

    /// <summary>
    /// Accepts any power-up type but is ignored while FireStick is active. Whatever the type, the
    /// FireStick timer clears it after 15 ticks; one that comes while that timer runs takes it over.
    /// </summary>
    private void GameEventManager_PowerUpApply(PowerupTypes powerUpType)
    {
        if (currentPowerUp == PowerupTypes.FireStick)
            return;

        currentPowerUp = powerUpType;

        hasAnyPowerUp = true;

        if (!IsInvoking("FireStick"))
            InvokeRepeating("FireStick",0f,1f);
    }

    /// <summary>
    /// Runs once a second through InvokeRepeating. time counts the ticks, and a rock hit also
    /// resets it when it cancels the power-up.
    /// </summary>
    void FireStick()
    {
        time++;
        if (time >= 15)
        {
            time = 0;
            currentPowerUp = PowerupTypes.None;
            // Reports FireStick as the disabled type, whatever power-up was actually set.
            GameEventManager.TriggerDisablePowerUp(PowerupTypes.FireStick);
            CancelInvoke("FireStick");
        }
    }

    public PowerupTypes GetCurrentPowerUp()
    {
        return currentPowerUp;
    }
    void ApplyFireStick()
    {

    }

    #region MonoBehaviour Methods

    void Start()
    {
        // Character index for the standing-height arrays and several sounds. It is read once,
        // here.
        currentCharacterSelected = PlayerPrefs.GetInt("P_ID");
        
        // Forces the main camera's aspect ratio, whatever the screen shape.
        Camera.main.aspect = 1.5995717f;
        
        runningDirection = Vector3.right;
        // SetState acts only on a change, so if the static state is already Run nothing happens
        // here.
        SetState(PlayerState.Run);
        // Init sets initialSpeed first, and the character's own speed below then replaces it.
        Init();

        instance = this;

        playerHealth = Player.playerCharacter.playerHealth;
        playerSpeed = Player.playerCharacter.playerSpeed;

        // Bullets are pooled as the children of BulletParent, and FireBullet reuses inactive ones.
        // Without that object the list is never created.
        if (GameObject.Find("BulletParent"))
        {
            bulletParent = GameObject.Find("BulletParent").transform;
            bulletList = new List<GameObject>(10);
            for (int i = 0; i < bulletParent.childCount; i++)
                bulletList.Add(bulletParent.GetChild(i).gameObject);
        }
        playerAnim = GetComponent<Animator>();
        
        if (PlayerPrefs.GetInt("P_ID") == 2)
        {
            sharekhanAnim = sherKhan.GetComponent<Animator>();
        }
    }

    /// <summary>
    /// Called by InvokeRepeating. The check comes before the add, so speed can pass
    /// PLAYER_MAX_SPEED by up to 0.5: at exactly the maximum it still gets one more step.
    /// </summary>
    void Speed()
    {
        if (playerSpeed <= Constants.PLAYER_MAX_SPEED)
            playerSpeed += .5f;
    }

    public float PosY
    {
        get
        {
            return transform.position.y;
        }
    }

    void Init()
    {
        // distanceTraveled is static, so setting it to 0 drops the value left by an earlier run.
        playerSpeed = initialSpeed;
        currentPlatformOfPlayer = PlatfromState.Bottom;
        distanceTraveled = 0;
    }

    void Update()
    {
        // Comes first each frame because IsGroundDownSide also updates currentPlatformOfPlayer,
        // which the swipe code and FixedUpdate then read.
        isGround = IsGroundDownSide();

        if (isGamerunning)
        {
            transform.Translate(runningDirection * playerSpeed * Time.deltaTime);
            if (runStarted)
            {
                distanceTraveled = transform.localPosition.x;
                // Floor first, then integer division by 5. With distanceTraveled 57.3 and
                // integralDist 10, FloorToInt(47.3) = 47, and 47 / 5 = 9.
                GameData.coveredRun = Mathf.FloorToInt((distanceTraveled) - integralDist)/5;

                // A bullet hit adds 5. The first one sets the score to coveredRun + 5 (9 gives 14)
                // and records coveredRun. After that, distance adds only the gain since the
                // record, so coveredRun 11 makes the score 16.
                if (GameData.isEnemyHitBullet)
                {
                    if (isFirstTime)
                    {
                        // If coveredRun is still 0 at this point, no bonus is written and
                        // lastCoveredDistance stays 0.
                        if (GameData.coveredRun > 0)
                            GameData.actualScore = GameData.coveredRun + 5;
                        isFirstTime = false;
                    }
                    else
                    {
                        GameData.actualScore += 5;
                    }
                    lastCoveredDistance = GameData.coveredRun;

                    GameData.isEnemyHitBullet = false;
                    
                }
                else
                {
                    if (GameData.coveredRun > 0)
                    {
                        if (lastCoveredDistance > 0)
                        {
                            int distanceGain = GameData.coveredRun - lastCoveredDistance;
                            lastCoveredDistance = GameData.coveredRun;
                            GameData.actualScore += distanceGain;
                        }
                        else
                        {
                            // Before any bullet hit, lastCoveredDistance is 0, so the score is
                            // simply set to coveredRun.
                            GameData.actualScore = GameData.coveredRun;
                        }
                    }
                }
            }
            else
            {
                GameData.coveredRun = 0;
            }
        }
        if (isSwipeEnabled)
        {
            DetectSwipe();
        }

        float distanceToDestination;
        switch (m_eCurrentState)
        {
            case PlayerState.Run:
                break;

            case PlayerState.Up:
                // Eases toward the target height that StateChange set. Each frame covers
                // deltaTime*15 of the remaining gap, so the move slows as it nears. Within
                // minDistance (0.02) it returns to Run.
                distanceToDestination = Mathf.Abs(transform.position.y - targetPos.y);

                if (distanceToDestination > minDistance)
                {
                    float distCovered = (Time.time - startTime) * _upDownSpeed;
                    fractionCompleted = distCovered / totalDistance;
                    transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, targetPos.y, transform.position.z), Time.deltaTime * 15);
                }
                else
                {
                    switch (currentPlatformOfPlayer)
                    {
                        case PlatfromState.Bottom:
                            break;

                        case PlatfromState.Mid:
                            break;
                            
                    }
                    // Back in Run, the ground check in FixedUpdate takes over again.
                    SetState(PlayerState.Run);
                }
                break;

            case PlayerState.Down:
                // Same easing as Up, toward the drop height StateChange chose.
                distanceToDestination = Mathf.Abs(transform.position.y - targetPos.y);

                if (distanceToDestination > minDistance)
                {

                    float distCovered = (Time.time - startTime) * _upDownSpeed;
                    fractionCompleted = distCovered / totalDistance;
                    transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, targetPos.y, transform.position.z), Time.deltaTime * 15);
                }
                else
                {
                    switch (currentPlatformOfPlayer)
                    {
                        case PlatfromState.Mid:
                            break;

                        case PlatfromState.Top:
                            break;
                    }

                    SetState(PlayerState.Run);
                }
                break;

            case PlayerState.Died:
                break;
        }
    }

    void FixedUpdate()
    {
        switch (m_eCurrentState)
        {
            case PlayerState.Run:

                // While running with no ground found below, the player is made to drop.
                if (!isGround)
                {
                    switch (currentPlatformOfPlayer)
                    {
                        case PlatfromState.Top:
                            SetState(PlayerState.Down);
                            break;
                        case PlatfromState.Mid:
                            SetState(PlayerState.Down);
                            if (transform.localPosition.y == _midStandingPos[currentCharacterSelected])
                            {

                                SetState(PlayerState.Down);
                            }
                            break;
                        case PlatfromState.Bottom:
                            // On Bottom, a drop starts only when within 0.15 of the standing
                            // height but not exactly on it. Further off than that, the player is
                            // left alone.
                            if (Mathf.Abs(transform.localPosition.y - _bottomStandingPos[currentCharacterSelected]) < .15f)
                            {
                                if (Mathf.Abs(transform.localPosition.y - _bottomStandingPos[currentCharacterSelected]) > 0)
                                    SetState(PlayerState.Down);
                            }
                            break;
                    }

                }
                break;

            case PlayerState.Up:

                break;

            case PlayerState.Down:
                // SetState ignores a request for the state already set, so these calls change
                // nothing while Down. The descent itself finishes in Update.
                if (isGround)
                {
                    switch (currentPlatformOfPlayer)
                    {
                        case PlatfromState.Top:
                            SetState(PlayerState.Down);
                            break;
                        case PlatfromState.Mid:
                            SetState(PlayerState.Down);
                            break;
                    }
                }
                else
                {
                    switch (currentPlatformOfPlayer)
                    {
                        case PlatfromState.Top:
                            SetState(PlayerState.Down);
                            break;
                        case PlatfromState.Mid:
                            SetState(PlayerState.Down);
                            break;
                        case PlatfromState.Bottom:
                            SetState(PlayerState.Down);
                            break;
                    }

                }
                break;

            case PlayerState.Died:
                break;
        }

    }

    #endregion

    #region Updating State

    void SetState(PlayerState newState)
    {
        // Only a real change is acted on: the old state goes into m_ePrevState and StateChange
        // runs once for the new one.
        if (m_eCurrentState != newState)
        {
            m_ePrevState = m_eCurrentState;
            m_eCurrentState = newState;
            StateChange();
        }
    }

    /// <summary>
    /// Sets up each new state once. For Up and Down it fixes startPos, targetPos and startTime,
    /// which Update then eases toward.
    /// </summary>
    void StateChange()
    {
        switch (m_eCurrentState)
        {
            case PlayerState.Run:
                break;

            case PlayerState.Up:
                if (GameData.IsSoundOn)
                {
                    if (PlayerPrefs.GetInt("P_ID") == 0)
                    {
                        AudioManager.instance.Play("Bhageerajump");
                    }
                    else if(currentCharacterSelected == 1)
                    {
                        AudioManager.instance.Play("BalooJump");
                    }
                    else
                    {
                        AudioManager.instance.Play("up");
                    }
                }

                // The default target is Bottom. From Bottom the jump goes to Mid, and from Mid to
                // Top. Swipes ask for Up only from these two platforms.
                float targetY = _bottomStandingPos[currentCharacterSelected];

                if (currentPlatformOfPlayer == PlatfromState.Bottom)
                {
                    targetY = _midStandingPos[currentCharacterSelected];
                    playerAnim.Play("Jump");
                }
                else if (currentPlatformOfPlayer == PlatfromState.Mid)
                {
                    targetY = _topStandingPos[currentCharacterSelected];
                    playerAnim.Play("Jump");
                }

                startPos = transform.position;
                targetPos = new Vector3(transform.position.x, targetY, transform.position.z);
                totalDistance = Vector3.Distance(transform.position, targetPos);
                startTime = Time.time;

                break;

            case PlayerState.Down:
                // From Mid the drop goes to Bottom. From Top it lands on Mid if a Mid layer lies
                // within 4 below, otherwise on Bottom. From Bottom the target stays Bottom, and no
                // animation or sound plays.
                targetY = _bottomStandingPos[currentCharacterSelected];
                if (currentPlatformOfPlayer == PlatfromState.Mid)
                {
                    targetY = _bottomStandingPos[currentCharacterSelected];
                    playerAnim.Play("Drop down");
                    
                    if (GameData.IsSoundOn)
                    {
                        if (PlayerPrefs.GetInt("P_ID") == 0)
                        {
                            AudioManager.instance.Play("Bhageerajump");
                        }
                        else if (currentCharacterSelected == 1)
                        {
                            AudioManager.instance.Play("BalooJump");
                        }
                        else
                        {
                            AudioManager.instance.Play("down");
                        }
                    }
                }
                else if (currentPlatformOfPlayer == PlatfromState.Top)
                {
                    if (IsMiddleAvailable())
                    {
                        targetY = _midStandingPos[currentCharacterSelected];
                    }
                    else
                    {
                        targetY = _bottomStandingPos[currentCharacterSelected];
                    }
                    playerAnim.Play("Drop down");
                    if (GameData.IsSoundOn)
                    {
                        if (currentCharacterSelected == 0)
                        {
                            AudioManager.instance.Play("Bhageerajump");
                        }
                        else if (currentCharacterSelected == 1)
                        {
                            AudioManager.instance.Play("BalooJump");
                        }
                        else
                        {
                            AudioManager.instance.Play("down");
                        }
                    }

                }

                startPos = transform.position;
                targetPos = new Vector3(transform.position.x, targetY, transform.position.z);
                totalDistance = Vector3.Distance(transform.position, targetPos);
                startTime = Time.time;
                break;
            case PlayerState.Died:
                // Stops the speed ramp and stores the current speed before it is zeroed. The
                // background scroll is halted as well.
                PauseGame();
                playerSpeed = 0;

                BGScrollManager.Instance.isGameRunning = false;

                if (GameData.IsSoundOn)
                {
                    if (currentCharacterSelected == 0)
                    {
                        AudioManager.instance.Play("bhageeradamage");
                    }
                    else if (currentCharacterSelected == 1)
                    {
                        AudioManager.instance.Play("baloodamage");
                    }
                    else
                    {
                        AudioManager.instance.Play("die");
                    }
                }
                playerAnim.SetTrigger("isDie");
                break;
        }
    }

    public void DisablePlayer()
    {
        gameObject.SetActive(false);
    }

    #endregion

    #region Input Manager

    /// <summary>
    /// Revive always restarts on Bottom at initialSpeed, not the speed saved at death (a rock's
    /// slowdown may be in it), and ResumeGame ramps every 3 s instead of 6.
    /// </summary>
    public void SetPlayerStateOnRevive()
    {
        // Snaps straight to this character's bottom standing height, with no easing.
        gameObject.transform.position = new Vector3(transform.position.x, _bottomStandingPos[currentCharacterSelected], transform.position.z);
        currentPlatformOfPlayer = PlatfromState.Bottom;
        pauseSpeed = initialSpeed;
        ResumeGame();
    }

    /// <summary>
    /// Reads only the first touch. A swipe fires once per touch: after a long enough move, the
    /// touch is spent until the next Began.
    /// </summary>
    void DetectSwipe()
    {
        if (Input.touches.Length > 0)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                firstPressPos = new Vector2(t.position.x, t.position.y);
                isValidtouch = true;
            }
            if (t.phase == TouchPhase.Moved && isValidtouch)
            {
                secondPressPos = new Vector2(t.position.x, t.position.y);
                currentSwipe = secondPressPos - firstPressPos;

                //if the distance is too small, ignore it.
                if (currentSwipe.magnitude < minSwipeLength)
                {
                    // isValidtouch stays true here, so later moves of the same touch are still
                    // measured from the same start point and may yet count.
                    swipeDirection = Swipe.None;
                    return;
                }
                currentSwipe.Normalize();
                isValidtouch = false;
                //Up/Down swipe

                if (currentSwipe.y > 0)
                {
                    // Only the sign of y matters, so a mostly sideways swipe still counts as up or
                    // down. A purely horizontal one does nothing.
                    swipeDirection = Swipe.Up;

                    switch (currentPlatformOfPlayer)
                    {
                        case PlatfromState.Bottom:
                            // A jump needs a roof layer within 2.5 above. From Top, no jump is
                            // offered.
                            if (IsRoofOnTop())
                            {
                                SetState(PlayerState.Up);
                            }
                            break;

                        case PlatfromState.Mid:
                            if (IsRoofOnTop())
                            {
                                SetState(PlayerState.Up);
                            }
                            break;
                    }
                }
                else if (currentSwipe.y < 0)
                {
                    swipeDirection = Swipe.Down;
                    switch (currentPlatformOfPlayer)
                    {
                        case PlatfromState.Top:
                            // A drop needs ground within 1.5 below. This call also refreshes
                            // currentPlatformOfPlayer.
                            if (IsGroundDownSide())
                            {
                                SetState(PlayerState.Down);
                            }
                            break;

                        case PlatfromState.Mid:
                            if (IsGroundDownSide())
                            {
                                SetState(PlayerState.Down);
                            }
                            break;
                    }
                }
            }

            if (t.phase == TouchPhase.Ended)
            {
                isValidtouch = false;
            }
        }
        else
        {
            swipeDirection = Swipe.None;
        }
    }

    bool IsRoofOnTop()
    {
        hitInfoUp = Physics2D.Raycast(transform.localPosition, transform.up, heightGapRoof, roofLayers);
        if (hitInfoUp.collider != null)
        {
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Besides giving the result, maps the hit collider's layer to a platform: 8 is Bottom, 9 Mid
    /// and 10 Top. Any other layer still returns true but leaves the platform unchanged.
    /// </summary>
    bool IsGroundDownSide()
    {
        hitInfoDown = Physics2D.Raycast(transform.localPosition, -transform.up, groundCheckDistance, groundLayer);
        if (hitInfoDown.collider != null)
        {
            if(hitInfoDown.collider.gameObject.layer == 8)
                currentPlatformOfPlayer = PlatfromState.Bottom;
            else if (hitInfoDown.collider.gameObject.layer == 9)
                currentPlatformOfPlayer = PlatfromState.Mid;
            else if (hitInfoDown.collider.gameObject.layer == 10)
                currentPlatformOfPlayer = PlatfromState.Top;

            return true;
        }
        else
        {
            return false;
        }
    }

    bool IsMiddleAvailable()
    {
        hitInfoMiddle = Physics2D.Raycast(transform.localPosition, -transform.up, midCheckDistance, mid);
        if (hitInfoMiddle.collider != null)
        {
            return true;
        }
        else
            return false;
    }


    /// <summary>
    /// Activates the first inactive pooled bullet one unit ahead of the player. It spends a blood
    /// arrow if any remain, else a normal shot. At most one bullet fires per call, and none fires
    /// when both counts are 0 or every bullet is active.
    /// </summary>
    public void FireBullet()
    {
        for (int i = 0; i < bulletList.Count; i++)
        {
            if (!bulletList[i].activeSelf && GameData.bloodArrowCount > 0)
            {
                bulletList[i].transform.position = new Vector3(transform.position.x+1, transform.position.y, transform.position.z);
                bulletList[i].SetActive(true);
                GameData.bloodArrowCount--;
                // TypeArrow is shared game data, so it describes the most recently fired bullet.
                GameData.TypeArrow = GameData.ArrowType.BloodArrow;
                if (GameData.IsSoundOn)
                {
                    AudioManager.instance.Play("shoot");
                }
                break;
                
            }
           else if (!bulletList[i].activeSelf && GameData.shotCount > 0 )
            {
                bulletList[i].transform.position = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z);
                bulletList[i].SetActive(true);
                GameData.shotCount--;
                GameData.TypeArrow = GameData.ArrowType.NormalArrow;
                if (GameData.IsSoundOn)
                {
                    AudioManager.instance.Play("shoot");
                }
                break;
               
            }


        }
    }
    #endregion


    public void PlayerStart()
    {
        DelayPlayerStart();
    }

    void DelayPlayerStart()
    {
        isGamerunning = true;

        // The ramp starts after 2 s and repeats every 6 s. The IsInvoking check stops a second
        // ramp from stacking.
        if (!IsInvoking("Speed"))
            InvokeRepeating("Speed", 2, 6);
        GameEventManager.TriggerRunNow();

        // Story mode shows Sherkhan at once; otherwise only character 2 gets him, after 1 s.
        if (MainDriver.Instance.gameMode == EGameMode.Story)
        {
            FadeSherkhan();
        }
        else if(PlayerPrefs.GetInt("P_ID")==2)
        {
            Invoke("FadeSherkhan", 1);
        }
    }
    /// <summary>
    /// Plays the entry transition at half speed. TransitionSherKhan plays it in reverse at full
    /// speed.
    /// </summary>
    void FadeSherkhan()
    {
        sharekhanAnim = sherKhan.GetComponent<Animator>();
        sharekhanAnim.enabled = true;
        sharekhanAnim.speed = 0.5f;
        sharekhanAnim.Play("Sherkhan_Transition");
    }

    #region Player Events

    void PauseGame()
    {
        pauseSpeed = playerSpeed;
        CancelInvoke("Speed");
    }

    void ResumeGame()
    {
        playerSpeed = pauseSpeed;
        // After a resume the ramp steps every 3 s, twice the rate set at the start.
        InvokeRepeating("Speed", 2, 3);
    }

    void OnCollisionEnter2D(Collision2D col)
    {
    }

    /// <summary>
    /// Handles fruit pickups, the Trigger that starts scoring, rocks and moving obstacles.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.tag == "Coin")
        {
            if (GameData.IsSoundOn)
            {
                AudioManager.instance.Play("coin");
            }
            ParticleManager.Instance.MakePoolParticlesAvailable();
            GameObject fruitEffect = null;
            // The effect is picked by the name of the pickup's parent. For any other name the
            // method returns here, so nothing else in this call is handled.
            if (other.transform.parent.gameObject.name.Equals("Apple(Clone)"))
            {
                fruitEffect = PoolManager.Instance.GetPoolObjectByName("Apple");
            }
            else if (other.transform.parent.gameObject.name.Equals("Orange(Clone)"))
            {
                fruitEffect = PoolManager.Instance.GetPoolObjectByName("Orange");
            }
            else if (other.transform.parent.gameObject.name.Equals("Banana(Clone)"))
            {
                fruitEffect = PoolManager.Instance.GetPoolObjectByName("Banana");
            }
            else if (other.transform.parent.gameObject.name.Equals("Grape(Clone)"))
            {
                fruitEffect = PoolManager.Instance.GetPoolObjectByName("Grape");
            }
            if(fruitEffect == null)
            {
                return;
            }
            fruitEffect.SetActive(true);
            fruitEffect.transform.position = other.transform.position;
            fruitEffect.GetComponent<ParticleSystem>().Play();
        }

        if (other.transform.name == "Trigger")
        {
            // This value is overwritten by the next Update. integralDist is what sets the zero
            // point for scoring.
            GameData.coveredRun = Mathf.FloorToInt((distanceTraveled - transform.localPosition.x));
            integralDist = Mathf.Abs(transform.localPosition.x);
            runStarted = true;
        }
        else if (other.tag == "Rock")
        {
            // Only these two power-ups protect from rocks. FireStick does not; a rock hit cancels
            // it further down.
            if (GameData.ISBagheeraPowerupCollected)
                return;
            if (GameData.ISBalooPowerupCollected)
                return;
            if (GameData.IsSoundOn)
            {
                if (currentCharacterSelected == 0)
                {
                    AudioManager.instance.Play("BagheeraHit");
                }
                else
                {
                    AudioManager.instance.Play("hit");
                }
            }

            playerAnim.Play("Stumble");
            if (!isSlowedDown)
                StartCoroutine(SlowDownPlayerTemporarily());
            // For character 2, TransitionSherKhan runs before hitByRock is set. The first rock
            // only replays Sherkhan's approach; the second finds hitByRock true and ends the run,
            // whatever the health.
            if (PlayerPrefs.GetInt("P_ID") == 2)
            {
                TransitionSherKhan();
            }

            hitByRock = true;
            // Damage comes from the rock's Obstacle component, so a single rock can kill if its
            // damage is at least the remaining health.
            playerHealth -= other.gameObject.GetComponent<Obstacle>().stats.damageDealt;

            GameEventManager.TriggerPlayerHit();
            if (playerHealth <= 0)
            {
                if (GameData.IsSoundOn)
                {
                    if (PlayerPrefs.GetInt("P_ID") == 2)
                    {
                        AudioManager.instance.Play("death");
                    }
                    else if (PlayerPrefs.GetInt("P_ID") == 1)
                    {
                        AudioManager.instance.Play("baloodamage");
                    }
                    else
                    {
                        AudioManager.instance.Play("bhageeradamage");
                    }
                }
                playerAnim.Play("Death");
                isGamerunning = false;
                // Entering Died pauses the speed ramp and zeroes the speed. Deactivating the
                // object just below then runs OnDisable, which drops the event subscriptions.
                SetState(PlayerState.Died);

                GameEventManager.TriggerGameOver();

                GameObject poofEffect = PoolManager.Instance.GetPoolObjectByName("PoofFX");
                poofEffect.SetActive(true);
                poofEffect.transform.position = transform.position;
                poofEffect.GetComponent<ParticleSystem>().Play();

                gameObject.SetActive(false);
            }
            else if (GameData.IsSoundOn)
            {
                if (currentCharacterSelected == 0)
                {
                    AudioManager.instance.Play("BagheeraHit");
                }
                else
                {
                    AudioManager.instance.Play("hit");
                }
            }
            // A rock hit ends FireStick early and resets its tick counter, so the next power-up
            // gets the full 15 ticks.
            if (currentPowerUp == PowerupTypes.FireStick)
            {
                CancelInvoke("FireStick");
                time = 0;
                GameEventManager.TriggerDisablePowerUp(currentPowerUp);
                currentPowerUp = PowerupTypes.None;
            }

        }

        if (other.tag == "Moving")
        {
            //Damage taken
            if (currentPowerUp == PowerupTypes.FireStick)
                return;

            if (GameData.ISBalooPowerupCollected)
            {
                return;
            }

            if (GameData.ISBagheeraPowerupCollected)
                return;

            playerHealth -= other.gameObject.GetComponent<Obstacle>().stats.damageDealt;
            if (playerHealth <= 0)
            {
                // At 0 or below the object is deactivated here. The block further down still plays
                // the death sound, sets Died and raises game over in this same call.
                GameObject poofEffect = PoolManager.Instance.GetPoolObjectByName("PoofFX");
                poofEffect.SetActive(true);
                poofEffect.transform.position = transform.position;
                poofEffect.GetComponent<ParticleSystem>().Play();

                gameObject.SetActive(false);
            }
            else
            {
                // The obstacle's health is only compared, never reduced. If the player's attack is
                // at least that health, the obstacle disappears with a small poof: health 3 with
                // attack 3 removes it, while attack 2 leaves it.
                if (other.gameObject.GetComponent<Obstacle>().stats.health - Player.playerCharacter.playerAttack <= 0)
                {
                    GameObject poofEffect = PoolManager.Instance.GetPoolObjectByName("SmallPoofFX");
                    poofEffect.SetActive(true);
                    poofEffect.transform.position = other.transform.position;
                    poofEffect.GetComponent<ParticleSystem>().Play();

                    other.gameObject.SetActive(false);
                }
            }

            GameEventManager.TriggerPlayerHit();
            // SetIdleAgain clears this flag.
            playerAnim.SetBool("Damage taken", true);

            Handheld.Vibrate();

            if (playerHealth <= 0)
            {
                if (GameData.IsSoundOn)
                {
                    if (PlayerPrefs.GetInt("P_ID") == 2)
                    {
                        AudioManager.instance.Play("death");
                    }
                    else if (PlayerPrefs.GetInt("P_ID") == 1)
                    {
                        AudioManager.instance.Play("baloodamage");
                    }
                    else
                    {
                        AudioManager.instance.Play("bhageeradamage");
                    }
                }
                playerAnim.Play("Death");
                isGamerunning = false;
                SetState(PlayerState.Died);

                GameEventManager.TriggerGameOver();
            }
            else if (GameData.IsSoundOn)
            {
                if (currentCharacterSelected == 0)
                {
                    AudioManager.instance.Play("BagheeraHit");
                }
                else
                {
                    AudioManager.instance.Play("hit");
                }
            }
        }
    }

    public void SetIdleAgain()
    {
        playerAnim.SetBool("Damage taken", false);
    }

    /// <summary>
    /// Saves the speed, runs 3 slower for 1.5 s, then restores the saved value. Any ramp step taken
    /// in the meantime is lost: 6.5 → 3.5 → 6.5. A rock hit in those 1.5 s starts no second one.
    /// </summary>
    IEnumerator SlowDownPlayerTemporarily()
    {

        isSlowedDown = true;
        float savedSpeed = playerSpeed;
        playerSpeed -= 3;
        BGScrollManager.Instance.SlowDownBGs();

        yield return wait;

        playerSpeed = savedSpeed;
        isSlowedDown = false;
        BGScrollManager.Instance.SpeedUpBGs();
    }

    void TransitionSherKhan()
    {
        // Reverses Sherkhan's entry transition at full speed.
        sherKhan.GetComponent<Animator>().speed = 1;
        sherKhan.GetComponent<Animator>().Play("Sherkhan_Transition_reverse");
        if (hitByRock)
        {
            sherKhan.transform.GetChild(0).GetComponent<Animator>().Play("Attack");
            playerAnim.Play("Fall flat");
            GameEventManager.TriggerPlayerHit();
            isGamerunning = false;
            SetState(PlayerState.Died);
            GameEventManager.TriggerGameOver();
            // Cleared after the run ends, so the next rock hit starts from the first-hit case
            // again.
            hitByRock = false;
        }
        else
        {
            // Otherwise Sherkhan comes back after 1 s.
            Invoke("FadeSherkhan", 1);
        }
    }

    public void PlayRunAnimation()
    {
        playerAnim.Play("Run");
    }
    #endregion


    /// <summary>
    /// Static, and -5 until Init sets it to 0. Update copies the local x into it once scoring
    /// starts, and the Trigger handler reads it.
    /// </summary>
    public static float distanceTraveled = -5;

}
