/*
 * Tilts the object slightly around its starting local rotation according to the device
 * accelerometer, easing toward the new tilt each frame.
 */
using UnityEngine;

public class AccelerometerBasedCameraRotation : MonoBehaviour {

	private Transform mTrans;
	
	Quaternion mStart;
	public Vector2 range = new Vector2(5f, 3f);
	Vector2 mRot = Vector2.zero;
	
	void Start()
	{
		mTrans = transform;
		mStart = mTrans.localRotation;
	}

	void Update()
	{
		Vector3 acc = Input.acceleration * 20;

		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;

		// Acceleration is scaled by 20 and clamped to ±1, so a tilt of 0.05 g already reaches the
		// full angle from range.
		float x = Mathf.Clamp(acc.x, -1f, 1f);
		float y = Mathf.Clamp(acc.y, -1f, 1f);
				
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime);
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
	}
}
