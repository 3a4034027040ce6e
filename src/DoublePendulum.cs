using UnityEngine;

/// <summary>
/// Two targets on a swinging pendulum: the large target on the upper arm and the small one on the
/// lower arm, which hangs from the upper arm and swings out of step with it. A hit stops the arm
/// that holds the target.
/// </summary>
public class DoublePendulum : MonoBehaviour {

	public Transform _UpperArm;
	public Transform _LowerArm;

	public float _fSwingAngle = 30f;
	public float _fSwingSpeed = 1.5f;

	bool isUpperSwinging = true;
	bool isLowerSwinging = true;

	void Update () {

		if (isUpperSwinging) {
			_UpperArm.localEulerAngles = new Vector3(0, 0, Mathf.Sin(Time.time * _fSwingSpeed) * _fSwingAngle);
		}
		if (isLowerSwinging) {
			_LowerArm.localEulerAngles = new Vector3(0, 0, Mathf.Sin(Time.time * _fSwingSpeed * 1.5f) * _fSwingAngle);
		}
	}

	/// <summary>
	/// True when the small target ("SmallTrgt") was hit, false for the large one ("LargeTrgt").
	/// </summary>
	public void ChangeState(bool isSmallTarget) {

		if (isSmallTarget) {
			isLowerSwinging = false;
		} else {
			isUpperSwinging = false;
		}
	}
}
