using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The world 1 map: keeps one blip for each target of the target set the player is aiming at, and
/// drops a blip once its target is hit. EnemyMapHandler does the same for animals and zombies.
/// </summary>
public class AncientMapHandler : MonoBehaviour {

	public static AncientMapHandler Instance = null;

	public GameObject _TargetIndicatorPreFab;
	public Transform _parentTransform;
	List<GameObject> _UIObjectsIndicatingTargets = new List<GameObject> ();

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Called on each aim with the map position reached; the blips of the last set are replaced by
	/// the "Target"-tagged objects of the set InGameLevelsManager has open now.
	/// </summary>
	public void InitilaizeMapDatas(int position){

		Debug.Log ("Map position :" + position);

		for (int i = 0; i < _UIObjectsIndicatingTargets.Count; i++) {
			Destroy (_UIObjectsIndicatingTargets [i]);
		}
		_UIObjectsIndicatingTargets.Clear ();

		Transform[] _children = InGameLevelsManager.Instance._ArrowRefPosition.GetComponentsInChildren<Transform> ();
		for (int i = 0; i < _children.Length; i++) {

			if (_children [i].tag == "Target") {
				createIndicator (_children [i].gameObject);
			}
		}
	}

	/// <summary>
	/// Drops the blip of the object just hit, and of any target already destroyed.
	/// </summary>
	public void CheckForDestroyedObjects(GameObject _hitObject){

		for (int i = _UIObjectsIndicatingTargets.Count - 1; i >= 0; i--) {

			Transform _target = _UIObjectsIndicatingTargets [i].GetComponent<Blip> ().mt_targetPosi;
			if (_target == null || _target.gameObject == _hitObject) {

				Destroy (_UIObjectsIndicatingTargets [i]);
				_UIObjectsIndicatingTargets.RemoveAt (i);
			}
		}
	}

	void createIndicator(GameObject _ObjToTrack){

		GameObject _indicator = Instantiate (_TargetIndicatorPreFab);

		// Parenting under the map root makes the blip draw on the map.
		_indicator.transform.parent = _parentTransform;

		_indicator.GetComponent<Blip> ().mt_targetPosi = _ObjToTrack.transform;

		_UIObjectsIndicatingTargets.Add (_indicator);
	}
}
