using UnityEngine;

public class SimpleArrow : MonoBehaviour
{
    Rigidbody _thisRigid;

    // Use this for initialization
    void Start()
    {

        _thisRigid = GetComponent<Rigidbody>();

        // A single push at Start; after that the arrow moves under physics alone.
        _thisRigid.AddForce(transform.forward * 2000);
    }

    // Update is called once per frame
    void Update()
    {
        
        // Points the arrow along its flight path each frame; an arrow at rest keeps its rotation.
        if (_thisRigid.velocity != Vector3.zero)
        {
            transform.rotation = Quaternion.LookRotation(_thisRigid.velocity);
        }

    }


    void OnTriggerEnter(Collider _obj)
    {

    }
}
