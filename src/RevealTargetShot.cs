using UnityEngine;

public class RevealTargetShot : MonoBehaviour {

	public GameObject mg_sliderDoor;

	public Animator anim_sliderDoor;

	public float mf_closeTime;

	// Use this for initialization
	void Start () {

		// This overrides the inspector value, so every reveal stays open 7 s.
		mf_closeTime = 7f;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowTarget() {

		iTween.MoveTo (mg_sliderDoor, iTween.Hash ("y", 1.2f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));

		// A reveal again while open starts the close time over.
		CancelInvoke ("HideTarget");
		Invoke ("HideTarget", mf_closeTime);
	}

	public void HideTarget() {

		iTween.MoveTo (mg_sliderDoor, iTween.Hash ("y", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true));
	}
}
