/*
 * Shows how much freeze time is left on the freeze power-up button. A radial fill and a blue
 * overlay both fade as the timer runs down. In world 3 the button also shows the stock count or
 * the coin price. OnEnableFreeze resets the button, Update animates it only while
 * StaticVariables._isFreezePowerUp is set, and OnDisableFreeze hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreezePowerUpButtonScript : MonoBehaviour {

	public Image _TimerFade;
	public GameObject _FreezeBlueImg;
	public GameObject _CountObj;
	
	public GameObject _CoinCountObj;
	Color _OldColor;
	// Use this for initialization
	void Start () {
		// The overlay's starting color is saved here. OnEnableFreeze restores it, and Update
		// scales its alpha.
		_OldColor = _FreezeBlueImg.GetComponent<Image>().color;
		UpdateCount();
	}
	
	void UpdateCount()
	{
		// Only world 3 shows labels. A stock above zero shows the count, otherwise the button
		// shows the coin price.
		if (StaticVariables._iSelectedWorld == 3)
		{
			_CountObj.SetActive(true);
			_CoinCountObj.SetActive(true);
			if (PlayerPrefs.GetInt(StaticVariables._sZombieFreezePowerUp) > 0)
			{
				_CountObj.transform.GetChild(0).GetComponent<Text>().text = ""+PlayerPrefs.GetInt(StaticVariables._sZombieFreezePowerUp);;
				_CoinCountObj.SetActive(false);
			}
			else
			{
				_CoinCountObj.transform.GetChild(0).GetComponent<Text>().text = ""+StaticVariables._iZombieFreezePowerUPCoin;
				_CountObj.SetActive(false);
			}
		}
		else
		{
			_CountObj.SetActive(false);
			_CoinCountObj.SetActive(false);
		}
	
	}
	
	public void OnEnableFreeze()
	{
		_TimerFade.enabled = true;
		_TimerFade.fillAmount = 1;
		_FreezeBlueImg.SetActive(true);
		_FreezeBlueImg.GetComponent<Image>().color = _OldColor;
		UpdateCount();
	}
	// Update is called once per frame
	void Update () {
		if (!StaticVariables._isFreezePowerUp)
		{
			return;
		}
		// For example, 2.5 s left of 5 s gives a fill of 0.5, and a saved alpha of 0.8 becomes
		// 0.4. The alpha never drops below 0.15.
		float remainingFraction = UIHandler.Instance._fFreeTimer/StaticVariables._fFreezePowerUpTime;
		_TimerFade.fillAmount = remainingFraction;
		float _colorfade = remainingFraction*(_OldColor.a);
		if(_colorfade < 0.15f)
			_colorfade = 0.15f;
		_FreezeBlueImg.GetComponent<Image>().color =	new Color(_OldColor.r, _OldColor.g, _OldColor.b, _colorfade);
	}
	
	public void OnDisableFreeze()
	{
		_FreezeBlueImg.SetActive(false);
		_TimerFade.enabled = false;
	}
}
