/*
 * Opens a slider door by Animator trigger and enables the target colliders, which stay off from
 * start until then. When movement is on, it starts an endless back-and-forth: the parent spins
 * 1080 degrees about z while the root slides along x. Each slide's completion calls the opposite
 * leg, with equal and opposite x offsets.
 */
using UnityEngine;


public class OpenWheelDoor : MonoBehaviour {

	public GameObject mg_wheelDoor;

	public Animator anim_wheelDoor;

    public float mf_moveDistance;
    public bool mb_moveRight;
    public bool mb_IsMovement;

    public Collider[] mcol_targetArray;

    // Use this for initialization
    void Start () {
		
		anim_wheelDoor = mg_wheelDoor.GetComponent<Animator> ();
        
        for(int ind = 0; ind < mcol_targetArray.Length; ind++)
        {
            mcol_targetArray[ind].enabled = false;
        }
    }

	public void OpenDoor() {
		
		anim_wheelDoor.SetTrigger ("OpenSlider");

		for (int ind = 0; ind < mcol_targetArray.Length; ind++) {
			mcol_targetArray [ind].enabled = true;
		}

        // With mb_IsMovement false, the door only opens and the targets stay in place.
        if(mb_IsMovement == false)
        {
            return;
        }

		if (mb_moveRight == true) {
			SpinMoveRight ();
		} else {
			SpinMoveLeft ();
		}

	}

	public void SpinMoveLeft() {
		
		iTween.RotateAdd(gameObject.transform.parent.gameObject, iTween.Hash("z", -1080, "speed", 20,"delay", 0,"easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.none));

        iTween.MoveAdd (gameObject.transform.root.gameObject, iTween.Hash ("x", mf_moveDistance, "Speed", 0.25, "easetype", iTween.EaseType.easeInOutSine, "Oncomplete", "SpinMoveRight", "OnCompleteTarget", gameObject));
	}

	public void SpinMoveRight() {

        // Stopping both tweens first keeps a call made mid-move from stacking a second slide and
        // spin on top of the running ones.
        iTween.Stop (gameObject.transform.root.gameObject);
		iTween.Stop(gameObject.transform.parent.gameObject);

		iTween.RotateAdd(gameObject.transform.parent.gameObject, iTween.Hash("z", 1080, "speed", 20,"delay", 0,"easetype", iTween.EaseType.easeInOutSine, "looptype", iTween.LoopType.none));
       
        iTween.MoveAdd (gameObject.transform.root.gameObject, iTween.Hash ("x", -mf_moveDistance, "Speed", 0.25, "easetype", iTween.EaseType.easeInOutSine, "Oncomplete", "SpinMoveLeft", "OnCompleteTarget", gameObject));
	}
}
