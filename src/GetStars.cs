/*
 * Sets up a level-select button from saved progress. Awake collects StarBase's children into
 * _stars and hides them. Each time the object is enabled, it reads its level number from its own
 * name and checks it against the unlocked count for the selected world. An unlocked level gets an
 * enabled button and its saved stars; a locked one is disabled and drawn at half alpha. Nothing
 * changes while LevelSelection.Instance is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetStars : MonoBehaviour {


	public GameObject StarBase;
	public GameObject[] _stars;
	// Use this for initialization

	void Awake () {
	
		int starIndex = 0;
		_stars= new GameObject[StarBase.transform.childCount];
		
		foreach (Transform child in StarBase.transform )
		{
			_stars[starIndex]=child.gameObject;
			_stars[starIndex].SetActive(false);
			starIndex++;
		}
	}

	void OnEnable()
	{
		OnEnablingFunction();
	}

	public void OnEnablingFunction()
	{
		
		// The name must have five characters before the number, so "Level12" gives 12; any other
		// remainder makes int.Parse throw.
		int levelNo = int.Parse(gameObject.name.Substring(5));
		if(LevelSelection.Instance!=null){
			
			string levelsUnlockedKey = StaticVariables._sLevelsUnlockedInWorld + StaticVariables._iSelectedWorld;
			
			Sprite sprite = LevelSelection.Instance.getSpriteForLevel(levelNo);
			
			GameObject gameObjectLocal = gameObject;
			
			// Opacity is reset first because an earlier locked pass may have dimmed this button.
			gameObjectLocal.GetComponent<Image> ().color = new Color (1f,1f,1f,1f);
			
			gameObjectLocal.transform.GetChild(0).GetComponent<Image>().color = new Color(1,1,1,1f);
			
			if(transform.GetComponentInChildren<Text>()){
				transform.GetComponentInChildren<Text> ().text = ("" + levelNo);
			}
			
			if(levelNo <= (PlayerPrefs.GetInt(levelsUnlockedKey)))
			{
			
				GetComponent<Button>().interactable = true;
				
				string starsKey = StaticVariables._sStarsForLevels + StaticVariables._iSelectedWorld+ "_"+levelNo;
				int starCount =  PlayerPrefs.GetInt(starsKey);
				
				for(int ctr = 0; ctr < _stars.Length; ctr++)
				{
					// A saved count of 2 lights stars 0 and 1; a missing key reads as 0 and lights
					// none.
					if(starCount-1 >= ctr)
					{
						_stars[ctr].SetActive(true);
					}
					else
					{
						_stars[ctr].SetActive(false);
					}
				}
				
			}
			
			
			
			else
			{
				
				for(int ctr = 0; ctr < _stars.Length; ctr++)
				{
					
					
					_stars[ctr].SetActive(false);
				}
				GetComponent<Button>().interactable = false;
				
				gameObjectLocal.GetComponent<Image>().color = new Color(1,1,1,0.50f);
				gameObjectLocal.transform.GetChild(0).GetComponent<Image>().color = new Color(1,1,1,0.50f);
				
			}
			
			if ( gameObjectLocal && sprite)
			{
				
				gameObjectLocal.transform.GetChild(0).GetComponent<Image>().sprite = sprite;
				
			}
			
			
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
