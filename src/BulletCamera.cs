using UnityEngine;

/// <summary>
/// The main camera. In the aim view (Effect6) it aims this transform from the Horizontal/Vertical
/// axes on desktop or from a one-finger drag on mobile, then eases toward that aim and adds a
/// slight constant sway. In the third-person view (Effect1) it follows the player from distance
/// behind.
/// </summary>
public class BulletCamera : MonoBehaviour {

	public CameraFollowEffects _cameraEffect;
	public float distance = 3.31f;
	
    public float _minXAngle;
	public float _maxXAngle;
	public float _minYAngle;
	public float _maxYAngle;
	
	public float sensitivityX;
	public float sensitivityY;
	
	public float rotationY;
	public float rotationX;

	// For Gun Animation
	public Animator _gunAnim;

	Vector3 positionTemp;

	Vector3 firstPoint;

	Vector3 secondPoint;

	Transform rotationTemp;

	float magnitude;

	float extraXVal;

	float extraYVal;

	float dragStartRotationX;

	float _targetFieldOfView;

	float dragStartRotationY;

	float downTime;

	float fingerId;

	float scopeVal;

	bool stop;
	
    Vector3 _startPos;

    // Lerp required for Stabilisation. 
    public Vector3 FinalRotWithLerp;

    bool lookinginSecondCam;

   void Start ()
	{

		Vector3 rotationVector = new Vector3(-rotationY + extraXVal, rotationX + extraYVal, 0);
		_startPos = transform.position;
		_targetFieldOfView = 60;

		positionTemp = transform.position;

		rotationTemp = transform;
		Debug.Log(transform.localEulerAngles.y);

		_Player = GameObject.FindGameObjectWithTag("Player").transform;

		
	}

    public float tempRotationY;
    public float tempRotationX;

   void Update()
	{
		if (_cameraEffect != CameraFollowEffects.Effect6)
		{
			return;
		}

		if(Input.GetKeyDown(KeyCode.P))
		{
		}

        // If its in GamePlyScene of using mouse click.
        if (!GameManager._manager.forMobile)
        {
            // Yaw builds on the current local yaw each frame, while pitch builds up in
            // tempRotationY; both are then clamped to the inspector limits.
            tempRotationX = transform.localEulerAngles.y + Input.GetAxis("Horizontal") * sensitivityX;
            tempRotationY += Input.GetAxis("Vertical") * sensitivityY;
            rotationX = Mathf.Clamp(tempRotationX, _minXAngle, _maxXAngle);

            rotationY = Mathf.Clamp(tempRotationY, _minYAngle, _maxYAngle);
            // Sensitivity scales with field of view, so at the 60 set in Start both are 5 per unit
            // of axis input.
            sensitivityX = 5 * _targetFieldOfView / 60;
            sensitivityY = 5 * _targetFieldOfView / 60;


        }
        // else holding the mobile device.
        else
        {

            if (!GameManager._manager.slideBarTouch)
            {
                // Vector touch
                if (Input.touchCount != 0)
                {
                    // Began stores the finger, the start point and the angles at that moment, so
                    // Moved measures the whole drag from there rather than the per-frame delta.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        fingerId = Input.GetTouch(0).fingerId;
                        firstPoint = Input.GetTouch(0).position;
                        dragStartRotationX = rotationX;
                        dragStartRotationY = rotationY;


                    }

                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        if (fingerId == Input.GetTouch(0).fingerId)
                        {

                            secondPoint = Input.GetTouch(0).position;
                            // A drag across the full screen width turns 180 degrees and the full
                            // height 90, scaled by FOV/60; a 540 px drag on a 1080 px-wide screen
                            // gives +90 at FOV 60.
                            float angleX = dragStartRotationX + (secondPoint.x - firstPoint.x) * 180 / Screen.width * (_targetFieldOfView / 60);
                            float angleY = dragStartRotationY + ((secondPoint.y - firstPoint.y) * 90 / Screen.height) * (_targetFieldOfView / 60);

                            // Both limits shift by FOV/30, which is 2 degrees at FOV 60.
                            rotationX = Mathf.Clamp(angleX, _minXAngle + _targetFieldOfView / 30, _maxXAngle + _targetFieldOfView / 30);
                            rotationY = Mathf.Clamp(angleY, _minYAngle + _targetFieldOfView / 30, _maxYAngle + _targetFieldOfView / 30);



                        }
                    }
                }


            }

        }

        
		// Sway of ±0.2 degrees on pitch and about ±0.01 on yaw, repeating every 2π seconds.
		extraXVal = Mathf.Sin(Time.time) / 5;
		extraYVal = Mathf.Cos(Time.time) / 95; 

        // Smoothing Out rotations Using -LERP-
        FinalRotWithLerp.x = Mathf.Lerp(FinalRotWithLerp.x, rotationX, Time.deltaTime * 1f);
		// Lerp closes deltaTime of the remaining gap each frame, about 1/60 at 60 fps, so aim
		// trails input by roughly a second.
		FinalRotWithLerp.y = Mathf.Lerp(FinalRotWithLerp.y, rotationY, Time.deltaTime * 1f);
		FinalRotWithLerp.z = 0;
		// rotationY is negated onto Euler x, so dragging upward lifts the aim; rotationX drives
		// Euler y.
		transform.localEulerAngles = new Vector3(-FinalRotWithLerp.y + extraXVal, FinalRotWithLerp.x + extraYVal, 0);

	}

	Transform _Player;

	/// <summary>
	/// Third-person follow: distance behind the player and above its head, looking down at it.
	/// </summary>
	void LateUpdate()
	{
		if (_cameraEffect != CameraFollowEffects.Effect1)
		{
			return;
		}
		transform.position = _Player.position - _Player.forward * distance + Vector3.up * 2.5f;
		transform.LookAt(_Player.position + Vector3.up * 1.5f);
	}



	/// <summary>
	/// Rebases the drag only when exactly one finger is down, so a second touch does not reset the
	/// aim origin.
	/// </summary>
	public void SetTouchPosition()
	{
		if(Input.touchCount == 1)
		{
			firstPoint = Input.GetTouch (0).position;
			dragStartRotationX = rotationX;
			dragStartRotationY = rotationY;
			downTime = Time.time;
		}
	}

	public void ZoomClicked()
	{
	}

    void After()
    {
    }

}
