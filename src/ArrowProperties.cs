/*
 * Fields shared by arrow types: rigidbody, mass and launch speed scale.
 */
using UnityEngine;

public abstract class ArrowProperties : MonoBehaviour {

    //property details
    public Rigidbody _rb;
    public float mass = 1f;
    public float arrowMovementSpeed = 1000f;
    
}
