/*
 * Sweeps a glow sideways in an endless loop, centred on its placed position.
 */
using UnityEngine;

public class ButtonGlowAnimation : MonoBehaviour
{
	public float _startDelay;

	public float _moveDistance = 100;
	public float _delayTime = 1;
	public float _speed = 1;

	void Awake()
	{
		// Starting half the distance to the left makes the sweep symmetric: with 100 it runs from
		// -50 to +50.
		transform.localPosition =  transform.localPosition - new Vector3(_moveDistance/2 , 0,0);
		Invoke("startGlowAnimaton" , _startDelay);
	}

	void startGlowAnimaton()
	{
		Vector3 _endPos = transform.localPosition + new Vector3(_moveDistance , 0,0);
		
		iTween.MoveTo(gameObject , iTween.Hash("position" , _endPos , "time" , _speed , "delay" , _delayTime ,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop , "islocal" , true));
	}
}
