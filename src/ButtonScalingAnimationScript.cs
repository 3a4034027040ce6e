/*
 * Either scales an object up by scaleVal with a configurable looping tween, or blinks the text
 * Outline on and off. Both run automatically only when StartOnEnable is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScalingAnimationScript : MonoBehaviour
{
	public float TimeForAnimation = 1.0f;
	public float scaleVal = 0.2f;

	public bool isTextOutlineEffect;

	public iTween.EaseType easeType = iTween.EaseType.linear;
	public iTween.LoopType loopType = iTween.LoopType.loop;

	public bool StartOnEnable ;
	public float DelayTim;	

	private Outline _outlineScript;
	float _fOutlinsScrTimer;
	float _fOutlinsScrTargtTimer = 0.5f;

	Vector3 newScale = Vector3.one;

	void Start()
	{
		if(StartOnEnable)
		{
			if(isTextOutlineEffect)
			{
				_fOutlinsScrTimer = 0;
				_outlineScript = GetComponent<Outline>();
			}
			else
			{
				StartAnimation();
			}
		}
	}

	public void StartAnimation()
	{
		// Relative to the current scale: 1 with scaleVal 0.2 targets 1.2.
		newScale = gameObject.transform.localScale + new Vector3(scaleVal ,scaleVal , scaleVal);
		iTween.ScaleTo(gameObject , iTween.Hash("scale" , newScale ,  "time" , TimeForAnimation , "delay" , DelayTim , "easetype" , easeType , "looptype" , loopType , "islocal" , true));
	}

	public void Update()
	{
		if(isTextOutlineEffect && _outlineScript != null)
		{
			_fOutlinsScrTimer += Time.deltaTime;
			
			// The outline toggles every 0.5 s, so one full on-off blink takes a second.
			if(_fOutlinsScrTimer >= _fOutlinsScrTargtTimer)
			{
				_fOutlinsScrTimer = 0;
				_outlineScript.enabled = !_outlineScript.enabled;
			}
		}
	}
}
