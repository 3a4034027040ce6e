/*
 * Drives a simple animation on its GameObject from Inspector flags. A swing or a move toward a
 * target value starts once in Start, and a rotation by a fixed amount is requested every frame in
 * Update. Each action works on a single axis, chosen by the first ticked of mb_xValue, mb_yValue
 * and mb_zValue in that order; with none ticked, nothing happens. Ease, loop type, speed, delay
 * and local space are shared settings, and StopItween halts every tween on the object.
 */
using UnityEngine;

public class SimpleTargetAnim : MonoBehaviour
{
	public iTween.EaseType iTween_easeType;
	public iTween.LoopType iTween_loopType;
	public bool mb_rotate;
	public bool mb_swing;
	public bool mb_moveTo;

	public bool mb_islocal;
	public bool mb_xValue;
	public bool mb_yValue;
	public bool mb_zValue;

	public float mf_swingValue;

	public float mf_rotateValue;
	public float mf_speedValue;
    public float mf_moveToValue;
    public float mf_delayValue;

	// Use this for initialization
	void Start ()
	{
		if(mb_swing)
			SwingObject();
		if(mb_moveTo)
			MoveObject();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A new RotateAdd call is made on every frame while mb_rotate is set, and unlike the swing
		// and move it passes no loop type or delay.
		if(mb_rotate)
			RotateObject();
	}

	public void RotateObject()
	{		
		if(mb_xValue)
		{
			// Speed rather than time sets the duration, so a larger mf_rotateValue takes longer at
			// the same mf_speedValue.
			iTween.RotateAdd(gameObject,iTween.Hash("x", mf_rotateValue, "y", 0, "z", 0,"speed",mf_speedValue,
                "easetype",iTween_easeType,"islocal",mb_islocal));
		}
		else if(mb_yValue)
		{
			iTween.RotateAdd(gameObject,iTween.Hash("x", 0, "y", mf_rotateValue, "z", 0,"speed",mf_speedValue,
                "easetype",iTween_easeType,"islocal",mb_islocal));
		}
		else if(mb_zValue)
		{
			iTween.RotateAdd(gameObject,iTween.Hash("x", 0, "y", 0, "z", mf_rotateValue,"speed",mf_speedValue,
                "easetype",iTween_easeType,"islocal",mb_islocal));
		}
	}
	
	public void SwingObject()
	{		
		if(mb_xValue)
		{
			iTween.RotateTo(gameObject,iTween.Hash("x", mf_swingValue,"speed",mf_speedValue,"delay", mf_delayValue,
			     "easetype",iTween_easeType, "looptype",iTween_loopType,"islocal",mb_islocal));
		}
		else if(mb_yValue)
		{
			iTween.RotateTo(gameObject,iTween.Hash("y", mf_swingValue,"speed",mf_speedValue,"delay", mf_delayValue,
			    "easetype",iTween_easeType, "looptype",iTween_loopType,"islocal",mb_islocal));
		}
		else if(mb_zValue)
		{
			iTween.RotateTo(gameObject,iTween.Hash("z", mf_swingValue,"speed",mf_speedValue,"delay", mf_delayValue,
			   "easetype",iTween_easeType, "looptype",iTween_loopType,"islocal",mb_islocal));
		}
	}

	
	public void MoveObject()
	{		
		if(mb_xValue)
		{
			// The two unchosen axes get the current local position, so only the chosen axis
			// changes; for example, with mb_xValue ticked and mf_moveToValue 5, an object at (1,
			// 2, 3) heads to (5, 2, 3).
			iTween.MoveTo(gameObject,iTween.Hash("x", mf_moveToValue,"y",transform.localPosition.y,"z",transform.localPosition.z,
				"speed",mf_speedValue,"delay", mf_delayValue, "easetype",iTween_easeType, "looptype",iTween_loopType,"islocal",mb_islocal));
		}
		else if(mb_yValue)
		{
			iTween.MoveTo(gameObject,iTween.Hash("x",transform.localPosition.x,"y",mf_moveToValue,"z",transform.localPosition.z,
			 	"speed",mf_speedValue,"delay", mf_delayValue, "easetype",iTween_easeType, "looptype",iTween_loopType,"islocal",mb_islocal));
		}
		else if(mb_zValue)
		{
			iTween.MoveTo(gameObject,iTween.Hash("x",transform.localPosition.x,"y",transform.localPosition.y,"z",mf_moveToValue,
				"speed",mf_speedValue,"delay", mf_delayValue, "easetype",iTween_easeType, "looptype",iTween_loopType,"islocal",mb_islocal));
		}
	}
	
	/// <summary>
	/// Stops every iTween on this object, including a looping swing or move started in Start.
	/// </summary>
	public void StopItween()
	{
		iTween.Stop(gameObject);
	}
}
