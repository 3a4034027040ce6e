/*
 * Holds a public array of animal GameObjects with no behaviour of its own.
 */
using UnityEngine;

public class AttackingAnimalsTrack : MonoBehaviour
{
    public GameObject[] _AnimalsList;

}
