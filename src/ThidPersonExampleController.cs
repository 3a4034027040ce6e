/*
 * Drives a third-person archer from a touch joystick and switches it between walking and aiming.
 * Update reads TCKJoystick every frame, turns the character toward the camera-relative direction,
 * sets the Idle and Walk animator flags and moves the CharacterController. Update does nothing
 * while a popup is open or while aiming. OnAimButton toggles aiming; it runs from the aim button
 * or when the character enters a ShootPosition trigger. Aiming zooms the camera and, half a second
 * later, swaps to the close-up mesh and camera; un-aiming restores the walking setup and the
 * StaticVariables FPS flags.
 */
using UnityEngine;
using TouchControlsKit;

[RequireComponent(typeof(CharacterController))]
public class ThidPersonExampleController : MonoBehaviour
{

    public float MovementSpeed = 10f;

    private Transform _mainCameraTransform;
    private Transform _transform;
    private CharacterController _characterController;

    /// <summary>
    /// Sideways and forward joystick input after scaling and clamping. A nonzero yVAl means the
    /// character is walking.
    /// </summary>
    float xVal = 0;
    float yVAl = 0;

    public Animator _selfAnim;
    float speed = 0;
    /// <summary>
    /// Set by OnAimButton and cleared when it is pressed again. While it is set, Update returns at
    /// once.
    /// </summary>
    bool alreadyAim = false;
    public GameObject _bowMesh;

    public GameObject positionForShoot, positionNormal;

    public GameObject secondaryMesh, primaryMesh;

    public GameObject sliderGameObj;

    public GameObject movementObj;

    public BulletCamera _camera;

    public Joystick _joyStick;

    private Vector3 movementVector = new Vector3();

    /// <summary>
    /// Found by the TopArrow tag in Start. It is hidden while aiming and shown again when aiming
    /// ends.
    /// </summary>
    GameObject topArrow;

    private Transform _TriggeredObj;

    public GameObject _MapObject;

    /// <summary>
    /// Counts aim presses in world 1. The count is passed to AncientMapHandler before it is
    /// increased, so the first aim sends 0 and the second sends 1.
    /// </summary>
    int mapPositionVal = 0;

    void OnEnable()
    {
        // Update uses the cached camera transform every frame to turn joystick input into a world
        // direction.
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _characterController = GetComponent<CharacterController>();
        _transform = GetComponent<Transform>();
    }

    void Start()       
    {
       topArrow = GameObject.FindGameObjectWithTag("TopArrow");
    }

    // Update is called once per frame
    public void Update()
    {
        if (GameManager._manager._GameState == eGAMESTATE.PopUp) { return; }

        if (alreadyAim) { return; }

        // yVAl here still holds last frame's forward input. Sideways input is divided by 30 while
        // walking and by 20 while standing, so Value_X 12 gives 0.4 or 0.6, and the clamp below
        // cuts 0.6 to 0.5.
        if (yVAl != 0)
        {
            xVal = TCKJoystick.myScript.Value_X / 30;
        }
        else
        {
            xVal = TCKJoystick.myScript.Value_X / 20;
        }

        yVAl = TCKJoystick.myScript.Value_Y;

        // Forward input is limited to 0 to 3, so pulling the stick back gives 0 and the character
        // never walks backwards.
        yVAl = Mathf.Clamp(yVAl, 0, 3);

        xVal = Mathf.Clamp(xVal, -0.5f, 0.5f);
        Vector3 rawInput = new Vector3(xVal, yVAl);

        if (rawInput.sqrMagnitude > 0.001f)
        {
            if (StaticVariables._isInstructionAvalaible) { InstructionHandler.Instance.ShowInstruction(2); }

            // The camera turns the input into world space; the result is then flattened and
            // normalized, so the movement direction does not depend on camera pitch or stick size.
            movementVector = _mainCameraTransform.TransformDirection(rawInput);
            movementVector.y = 0f;
            movementVector.Normalize();

            PlayMovementSound();

            // Turns only part of the way each frame, by four times the frame time, instead of
            // snapping to the new heading.
            _transform.forward = Vector3.Slerp(_transform.forward, movementVector, Time.deltaTime * 4f);
        }

        if (!alreadyAim)
        {
            if (yVAl != 0)
            {
                if (_selfAnim.GetBool("Idle"))
                {
                    _selfAnim.SetBool("Idle", false);
                }
                if (!_selfAnim.GetBool("Walk"))
                {
                    _selfAnim.SetBool("Walk", true);
                }
            }
            else
            {
                if (!_selfAnim.GetBool("Idle"))
                {
                    _selfAnim.SetBool("Idle", true);
                }
                if (_selfAnim.GetBool("Walk"))
                {
                    _selfAnim.SetBool("Walk", false);
                }
            }
        }

        if (yVAl != 0 && !alreadyAim)
        {
            // Gravity is added before Move so the CharacterController is pushed down while
            // walking. The total is scaled by three times the frame time.
            movementVector += Physics.gravity;
            _characterController.Move(movementVector * Time.deltaTime * 3f);
        }
    }

