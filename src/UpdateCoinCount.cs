/*
 * Mirrors the PlayerPrefs coin balance into a Text label: Awake shows the saved value, and Update
 * re-reads it each frame but rewrites the text only on change.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoinCount : MonoBehaviour {
	public Text _CoinText;
	private int currentCoinVal;

	// Use this for initialization
	void Awake () {
		currentCoinVal = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		_CoinText.text = string.Empty+currentCoinVal;
	}
	
	// Update is called once per frame
	void Update () {
		if(currentCoinVal != PlayerPrefs.GetInt(StaticVariables._sTotalCoins))
		{
			currentCoinVal = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
			_CoinText.text = string.Empty+currentCoinVal;
		}
	}
}
