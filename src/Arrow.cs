/*
 * Controls one launched arrow. OnPullBowFinished pushes it along the main camera's forward axis.
 * Until it hits something, each frame turns it along its velocity and casts a short ray ahead. A
 * ray hit on a "Target"-tagged object switches on an effect camera chosen by GameManager's
 * currentCamEffectNo and hides the UI canvases; effect 6 switches instead shortly after Start. The
 * first collision freezes the body, reports the hit and, a second later, BackToNormalCamera
 * restores the UI and removes the effect camera. If 1.5 s pass after Awake without a collision, no
 * ray hit can start the effect any more.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Arrow : ArrowProperties
{

    /// <summary>
    /// Object passed in at launch; its BowArrowController is notified on collision.
    /// </summary>
    private GameObject _onCollisionObject;

    /// <summary>
    /// Set on the first collision. It stops steering and raycasting in Update, prevents a second
    /// hit report, and keeps EnableUseGravity from turning gravity on.
    /// </summary>
    private bool isCollisionDetected = false;
    public GameObject _trailRenderer;
    public GameObject _ArrowObj;
    [SerializeField]
    private GameObject _CameraObj;
    [SerializeField]
    private GameObject _RaypointPos;
    /// <summary>
    /// Velocity state for SmoothDampAngle; it has to persist across frames for the easing to work.
    /// </summary>
    private float yVelocity =0.0F;
    public float yOffset;
    public float distance;
    private int camEffectNumber;
    private GameObject _CanvasForSlider, _CanvasUI, _MapUI;
    private Vector3 _oldRotation;
    /// <summary>
    /// Length, in units, of the look-ahead ray cast from _RaypointPos.
    /// </summary>
    private float raycastDist = 2;
    private RaycastHit _rayHit;
    
    /// <summary>
    /// Once true, the look-ahead raycast stops. It is set when an effect starts, when the 1.5 s
    /// window closes, and when the normal camera returns.
    /// </summary>
    private bool IsDifferentCameraView;
    bool isInstructionShown;
    void Awake()
    {
        _CanvasForSlider = GameObject.Find("Canvas");
        _CanvasUI = GameObject.Find("UI");
         _MapUI = GameObject.Find("MiniMapCanvas");
        // The timer starts from Awake; OnDisable cancels it so it never fires on a disabled arrow.
        Invoke("callAfterComeDelayToNormalCamera", 1.5f);
    }
    void OnDisable()
    {
        CancelInvoke("callAfterComeDelayToNormalCamera");
    }

    void Start()
    {
        StaticVariables.b_IsTargetBoardHit = false;
        // The effect number is read once, and both Update and SetCameraEffect branch on this copy.
        camEffectNumber = GameManager._manager.currentCamEffectNo;
        setRigidbodiesOnFirstime();
        // Effect 6 doesn't wait for a target: 0.1 s after Start it switches using the arrow itself
        // as the target.
        if (camEffectNumber == 6)
        {
           
            Invoke("After", 0.1f);
        }
    }

    void After()
    {
        ChangeCameraView(this.gameObject);
    }

    void callAfterComeDelayToNormalCamera()
    {
        // From here on the effect camera no longer switches on, but an arrow still flying keeps
        // turning, and its collision still reports the hit to TargetHitManager.
        if (isCollisionDetected)
        {
            return;
        }
        // Closes the window and restores the UI one second later, even if no target was hit; Awake
        // at 0 s gives the flag at 1.5 s and the restore at 2.5 s.
        IsDifferentCameraView = true;
        Invoke("BackToNormalCamera", 1f);
    }

    void OnCollisionEnter(Collision _col)
    {
        if (!(_rb == null))
        { _rb.useGravity = false; }

        // Made kinematic on every contact, so the arrow stays where it struck.
        _rb.isKinematic = true;
        if (!isCollisionDetected)
        {

            // Only the first contact schedules the camera restore.
            OnCollisionAnimationForArrow();
        }
        // The hit is reported to TargetHitManager only once per arrow, with the struck object and
        // the arrow.
        if ((_col != null) && (!isCollisionDetected)) { TargetHitManager.staticscript_hitManager.TargetHitName(_col.gameObject, this.gameObject); }
        isCollisionDetected = true;
        ContactPoint contactPoint = _col.contacts[0];
        if (!(_onCollisionObject == null))
        {
            // Unlike the report above, this callback runs on every collision.
            _onCollisionObject.GetComponent<BowArrowController>().OnArrowCollisionCallback();
        }
        DeleteTrailRenderer();

    }
   
    public void destroyObject()
    {
        Destroy(gameObject, 0.25f);
    }

    public void DeleteTrailRenderer()
    {
        if (!(_trailRenderer == null))
        {
            GameObject.Destroy(_trailRenderer);
        }
    }

    void OnCollisionAnimationForArrow()
    {
       
        Invoke("BackToNormalCamera", 1f);
    }

    void BackToNormalCamera()
    {
        _CanvasUI.SetActive(true);
        _CanvasForSlider.SetActive(true);
		if(_MapUI!=null){
		_MapUI.SetActive(true);
		}
        // A one-time instruction for level 2 of world 1; the PlayerPrefs flag keeps it from
        // showing again.
        if (StaticVariables._iCurrentLevelNo == 2 && PlayerPrefs.GetInt("ShowInstructions_2") == 0 && StaticVariables._iSelectedWorld == 1)
        {
            PlayerPrefs.SetInt("ShowInstructions_2", 1);
            StaticVariables._isInstructionAvalaible = true;
            InstructionHandler.Instance.ShowInstruction(4);
        }
        // The effect camera is removed below, so no later ray switches back to it.
        IsDifferentCameraView = true;
        if (_CameraObj != null)
        {
            _CameraObj.SetActive(false);
        }
        // Time scale goes back to 1 whatever it was during the effect.
        Time.timeScale = 1.0f;
        // The camera is hidden at once and destroyed half a second later.
        Destroy(_CameraObj, 0.5f);
        StaticVariables._bIsCameraEffects = false;
    }

    public void OnPullBowFinished(float speedFactor, GameObject oncollisionObj)
    {
        if (_rb == null)
        {
            setRigidbodiesOnFirstime();
        }
        this._onCollisionObject = oncollisionObj;
        _rb.useGravity = false;
        // Non-kinematic with gravity off, so the force alone sets a straight flight.
        _rb.isKinematic = false;

        _oldRotation = transform.eulerAngles;
        // For example, the default speed of 1000 with a speed factor of 0.9 gives a force of 900
        // along the camera's forward axis.
        float _movementAmount = arrowMovementSpeed * speedFactor;

        _rb.AddForce(Camera.main.transform.forward * _movementAmount * 1f);
    }

    // to enable the gravity
    IEnumerator EnableUseGravity(float delay)
    {
        // Waits the given delay, then enables gravity only if the arrow hasn't hit anything yet.
        yield return new WaitForSeconds(delay);

        if (!isCollisionDetected)
        {
            _rb.useGravity = true;
        }

    }

    private void projectilePAthAfterDelay()
    {
    }
    // to initializing the values and components 
    void setRigidbodiesOnFirstime()
    {
        _rb = this.GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (_CameraObj != null && _CameraObj.activeInHierarchy)
        {
            if (camEffectNumber == 4)
            {
                // Effect 4 keeps the camera 1 unit from the arrow, easing its yaw toward the
                // arrow's yaw minus 90 degrees, so it views from the side.
                float angle = Mathf.SmoothDampAngle(_CameraObj.transform.eulerAngles.y, transform.eulerAngles.y - 90, ref yVelocity, 0.5f);
                Vector3 targetPos = transform.position;
                targetPos += Quaternion.Euler(0, angle, 0) * new Vector3(0, 0, -1);
                _CameraObj.transform.position = targetPos;
                _CameraObj.transform.LookAt(transform.position);
            }
            if (camEffectNumber == 3)
            {
                // Effect 3 zooms in, lowering the child camera's field of view by 10 degrees per
                // second until it is held at 30.
                if(_CameraObj.transform.GetChild(0).GetComponent<Camera>().fieldOfView > 30.0f)
                {
                    _CameraObj.transform.GetChild(0).GetComponent<Camera>().fieldOfView -= Time.deltaTime*10;
                }else{
                    _CameraObj.transform.GetChild(0).GetComponent<Camera>().fieldOfView = 30.0f;
                }
            }

            if (camEffectNumber == 6)
            {
                // Effect 6 trails 2 units behind and 1 above, easing yaw over about 2 s.
                float angle = Mathf.SmoothDampAngle(_CameraObj.transform.eulerAngles.y, transform.eulerAngles.y, ref yVelocity, 2f);
                Vector3 targetPos = transform.position;
                targetPos += Quaternion.Euler(0, angle, 0) * new Vector3(0, 1, -2);
                _CameraObj.transform.position = targetPos;
                _CameraObj.transform.LookAt(transform);
            }
        }

        if (isCollisionDetected)
        {
            return;
        }

        if (!(_rb == null))
        {
            // Facing the velocity makes the arrow tip follow its flight path.
            transform.rotation = Quaternion.LookRotation(_rb.velocity);
        }
        ArrowObjAnimation();

        RaycastAndCheckForCollider();


    }

    void ArrowObjAnimation()
    {
    }

    void RaycastAndCheckForCollider()
    {
        if(IsDifferentCameraView)
        {
            return;
        }
        Vector3 VRaycastPos = _RaypointPos.transform.position;

        Vector3 v_End = VRaycastPos + this.transform.forward * raycastDist;
        Debug.DrawRay(VRaycastPos, transform.forward * raycastDist, Color.red);
        if (Physics.Raycast(VRaycastPos, transform.forward, out _rayHit, raycastDist))
        {
            // Names containing "Arrow" are excluded, even on "Target"-tagged objects.
            if (_rayHit.collider && _rayHit.collider.gameObject.tag == "Target" && !_rayHit.collider.gameObject.name.Contains("Arrow"))
            {
                Debug.Log(_rayHit.collider.gameObject.name);
                ChangeCameraView(_rayHit.collider.gameObject);
                
            }

        }
        else
        {
            if (Physics.Linecast(VRaycastPos, v_End, out _rayHit))
            {
                if (_rayHit.collider)
                {
                }
            }
        }
    }

    void ChangeCameraView(GameObject target)
    {
        // Set before switching, so next frame's raycast doesn't trigger the switch again.
        IsDifferentCameraView = true;
        SetCameraEffect(camEffectNumber, target.transform);
    }
    void SetCameraEffect(int number, Transform target)
    {

        // Cases 1 to 4 detach the camera so it stays put in the world. Cases 2 and 5 place it near
        // the target: integer Random.Range(-2,0) gives -2 or -1 sideways, Range(0,1) gives 0
        // height, at 2 or 5 units behind. Case 5 leaves the parent unchanged.
        switch (number)
        {
            case 1:
                _CameraObj.transform.parent = null;
                break;
            case 2:
                float angle = Mathf.SmoothDampAngle(_CameraObj.transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, 4f);
                Vector3 targetPos = target.position;
                targetPos += Quaternion.Euler(0, angle, 0) * new Vector3(Random.Range(-2, 0), Random.Range(0, 1), -2);
                _CameraObj.transform.position = targetPos;
                _CameraObj.transform.LookAt(target);
                _CameraObj.transform.parent = null;
                break;
            case 3:
                _CameraObj.transform.LookAt(target);
                _CameraObj.transform.parent = null;
                break;
            case 4:
                _CameraObj.transform.eulerAngles = transform.eulerAngles;
                _CameraObj.transform.parent = null;
                break;
            case 5:
                angle = Mathf.SmoothDampAngle(_CameraObj.transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, 4f);
                targetPos = target.position;
                targetPos += Quaternion.Euler(0, angle, 0) * new Vector3(Random.Range(-2, 0), Random.Range(0, 1), -5);
                _CameraObj.transform.position = targetPos;
                _CameraObj.transform.LookAt(target);
                break;

            case 6://Normal fps 
                break;

            default:
                break;
        }
        // While an instruction is pending, instruction 100 is shown during the effect.
        if (StaticVariables._isInstructionAvalaible)
        {
            isInstructionShown = true;
            InstructionHandler.Instance.ShowInstruction(100);
        }
        // The gameplay UI is hidden during the effect and shown again in BackToNormalCamera.
        _CanvasUI.SetActive(false);
        _CanvasForSlider.SetActive(false);
		if(_MapUI!=null){
		_MapUI.SetActive(false);
		}
        _CameraObj.SetActive(true);
        StaticVariables._bIsCameraEffects = true;
    }

    void OnTriggerEnter(Collider other)
    {

    }
}
