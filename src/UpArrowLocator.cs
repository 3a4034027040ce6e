using UnityEngine;

public class UpArrowLocator : MonoBehaviour {

	public static Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The target is shared by every instance and stays unset until something assigns it.
		if (target == null) {
			return;
		}

		// The direction runs from the target to this object, so the forward axis points away from
		// the target.
		Vector3 dir = transform.position - target.position;
		transform.rotation = Quaternion.LookRotation (dir);
	}
}
