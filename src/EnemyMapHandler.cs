using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps one minimap blip for each tracked enemy and shows or hides it each frame.
/// </summary>
public class EnemyMapHandler : MonoBehaviour {

	public GameObject _EnemyIndicatorPreFab;
	public Transform _parentTransform;
	List<GameObject> _ObjectsForMap = new List<GameObject> ();
	List<GameObject> _UIObjectsIndicatingEnemies = new List<GameObject> ();


	public void InitilaizeMapDatas(){
		// The animal list comes from the scene's AttackingAnimalsTrack and is added to what is
		// already tracked.
		GameObject[] _temp = (FindObjectOfType (typeof(AttackingAnimalsTrack)) as AttackingAnimalsTrack)._AnimalsList;
		for (int i = 0; i < _temp.Length; i++) {
					
			_ObjectsForMap.Add(_temp[i]);

		}
	}

	public void InitilaizeMapDataForZombieTheme(List<GameObject> _ZombieArray){
		_ObjectsForMap.Clear ();
		for (int i = 0; i < _ZombieArray.Count; i++) {
			
			_ObjectsForMap.Add(_ZombieArray[i]);

		}
	}


	void Update(){

		if (_ObjectsForMap != null && _ObjectsForMap.Count > 0 && GameManager._manager._GameState == eGAMESTATE.PlayArea) {

			for (int i = 0; i < _ObjectsForMap.Count; i++) {
				
				GameObject _temp = _ObjectsForMap [i];
				// Blips are made as needed, so the index of a blip matches the index of its enemy.
				if (_UIObjectsIndicatingEnemies.Count <= i) {

					createIndicator (_temp);
				}


				// World 2 hides blips of animals that are still waiting to attack or are dead, and
				// world 3 hides dead zombies. Destroyed objects are hidden first so their
				// components are not read.
				if(_temp == null || (StaticVariables._iSelectedWorld == 2 && (_temp.GetComponent<EnemyAI>().AttackStartDelayTime >0 || _temp.GetComponent<EnemyAI>().mEnemyState == Animals.eCHARACTERSTATE.Death))
				   || (StaticVariables._iSelectedWorld == 3 && _temp.GetComponent<ZombieController>().mZombieState == ZombieState.Dead)
				  ){
					
					_UIObjectsIndicatingEnemies[i].SetActive (false);

				}else if (!_UIObjectsIndicatingEnemies[i].gameObject.activeInHierarchy){
					
					_UIObjectsIndicatingEnemies [i].SetActive (true);

				}
			}
		}else if(_UIObjectsIndicatingEnemies != null && _UIObjectsIndicatingEnemies.Count > 0){
			// Outside play, or with no enemies, every blip is hidden.
			for (int i = 0; i < _UIObjectsIndicatingEnemies.Count; i++) {
				
				GameObject _temp = _UIObjectsIndicatingEnemies [i];
				
				_temp.SetActive (false);
				

			}
		}
	}
	void createIndicator(GameObject _ObjToTrack){
	
		GameObject _temp = Instantiate (_EnemyIndicatorPreFab) as GameObject;

		// Parenting under the map root makes the blip draw on the minimap.
		_temp.transform.parent = _parentTransform;

		_temp.GetComponent<Blip> ().mt_targetPosi = _ObjToTrack.transform;

		_UIObjectsIndicatingEnemies.Add (_temp);

	}


	void DeleteObjBasedOnDeletedDatas(){

	}

}
