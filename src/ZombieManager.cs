/*
 * Singleton spawner: Awake stores itself in Instance, and CreateZombie instantiates a random
 * prefab one unit below the spawn point, copies the characteristics into its ZombieController,
 * tweens it up to the point's height over one second and starts its type-based animation. It keeps
 * every spawned zombie in a list, which it passes to EnemyMapHandler in world 3.
 */
using UnityEngine;
using System.Collections.Generic;
public class ZombieManager : MonoBehaviour {

	public static ZombieManager Instance = null;
	
	[HeaderAttribute("Different Zombies :")]
	public GameObject[] _ZombiesPrefab;

    private List < GameObject > _CreatedZombies = new List < GameObject > ();

	void Awake () {
	    Instance = this;
	}

	public void CreateZombie(GameObject _createPoint, ZombieCharacteristics mCharacteristics) {
		int _randVal = Random.Range(0,_ZombiesPrefab.Length);
        // Spawning one unit low and tweening up makes the zombie rise into place.
        GameObject _createdZombie = Object.Instantiate(_ZombiesPrefab[_randVal], _createPoint.transform.position - Vector3.up, _createPoint.transform.rotation);

        _createdZombie.GetComponent<ZombieController>()._zombieCharacteristics.mPathFollowArray = mCharacteristics.mPathFollowArray;
        _createdZombie.GetComponent<ZombieController>()._zombieCharacteristics.mZombieFunctioningType = mCharacteristics.mZombieFunctioningType;
        _createdZombie.GetComponent<ZombieController>()._zombieCharacteristics._fIdleTime = mCharacteristics._fIdleTime;
        _createdZombie.GetComponent<ZombieController>()._zombieCharacteristics._fWalkTime = mCharacteristics._fWalkTime;

        // Entries are added here and never removed.
        _CreatedZombies.Add(_createdZombie);
        iTween.MoveTo(_createdZombie,iTween.Hash("y",_createPoint.transform.position.y,"time",1f,"easetype",iTween.EaseType.linear));
        _createdZombie.GetComponent<ZombieController>().StartAnimationBasedOnType();


        if ( StaticVariables._iSelectedWorld == 3 && FindObjectOfType<EnemyMapHandler>() != null )
        {
            FindObjectOfType<EnemyMapHandler>().InitilaizeMapDataForZombieTheme(_CreatedZombies);
        }

    }
}
