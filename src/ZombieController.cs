/*
 * Drives one zombie: on Awake it picks a random costume and idle pose, then in Update it counts
 * down an idle timer, switches to walking, running or crawling according to its
 * ZombieCharacteristics, steers toward the player or along waypoints, and attacks when a short
 * forward ray hits the Player tag. Every animation change goes through changeState, which ignores
 * a request for the current state and maps each ZombieState to Animator integer and trigger
 * parameters. ZombieManager writes the characteristics after instantiation and then calls
 * StartAnimationBasedOnType, so Awake sees the prefab's own characteristics while Start and Update
 * see the spawned ones.
 */
using UnityEngine;

public class ZombieController : MonoBehaviour
{

    [HeaderAttribute("Zombie Animation Region :")]
    public Animator _Animator;

    [HideInInspector]
    public ZombieState mZombieState = ZombieState.None;
    /// <summary>
    /// Set by SetCrawlIdle and cleared by walk, run and crawl-to-stand; SetDeathAnimation reads it
    /// to choose the crawling death pose.
    /// </summary>
    private bool isCrawlIdle = false;
    public ZombieCharacteristics _zombieCharacteristics;
    /// <summary>
    /// Armed on the first frame the idle time is positive and disarmed once it reaches zero; if the
    /// idle time is zero or less from the start it never arms, so isStartMoving never becomes true
    /// and the zombie never moves.
    /// </summary>
    private bool isIdleTimerEnabled = false;
    /// <summary>
    /// Gates movement, the walk-time countdown and the attack ray; it is set once when the idle
    /// timer expires and cleared when the ray hits the player, after which nothing sets it again.
    /// </summary>
    private bool isStartMoving = false;
    private bool isCrawling = false;
    private GameObject _Player;
    private Quaternion rotation;

    /// <summary>
    /// Index of the next waypoint; once it passes the end of the array the zombie heads straight
    /// for the player.
    /// </summary>
    private int _iFollowPathObjID = 0;

    [HeaderAttribute("Zombie Costumes : ")]
    public Material[] _ZombieCostumeMaterial;
    public GameObject _ObjToChangeMaterial;

    // For target movemnets : 
    Vector3 _relativePosi;
    Vector3 raycastStartPos;
    Vector3 _movePos = new Vector3();
    private float _lookSpeed = 1.0f;
    private float _followSpeed = 1.0f;
    /// <summary>
    /// Number of Animator variants per clip family; each crawl pose uses the last index of its
    /// family (count minus one), so the random idle, walk and death picks stop just below it.
    /// </summary>
    private int totalIdleAnimation = 5;
    private int totalDeathAnimation = 3;
    private int totalWalkAnimation = 6;
    private int totalAttackAnimation = 4;
    private int totalRunAnimation = 2;

    // Use this for initialization
    void Awake()
    {
        ChangeCostumeOnStart();
        SetIdleAnimation();
    }

