using UnityEngine;

public class LightingEffect : MonoBehaviour 
{
	Light _light;
	public float _fLightingDelay = 0.25f;
	public float _fOffDelay = 0.1f;
	public int _iLightingCount = 5;
	public float _fLightingStartTimer = 3f;
	bool isOff= true,isCheckTimer;
	
	void Awake()
	{
		_light = GetComponent<Light>();
	}
	
	void Update () 
	{
		// Once the count reaches zero, the light is left in its last state, which is off.
		if(_light && _iLightingCount > 0)
		{
			_fLightingStartTimer -= Time.deltaTime;
			if(_fLightingStartTimer <= 0f)
			{
				if(isOff)
				{
					// isCheckTimer starts false, so the first flash comes as soon as the start
					// timer runs out.
					if(isCheckTimer && _fLightingDelay > 0f)
					{
						_fLightingDelay -= Time.deltaTime;
					}
					else
					{
						// Every gap after the first flash is 0.5 s, whatever the Inspector sets.
						_fLightingDelay = 0.5f;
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
						// Each flash stays lit for 0.1 s, the same as the default.
						_fOffDelay =0.1f;
						isOff = true;
						_light.enabled = false;
						isCheckTimer = true;
						_iLightingCount--;
					}
				}
			}
		}
	}
}
