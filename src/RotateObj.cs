/*
 * Turns the object each frame by mf_speed degrees about z, or about y with mb_yrotation, using
 * world axes when isCameraParent is set; the turning speed therefore follows frame rate.
 */
using UnityEngine;

public class RotateObj : MonoBehaviour {
	
	public float mf_speed;

	public bool mb_yrotation;

    public bool isCameraParent;

    private Space _rotationSpace = Space.Self;

	void Start(){
        if (isCameraParent)
        {
            _rotationSpace = Space.World;
        }

	}
	
	void Update ()
	{
		if(!mb_yrotation)
		{			
			transform.Rotate(Vector3.forward * mf_speed,_rotationSpace);
		}
		
		else
		{
			transform.Rotate(Vector3.up * mf_speed,_rotationSpace);
		}
	}
	
}
