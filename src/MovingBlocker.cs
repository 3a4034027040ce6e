using UnityEngine;

public class MovingBlocker : MonoBehaviour {

    public float mf_moveDistance;
    public bool mb_moveRight;

    public GameObject[] mg_wheelArray;

	// Use this for initialization
	void Start () {
		
		OpenDoor();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OpenDoor() {
		
		
		if (mb_moveRight == true) {
			SpinMoveRight ();
		} else {
			SpinMoveLeft ();
		}
		
	}

	public void SpinMoveLeft() {

		for(int ind = 0; ind < mg_wheelArray.Length; ind++)
		{
			// Each leg spins every wheel 1080 degrees, three full turns, at linear speed. A leg
			// shorter than the spin stops the last leg's spin first, so the spins don't stack.
			iTween.Stop (mg_wheelArray[ind].gameObject);
			iTween.RotateAdd (mg_wheelArray[ind].gameObject, iTween.Hash ("y", -1080, "speed", 50, "delay", 0, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
		}

		// Each leg's completion starts the opposite leg, so the block moves back and forth without
		// end; this leg adds mf_moveDistance on x.
		iTween.MoveAdd (gameObject, iTween.Hash ("x", mf_moveDistance, "Speed", 1.5, "easetype", iTween.EaseType.easeInOutSine, "Oncomplete", "SpinMoveRight", "OnCompleteTarget", gameObject));


	}

	public void SpinMoveRight() {

        for (int ind = 0; ind < mg_wheelArray.Length; ind++)
        {
            // Wheel and body tweens are stopped first so the new tweens don't stack on leftovers.
            iTween.Stop(mg_wheelArray[ind].gameObject);
        }

        iTween.Stop (gameObject);

        for (int ind = 0; ind < mg_wheelArray.Length; ind++)
        {
            iTween.RotateAdd (mg_wheelArray[ind].gameObject, iTween.Hash ("y", 1080, "speed", 50, "delay", 0, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        }
        		
		iTween.MoveAdd (gameObject, iTween.Hash ("x", -mf_moveDistance, "Speed", 1.5, "easetype", iTween.EaseType.easeInOutSine, "Oncomplete", "SpinMoveLeft", "OnCompleteTarget", gameObject));


	}
}
