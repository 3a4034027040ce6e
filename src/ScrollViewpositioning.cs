/*
 * On enable, moves the content's anchored x 170 units left for each unlocked level beyond the
 * first.
 */
using UnityEngine;

public class ScrollViewpositioning : MonoBehaviour 
{
	public GameObject MyContent;
	Vector3 StartRectPOs;
	float ScorlXpos;
	
	// Use this for initialization
	void OnEnable () 
	{
		StartRectPOs = MyContent.GetComponent<RectTransform>().anchoredPosition;
		print(StartRectPOs);
		Positioning();
	}
	
	void Positioning ()
	{
		int levelnumber = PlayerPrefs.GetInt(StaticVariables._sLevelsUnlockedInWorld+StaticVariables._iSelectedWorld);
		if(levelnumber!=1)
		{
			// Example: 4 gives x = -510. A missing key reads as 0 and gives x = 170. A value of 1
			// keeps the stored x.
			StartRectPOs.x = (levelnumber-1) * -170;
		}
		print(StartRectPOs.x);
		MyContent.GetComponent<RectTransform>().anchoredPosition = StartRectPOs;
	}
}
