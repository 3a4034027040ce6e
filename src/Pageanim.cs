/*
 * On enable, each object in Allobjs gets a punch-scale tween, one after another. If a scroll view
 * is set, its content is also moved sideways by how many levels the selected world has unlocked.
 */
using UnityEngine;

public class Pageanim : MonoBehaviour {

	public float Timetofinish = 1;
	public float Delay = 0.1f;
	public GameObject[]Allobjs;
	public float Volume = 0.1f;
	private int lastWorld;
	
	public GameObject _ScrollView;

	void OnEnable()
	{
		float itemDelay = 0.4f;
		for(int i=0;i<Allobjs.Length;i++)
		{
			iTween.PunchScale(Allobjs[i].gameObject, iTween.Hash("x", Volume,"y", Volume, "time", Timetofinish,"delay", itemDelay,"easetype", "easeoutback"));
			// With Delay 0.1, the third object starts at 0.6 seconds.
			itemDelay+=Delay;
		}
		if(_ScrollView!=null){
			OnenablechangeScroll();
		}
		
	}
	
	void OnenablechangeScroll()
	{
		{
			float scrollFraction = 1.0f;
			
			string _sLevelsUnlockedKey = StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld;
			
			int iCurrLevel = PlayerPrefs.GetInt(_sLevelsUnlockedKey);
			// An unlocked count of 15 gives scrollFraction 0.5 and x 3000; a count of 30 gives 0.
			scrollFraction = 1.0f -  (iCurrLevel/(float)StaticVariables._iTotalLevels) ;
			
			// Only the x position changes: fewer unlocked levels give a larger offset, up to 6000
			// when none are unlocked.
			if(_ScrollView)
				_ScrollView.GetComponent<UnityEngine.UI.ScrollRect>().content.anchoredPosition = new Vector2(6000*scrollFraction,_ScrollView.GetComponent<UnityEngine.UI.ScrollRect>().content.anchoredPosition.y);
		}
		lastWorld = StaticVariables._iSelectedWorld;
	}
	
}
