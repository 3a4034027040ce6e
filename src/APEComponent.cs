/*
 * Attaches an integer ID to a GameObject, defaulting to -1 until set.
 */
using UnityEngine;

public class APEComponent : MonoBehaviour
{
    public int ID = -1;
}
