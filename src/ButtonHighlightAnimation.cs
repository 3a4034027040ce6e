/*
 * Bobs and squashes a button in a ping-pong loop to draw attention to it, and puts it back when
 * the highlight is turned off.
 */
using UnityEngine;

public class ButtonHighlightAnimation : MonoBehaviour
{
	Vector3 _stPos , _stScale;

	/// <summary>
	/// Named tweens let DisableHighLight stop exactly these two animations.
	/// </summary>
	string _Moveanimation = "Itween_MoveAnimation";
	string _Scaleanimation = "Itween_ScaleAnimation";

	float _timer = 0.35f;

	void Awake()
	{
		_stPos = gameObject.transform.localPosition;
		_stScale = gameObject.transform.localScale;
	}

	
	void Start()
	{
		Invoke("PingPongAnimationForButton",1);
	}

	/// <summary>
	/// Captures the current pose again, drops the button 5 units and ping-pongs it to 5 above, a 10
	/// unit bob. At the same time it narrows x and stretches y by 0.15.
	/// </summary>
	public void EnableHighLight()
	{

		_stPos = gameObject.transform.localPosition;
		_stScale = gameObject.transform.localScale;

		gameObject.transform.localPosition = _stPos - new Vector3(0,5,0);

		Vector3 _endPos = _stPos + new Vector3(0,5,0);

		Vector3 _scale = _stScale + new Vector3(-0.15f,0.15f,0);

		iTween.MoveTo(gameObject , iTween.Hash("position" , _endPos  , "time" , _timer , "easetype" , iTween.EaseType.spring , "looptype" , iTween.LoopType.pingPong , "islocal" , true , "name" , _Moveanimation));
		
		iTween.ScaleTo(gameObject , iTween.Hash("scale" , _scale , "time" , _timer ,  "easetype" , iTween.EaseType.linear , "looptype" , iTween.LoopType.pingPong , "islocal" , true ,  "name"  ,  _Scaleanimation));
	}

	/// <summary>
	/// Position goes back to the last captured pose, but scale is set to Vector3.one rather than
	/// the captured scale.
	/// </summary>
	public void DisableHighLight()
	{
		if(GetComponent<iTween>())
		{
			iTween.StopByName(gameObject, _Moveanimation);
			iTween.StopByName(gameObject, _Scaleanimation);
		}

		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = _stPos;
	}
}
