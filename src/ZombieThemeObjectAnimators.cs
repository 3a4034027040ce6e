/*
 * Starts a looping iTween scale of this object's Y to zero when both isScale and isScale_y are
 * set, using the inspector delay, time, loop and ease settings; other combinations start nothing.
 */
using UnityEngine;

public class ZombieThemeObjectAnimators : MonoBehaviour {

	public bool isScale;
	public bool isScale_x;
	public bool isScale_y;
	public bool isScale_z;
	public float fDelay;
	public bool isLocal = true;
	public iTween.LoopType mLoopType = iTween.LoopType.pingPong;
	public iTween.EaseType mEaseType = iTween.EaseType.linear;
	public float fTime = 0.5f;

	// Use this for initialization
	void Start () {
		if(isScale && isScale_y)
		{
			iTween.ScaleTo(this.gameObject,iTween.Hash("y",0,"delay",fDelay,"time",fTime,"looptype",mLoopType,"islocal",isLocal,"easetype",mEaseType));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
