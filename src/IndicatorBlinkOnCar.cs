/*
 * Blinks an object by switching its material colour between the first two entries of
 * indicatorTexture every half second.
 */
using UnityEngine;

public class IndicatorBlinkOnCar : MonoBehaviour {

	private Material _material;
	public Color[] indicatorTexture;
	private float mfTargetTimer = 0.5f;
	private float mfTimer;
	private int indicatorCount;
	
	void Start () {
		// Renderer.material gives this renderer its own material instance, so only this object's
		// colour changes.
		_material = gameObject.GetComponent<Renderer> ().material;
		
	}
	
	void Update () {
		
		mfTimer += Time.deltaTime;
		if (mfTimer > mfTargetTimer)
        {
            mfTimer = 0.0f;
            indicatorCount++;

            if(indicatorCount > 1)
            {
                indicatorCount = 0;
            }
            _material.color =indicatorTexture [indicatorCount];
        }

           

		
	}
}