    void Start()
    {
        // Per-zombie randomness: turn rate between 1 and 5, and forward speed between 0.5 and 1
        // units per second.
        _lookSpeed = Random.Range(1.0f, 5f);
        _followSpeed = Random.Range(0.5f, 1.0f);

        if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run ||
            _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run_FollowPath)
        {
            // Run types get one extra unit of speed, so a rolled 0.7 becomes 1.7.
            _followSpeed++;
        }
        // Looked up once; Update dereferences _Player every frame without a null check, so a
        // Player-tagged object must exist by the time Start runs.
        _Player = GameObject.FindGameObjectWithTag("Player");
    }

    private void ChangeCostumeOnStart()
    {
        // Random.Range(0, Length) with an int maximum is exclusive, so every material can be
        // chosen, and the array must hold at least one entry.
        int mRandomVal = Random.Range(0, _ZombieCostumeMaterial.Length);
        _ObjToChangeMaterial.GetComponent<Renderer>().material = _ZombieCostumeMaterial[mRandomVal];
    }

    /// <summary>
    /// The four crawl-related types replace the idle pose chosen in Awake with the crawl idle pose;
    /// all other types keep that pose.
    /// </summary>
    public void StartAnimationBasedOnType()
    {
        switch (_zombieCharacteristics.mZombieFunctioningType)
        {
            case ZombieFunctioningType.CrawlEat_CrawlWalk:
                SetCrawlIdle();
                break;
            case ZombieFunctioningType.CrawlIdle:
                SetCrawlIdle();
                break;
            case ZombieFunctioningType.CrawlWalk_StandUp_Run:
                SetCrawlIdle();
                break;
            case ZombieFunctioningType.CrawlWalk_StandUp_Walk:
                SetCrawlIdle();
                break;
            default:
                break;
        }
    }

    private void SetIdleAnimation()
    {
        // Falls back to the Animator on this object; this runs from Awake, so every later
        // animation call relies on _Animator being filled here.
        if (_Animator == null)
        {
            _Animator = GetComponent<Animator>();
        }

        if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlIdle)
        {
            SetCrawlIdle();
            return;
        }

        // With five idle variants, Range(0, 4) yields 0 to 3, and index 4 is left for the crawl
        // idle pose.
        int _random = Random.Range(0, totalIdleAnimation - 1);
        _Animator.SetInteger("IdleValue", _random);
        _Animator.SetTrigger("IdleTrigger");
    }

    private void SetWalkAnimation(bool isIncludeCrawl)
    {
        isCrawlIdle = false;
        int _random = Random.Range(0, totalWalkAnimation - 1);
        if (!isIncludeCrawl)
        {
            _random = Random.Range(0, totalWalkAnimation - 1);
        }
        // Walk indices from the random draw are 0 to 4; index 5 is the crawl walk that
        // SetCrawlWalk sets.
        _Animator.SetInteger("WalkValue", _random);
        _Animator.SetTrigger("WalkingTrigger");
    }

    private void SetRunAnimation()
    {
        isCrawlIdle = false;
        // Range(0, 2) covers both run variants, since no run index is reserved.
        int _random = Random.Range(0, totalRunAnimation);
        _Animator.SetInteger("RunValue", _random);
        _Animator.SetTrigger("RunningTrigger");
    }

    private void SetDeathAnimation()
    {
        // A zombie still flagged as crawl-idle gets the crawl death pose; SetCrawlWalk does not
        // clear the flag, so a crawl-walking zombie takes this path too.
        if (isCrawlIdle)
        {
            SetCrawlDeath();
            return;
        }
        SoundManager.Instance.PlayZombieEffect();
        int _random = Random.Range(0, totalDeathAnimation - 1);
        _Animator.SetInteger("DeathValue", _random);
        _Animator.SetTrigger("DeathTrigger");
        // Added only once per zombie, because changeState refuses to re-enter Dead and Update
        // stops running after death.
        this.gameObject.AddComponent<DestroyAfterDelay>();
    }

    private void SetCrawlDeath()
    {
        SoundManager.Instance.PlayZombieEffect();
        this.gameObject.AddComponent<DestroyAfterDelay>();
        // Index 2, one past the random death range of 0 to 1.
        _Animator.SetInteger("DeathValue", totalDeathAnimation - 1);
        _Animator.SetTrigger("DeathTrigger");
    }

    private void SetCrawlWalk()
    {
        _Animator.SetInteger("WalkValue", totalWalkAnimation - 1);
        _Animator.SetTrigger("WalkingTrigger");
    }

    private void SetCrawlIdle()
    {
        isCrawlIdle = true;
        _Animator.SetInteger("IdleValue", totalIdleAnimation - 1);
        _Animator.SetTrigger("IdleTrigger");
    }

    private void setAttackAnimation()
    {
        int mRandom = Random.Range(0, totalAttackAnimation);
        _Animator.SetInteger("AttackValue", mRandom);
        _Animator.SetTrigger("AttackTrigger");
    }

    private void setCrawlToStand()
    {
        isCrawlIdle = false;
        // Fires only a trigger, with no integer; Update keeps the zombie in place during this
        // state and moves it on once the reset walk time runs out.
        _Animator.SetTrigger("Crawl-Walk");
    }

    public void changeState(ZombieState state)
    {
        // Returning on an unchanged state stops triggers, the death sound and DestroyAfterDelay
        // from repeating when the same state is requested again.
        if (state == mZombieState)
        {
            return;
        }
        // The field is stored before the animation call, so any code reached from here sees the
        // new state.
        mZombieState = state;

        switch (state)
        {
            case ZombieState.Idle:
                SetIdleAnimation();
                break;
            case ZombieState.Walk:
                SetWalkAnimation(true);
                break;
            case ZombieState.Dead:
                SetDeathAnimation();
                // A dead body counts no second kill.
                foreach (Collider c in GetComponentsInChildren<Collider>())
                {
                    // GetComponentsInChildren includes this object and every child, so colliders
                    // on all body parts lose their tag.
                    c.tag = "Untagged";
                }
                break;
            case ZombieState.CrawlToStand:
                setCrawlToStand();
                break;
            case ZombieState.Run:
                SetRunAnimation();
                break;
            case ZombieState.CrawlIdle:
                SetCrawlIdle();
                break;
            case ZombieState.CrawlWalk:
                SetCrawlWalk();
                break;
            case ZombieState.Attack:
                setAttackAnimation();
                break;
            default:
                break;
        }

    }

    void Update()
    {
        // Dead, a UI state other than GamePlay, or the freeze flag: nothing below runs, so timers,
        // waypoint progress and the attack ray all pause until the condition clears.
        if (mZombieState == ZombieState.Dead || StaticVariables.mGameState != e_GAME_UI_STATE.GamePlay || StaticVariables._isFreezePowerUp)
        {
            return;
        }
        else if (_zombieCharacteristics.mZombieFunctioningType != ZombieFunctioningType.None &&
            _zombieCharacteristics.mZombieFunctioningType != ZombieFunctioningType.CrawlIdle)
        {
            // The idle countdown below runs every frame regardless and keeps going negative after
            // expiry, so the timer cannot arm a second time.
            if (!isIdleTimerEnabled && _zombieCharacteristics._fIdleTime > 0)
            {
                isIdleTimerEnabled = true;
            }
            _zombieCharacteristics._fIdleTime -= Time.deltaTime;
            // On expiry the first moving state follows from the type: walk types walk, run types
            // run, and every crawl-walk type begins with CrawlWalk.
            if (isIdleTimerEnabled && _zombieCharacteristics._fIdleTime <= 0)
            {
                isIdleTimerEnabled = false;
                isStartMoving = true;
                if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk ||
                    _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_FollowPath ||
                    _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run ||
                    _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath)
                {
                    changeState(ZombieState.Walk);
                }
                else if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run ||
                    _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run_FollowPath)
                {
                    changeState(ZombieState.Run);
                }
                else if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlEat_CrawlWalk)
                {
                    changeState(ZombieState.CrawlWalk);
                }
                else if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk ||
                    _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run)
                {
                    changeState(ZombieState.CrawlWalk);
                }
            }
            if (isStartMoving)
            {
                // Only types that change gait midway use _fWalkTime, and only while walking,
                // crawl-walking or standing up; the countdown stops at zero, and a walk time of
                // zero or less from the start means the gait never changes.
                if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run ||
                    _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath ||
                    _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk ||
                    _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run)
                {
                    if (mZombieState == ZombieState.Walk || mZombieState == ZombieState.CrawlWalk || mZombieState == ZombieState.CrawlToStand)
                    {
                        if (_zombieCharacteristics._fWalkTime > 0)
                        {
                            _zombieCharacteristics._fWalkTime -= Time.deltaTime;
                            if (_zombieCharacteristics._fWalkTime <= 0)
                            {
                                if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run ||
                                    _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath)
                                {
                                    // Running adds 1 to 2 to the walk speed, so 0.8 plus a rolled
                                    // 1.5 gives 2.3.
                                    _followSpeed = _followSpeed + Random.Range(1.0f, 2.0f);
                                    // Change animation to Run
                                    changeState(ZombieState.Run);
                                }
                                // Run after standing up :
                                if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk ||
                                    _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run)
                                {
                                    if (mZombieState == ZombieState.CrawlWalk)
                                    {
                                        // Standing up reuses the same countdown with a fresh two
                                        // seconds: with a walk time of 3, a StandUp_Run zombie
                                        // crawls for 3 s, stands in place for 2 s, then runs.
                                        _zombieCharacteristics._fWalkTime = 2;
                                        changeState(ZombieState.CrawlToStand);
                                    }
                                    else if (mZombieState == ZombieState.CrawlToStand)
                                    {
                                        if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Walk)
                                        {
                                            changeState(ZombieState.Walk);
                                        }
                                        else if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.CrawlWalk_StandUp_Run)
                                        {
                                            Debug.Log("Stand up -- Run");
                                            _followSpeed = _followSpeed + Random.Range(1.0f, 2.0f);
                                            changeState(ZombieState.Run);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            float dist = (_Player.transform.position - transform.position).magnitude;

            raycastStartPos = transform.position + Vector3.up / 8f;
            // The player's position is the default target; path-following types replace it with
            // the current waypoint while any remain.
            _movePos = _Player.transform.position;

            if (_zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_FollowPath ||
               _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run_FollowPath ||
                _zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Walk_Run_FollowPath)
            {
                if (_iFollowPathObjID < _zombieCharacteristics.mPathFollowArray.Length)
                {
                    _movePos = _zombieCharacteristics.mPathFollowArray[_iFollowPathObjID].transform.position;

                    float distToWayPoint = (transform.position - _movePos).magnitude;
                    // A waypoint counts as reached within one unit; after the last one the target
                    // stays on the player.
                    if (distToWayPoint < 1.0f)
                    {
                        _iFollowPathObjID++;
                    }
                }
            }
            // No movement while standing up. The zombie always moves along its own forward axis
            // and turns toward the target only by slerp, so it curves onto the target, and a low
            // _lookSpeed gives a wider arc.
            if (isStartMoving && mZombieState != ZombieState.CrawlToStand)
            {
                _relativePosi = -transform.position + _movePos;

                rotation = Quaternion.LookRotation(_relativePosi);
                transform.Translate(Vector3.forward * Time.deltaTime * _followSpeed);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * _lookSpeed);

                CheckForRaycastHit();
            }
        }
    }

    void CheckForRaycastHit()
    {
        // All layers except layer 30, so colliders on that layer neither block nor trigger the
        // attack ray.
        LayerMask mask = ~(1 << 30);
        RaycastHit hit;
        Vector3 rayOrigin = transform.position + Vector3.up / 4f;
        float _distance = 1.0f;
        Debug.DrawRay(rayOrigin, transform.forward, Color.red, _distance);

        // The ray starts a quarter unit up and reaches one unit ahead, so an attack needs a
        // Player-tagged collider within one unit along the zombie's forward axis.
        if (Physics.Raycast(rayOrigin, transform.forward, out hit, _distance, mask))
        {
            if (hit.transform.tag == "Player")
            {
                isStartMoving = false;
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * _lookSpeed);
                changeState(ZombieState.Attack);

                // Health loss and sound happen only when a UIHandler instance exists, and only on
                // this frame, since this method is not called again once isStartMoving is false.
                if (UIHandler.Instance)
                {
                    SoundManager.Instance.PlayZombieEffect();
                    UIHandler.Instance.decreaseHealthOnAnimalHit();
                }
            }
        }
    }

}
