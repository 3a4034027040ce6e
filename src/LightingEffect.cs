/*
 * Flickers the attached Light a set number of times once a start delay runs out. Update then
 * alternates two phases: lit for the off delay, then dark for the lightning delay, spending one
 * count on each switch to dark.
 */
using UnityEngine;

public class LightingEffect : MonoBehaviour 
{
	Light _light;
	public float _fLightingDelay = 0.25f;
	public float _fOffDelay = 0.1f;
	public int _iLightingCount = 5;
	public float _fLightingStartTimer = 3f;
	bool isOff= true,isCheckTimer;
	float _fLightingDelayValue, _fOffDelayValue;
	
	void Awake()
	{
		_light = GetComponent<Light>();
		_fLightingDelayValue = _fLightingDelay;
		_fOffDelayValue = _fOffDelay;
	}
	
	void Update () 
	{
		if(_light && _iLightingCount > 0)
		{
			_fLightingStartTimer -= Time.deltaTime;
			if(_fLightingStartTimer <= 0f)
			{
				if(isOff)
				{
					// isCheckTimer starts false, so the first flash fires as soon as the start
					// timer expires.
					if(isCheckTimer && _fLightingDelay > 0f)
					{
						_fLightingDelay -= Time.deltaTime;
					}
					else
					{
						// Every gap after a flash is the Inspector's lightning delay.
						_fLightingDelay = _fLightingDelayValue;
						isCheckTimer  = false;
						_light.enabled = true;
						isOff = false;
					}
				}
				else
				{
					_fOffDelay -= Time.deltaTime;
					if(_fOffDelay <= 0f)
					{
						// Each flash stays lit for the Inspector's off delay.
						_fOffDelay =_fOffDelayValue;
						isOff = true;
						_light.enabled = false;
						isCheckTimer = true;
						// When this reaches zero the outer check stops the flicker and leaves the
						// light off.
						_iLightingCount--;
					}
				}
			}
		}
	}
}
