using UnityEngine;

// Class for assigning functionalities in the spawn point object : 
[System.Serializable]
public class ZombieCharacteristics
{
    /// <summary>
    /// Per-zombie behavior settings. The spawn point fills them and ZombieManager copies each field
    /// onto the spawned zombie.
    /// </summary>
    public ZombieFunctioningType mZombieFunctioningType;

    public float _fIdleTime;

    public float _fWalkTime;

    public GameObject[] mPathFollowArray;
}
