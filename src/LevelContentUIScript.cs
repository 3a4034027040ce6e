/*
 * Fills in a level button with its earned stars and its sprite when enabled, taking the level
 * number from the object's name.
 */
using UnityEngine;

public class LevelContentUIScript : MonoBehaviour {

	public GameObject[] _stars;
	public SpriteRenderer _BtnBase;
	public GameObject _text;

	void OnEnable() {

		int NoOfStars = 0;
		string[] nameParts = gameObject.name.Split ('_');

		// Expects names like "Level_7"; it parses the part after the first '_' and throws if that
		// part is missing or is not an integer.
		int _levelNo = int.Parse(nameParts [1]);

		string _sStarsKey = StaticVariables._sStarsForLevels + StaticVariables._iSelectedWorld + "_" + _levelNo;
		NoOfStars = PlayerPrefs.GetInt (_sStarsKey);

		for (int i =0; i < _stars.Length; i++) {

			// Shows the first NoOfStars stars: with 2 stars saved, indices 0 and 1 are active and
			// the rest are hidden.
			if (NoOfStars - 1 >= i) {
				_stars [i].SetActive(true);
			} else {
				_stars [i].SetActive(false);
			}
		}

		Sprite newSprite = LevelSelection.Instance.getSpriteForLevel(_levelNo);
		GameObject target = gameObject.transform.GetChild(0).gameObject;
		if (target && newSprite) {   
			target.GetComponent<SpriteRenderer>().sprite = newSprite;

		}

	}

}
