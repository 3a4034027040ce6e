using UnityEngine;

/// <summary>
/// A minimap blip. It is placed on the map from the player toward mt_targetPosi, turned so the
/// player's facing is up on the map, and kept within _fMapRadius of the map centre.
/// </summary>
public class Blip : MonoBehaviour {

	public Transform mt_targetPosi;

	// Map units per world unit, and the furthest a blip may sit from the centre.
	public float _fMapScale = 2f;
	public float _fMapRadius = 100f;

	Transform _Player;

	void Start () {
		_Player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void LateUpdate () {
		// The target can be destroyed before its handler hides this blip.
		if (mt_targetPosi == null) {
			return;
		}

		Vector3 _offset = mt_targetPosi.position - _Player.position;
		_offset = Quaternion.Euler(0, -_Player.eulerAngles.y, 0) * _offset;

		transform.localPosition = Vector3.ClampMagnitude(new Vector3(_offset.x, _offset.z, 0) * _fMapScale, _fMapRadius);
	}
}
