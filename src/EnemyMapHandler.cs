/*
 * Keeps one minimap indicator per tracked enemy. The enemy list is filled either from the
 * AttackingAnimalsTrack list or from a zombie list. Update creates indicators lazily so that
 * indicator i always follows enemy i, then shows or hides each one according to the enemy's state.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyMapHandler : MonoBehaviour {

	public GameObject _EnemyIndicatorPreFab;
	public Transform _parentTransform;
	List<GameObject> _ObjectsForMap = new List<GameObject> ();
	List<GameObject> _UIObjectsIndicatingEnemies = new List<GameObject> ();


	public void InitilaizeMapDatas(){
		// Appends to the list without clearing it first.
		GameObject[] _animals = (FindObjectOfType (typeof(AttackingAnimalsTrack)) as AttackingAnimalsTrack)._AnimalsList;
		for (int i = 0; i < _animals.Length; i++) {
					
			_ObjectsForMap.Add(_animals[i]);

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
				
				GameObject _enemy = _ObjectsForMap [i];
				// Missing indicators are created in index order inside this loop, so both lists
				// stay aligned by position.
				if (_UIObjectsIndicatingEnemies.Count <= i) {

					createIndicator (_enemy);
				}


				// When _iSelectedWorld is 2, the object is read as EnemyAI and is hidden while its
				// attack delay runs or once it is dead; when it is 3, the object is read as
				// ZombieController and is hidden once Dead.
				if(_enemy == null || (StaticVariables._iSelectedWorld == 2 && (_enemy.GetComponent<EnemyAI>().AttackStartDelayTime >0 || _enemy.GetComponent<EnemyAI>().mEnemyState == Animals.eCHARACTERSTATE.Death))
				   || (StaticVariables._iSelectedWorld == 3 && _enemy.GetComponent<ZombieController>().mZombieState == ZombieState.Dead)
				  ){
					
					_UIObjectsIndicatingEnemies[i].SetActive (false);

				}else if (!_UIObjectsIndicatingEnemies[i].gameObject.activeInHierarchy){
					
					_UIObjectsIndicatingEnemies [i].SetActive (true);

				}
			}
		}else if(_UIObjectsIndicatingEnemies != null && _UIObjectsIndicatingEnemies.Count > 0){
			// Outside PlayArea every indicator is hidden, but none is destroyed.
			for (int i = 0; i < _UIObjectsIndicatingEnemies.Count; i++) {
				
				_UIObjectsIndicatingEnemies [i].SetActive (false);
				

			}
		}
	}
	void createIndicator(GameObject _ObjToTrack){
	
		GameObject _indicator = Instantiate (_EnemyIndicatorPreFab);

		_indicator.transform.parent = _parentTransform;

		_indicator.GetComponent<Blip> ().mt_targetPosi = _ObjToTrack.transform;

		_UIObjectsIndicatingEnemies.Add (_indicator);

	}


	void DeleteObjBasedOnDeletedDatas(){

	}

}
