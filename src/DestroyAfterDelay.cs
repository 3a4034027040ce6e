using UnityEngine;

/// <summary>
/// Added at run time to a killed zombie or animal; removes its object once the death has played.
/// </summary>
public class DestroyAfterDelay : MonoBehaviour {

	float _fDelayTime = 3f;

	void Start () {
		Destroy(gameObject, _fDelayTime);
	}
}