    /// <summary>
    /// Alternates the footstep sounds: 1 plays the left step next and 2 plays the right step next.
    /// </summary>
    int curentLeg = 1;

    float _fTimer;

    float _fMoementTimer = 0.45f;

    void PlayMovementSound()
    {
        // Accumulates frame time and plays one step each 0.45 seconds of movement, which is about
        // every 27 frames at 60 fps.
        _fTimer += Time.deltaTime;

        if (_fTimer < _fMoementTimer) { return; }

        _fTimer = 0;

        if (curentLeg == 1)
        {
            curentLeg = 2;

            SoundManager.Instance.PlayLeftLegEffect();
        }
        else if (curentLeg == 2)
        {
            curentLeg = 1;

            SoundManager.Instance.PlayRightLegEffect();
        }
    }

    public void OnAimButton()
    {
        if (!alreadyAim)
        {
            // The camera switch in AfterGetBow waits 0.5 s while the GetBow animation starts.
            Invoke("AfterGetBow", 0.5f);

            yVAl = 0;
            _selfAnim.SetBool("GetBow", true);
            alreadyAim = true;

            // While aiming, the movement canvas is hidden and the slider and its parent are shown.
            movementObj.GetComponent<Canvas>().enabled = false;

            sliderGameObj.SetActive(true);
            sliderGameObj.transform.parent.gameObject.SetActive(true);

            _selfAnim.SetBool("Walk", false);
            // Zooms the field of view from 60 to 30 over two seconds through ChangeFieldOfView;
            // un-aiming stops it and SwitchToFirstCam sets it back to 60.
            iTween.ValueTo(this.gameObject, iTween.Hash("from", 60, "to", 30, "time", 2f, "onupdate", "ChangeFieldOfView"));

            if (StaticVariables._iSelectedWorld == 1)
            {
                _MapObject.SetActive(true);

                _MapObject.GetComponent<AncientMapHandler>().InitilaizeMapDatas(mapPositionVal);

                mapPositionVal++;
            }
        }
        else
        {
            // An aim undone within 0.5 s must not switch to the aim camera afterwards.
            CancelInvoke("AfterGetBow");
            // Stops the zoom tween. AfterRemoveBow then resets the camera distance, and
            // SwitchToFirstCam restores field of view 60 and near clip 0.1.
            iTween.Stop(gameObject);
            alreadyAim = false;
            _selfAnim.SetBool("GetBow", false);
            _selfAnim.SetTrigger("RemoveBow");
            movementObj.GetComponent<Canvas>().enabled = true;
            movementObj.SetActive(true);

            sliderGameObj.SetActive(false);

            AfterRemoveBow();

            if (StaticVariables._iSelectedWorld == 1)
            {
                _MapObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// iTween calls this with each value of the zoom tween.
    /// </summary>
    void ChangeFieldOfView(float val)
    {
        Camera.main.fieldOfView = val;
    }

    void AfterGetBow()
    {
        SwitchToSecondCAm();

        _camera._cameraEffect = CameraFollowEffects.Effect6;
    }
     
    void AfterRemoveBow()
    {
        _camera.distance = 3.31f;

        SwitchToFirstCam();

        _camera._cameraEffect = CameraFollowEffects.Effect1;
    }

    /// <summary>
    /// The camera moves to 1.8 units above the character. rotationX takes the camera's yaw and
    /// rotationY takes its pitch, and both are copied into FinalRotWithLerp.
    /// </summary>
    void SwitchToSecondCAm()
    {
        if (StaticVariables._isInstructionAvalaible) { InstructionHandler.Instance.ShowInstruction(3); }

        StaticVariables.b_IsFPSControl = true;

        SoundManager.Instance.PlayBtnEffects();

        Camera.main.nearClipPlane = 0.05f;
        movementVector = Vector3.zero;
        primaryMesh.SetActive(false);
        StaticVariables._bISCharacterInFPS = true;
        secondaryMesh.SetActive(true);
        _camera.transform.position = transform.position + new Vector3(0, 1.8f, 0);
        _camera.rotationX = _camera.transform.localEulerAngles.y;
        _camera.rotationY = _camera.transform.localEulerAngles.x;
        topArrow.SetActive(false);
        _camera.FinalRotWithLerp = new Vector3(_camera.rotationX, _camera.rotationY, 0);
        PlayArea_UI.myScript.EnableFreezePowerUpButton(true);
    }

    void SwitchToFirstCam()
    {
        // Shows instruction 5 once, on level 3 of world 1. ShowInstructions_3 is then set to 1 so
        // later runs skip it.
        if (StaticVariables._iCurrentLevelNo == 3 && PlayerPrefs.GetInt("ShowInstructions_3") == 0 && StaticVariables._iSelectedWorld == 1)
        {
            PlayerPrefs.SetInt("ShowInstructions_3", 1);

            StaticVariables._isInstructionAvalaible = true;

            InstructionHandler.Instance.ShowInstruction(5);
        }

        StaticVariables.b_IsFPSControl = false;

        movementVector = Vector3.zero;
        topArrow.SetActive(true);
        StaticVariables._bISCharacterInFPS = false;
        secondaryMesh.SetActive(false);
        primaryMesh.SetActive(true);
        PlayArea_UI.myScript.EnableFreezePowerUpButton(false);
        Camera.main.fieldOfView = 60;
        Camera.main.nearClipPlane = 0.1f;

    }

    void OnTriggerEnter(Collider other)
    {
        // Each ShootPosition trigger works once: it is destroyed, OnAimButton toggles aiming, and
        // the tutorial hints, if present, advance on 5 second timers.
        if (other.tag == "ShootPosition")
        {
            _TriggeredObj = other.transform;
            rotation = _TriggeredObj.localEulerAngles;
            Destroy(other.gameObject);

            if (TutorialScript._instance != null)
            {
                TutorialScript._instance.tuto3.SetActive(true);
            }

            Invoke("After", 5f);
            OnAimButton();
        }

        if (other.tag == "Dead")
        {
            // Touching a Dead trigger shows the level-failed UI only while the UI state is
            // GamePlay.
            if (StaticVariables.mGameState == e_GAME_UI_STATE.GamePlay)
            {
                UIHandler.Instance.OnShowLevelFailedUI();
            }
        }

    }

    /// <summary>
    /// Five seconds after a shoot point, tuto3 gives way to tuto4, which After1 hides five more
    /// seconds later.
    /// </summary>
    void After()
    {
        if (TutorialScript._instance == null) { return; }

        TutorialScript._instance.tuto3.SetActive(false);
        TutorialScript._instance.tuto4.SetActive(true);
        Invoke("After1", 5f);
    }

    void After1()
    {
        TutorialScript._instance.tuto4.SetActive(false);
    }

    void SetIdleNumber()
    {
        // Random.Range with ints excludes the upper bound, so IdleNumber is 0 to 3.
        _selfAnim.SetInteger("IdleNumber", Random.Range(0, 4));
    }

    private Vector3 rotation;
}
