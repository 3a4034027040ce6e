using UnityEngine;

public class BowArrowRotation : MonoBehaviour
{

	// Update is called once per frame
	void Update ()
	{
		// One degree per frame around local Y, so the speed follows frame rate: 60 fps gives
		// 60°/s.
		transform.Rotate(0,1,0,Space.Self);
	}

}
