using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Popup for the daily bonus: marks the current streak day, labels the day slots and counts down to
/// the next midnight while the bonus is unclaimed.
/// </summary>
public class DailyBonusUIHandler : MonoBehaviour {


	public Image[] _TodayButton;
	public Text[] _days;

	public Text _ClaimBonusTimer;

	private DateTime _today;
	private DateTime _NextClaimDay;


	// Use this for initialization
	void Start () {

		_today = System.DateTime.Today; // Today's date
		// Today is midnight, so adding 24 hours gives the next midnight; the countdown is measured
		// against it.
		_NextClaimDay = System.DateTime.Today.AddHours(24); // Midnight

		setDataBasedOnSelected ();

		SetDays ();

	}

	private void SetDays(){

		for (int i = 0; i < _days.Length; i++) {

			_days [i].text = "Day " + (i + 1);
		}


	}

	void Update(){

		if (_ClaimBonusTimer) {

			if (DailyBonusScript.isDailyBonusAvaliable) {

				if (PlayerPrefs.GetInt (DailyBonusScript._dailyBonusClaimed) == 0) {

					// Only Hours, Minutes and Seconds are shown, so the text reads up to 23:59:59
					// and drops any whole days.
					_NextClaimDay = System.DateTime.Today.AddHours(24); // the next midnight, also once one has passed
					TimeSpan _DiffOfTime = _NextClaimDay - System.DateTime.Now;


					_ClaimBonusTimer.text = "\n" + _DiffOfTime.Hours.ToString ("00") + ":" + _DiffOfTime.Minutes.ToString ("00") + ":" + _DiffOfTime.Seconds.ToString ("00");

				} else {

					_ClaimBonusTimer.text = string.Empty;
				}

			} else {

				_ClaimBonusTimer.text = string.Empty;

			}
		}

	}




	public void setDataBasedOnSelected(){

		// The stored streak count is 1-based; it is clamped to 7 and then shifted to a 0-based
		// slot, so count 0 or 1 both mark slot 0 and count 9 marks slot 6.
		int _currentDayIndex = PlayerPrefs.GetInt (DailyBonusScript._dailyBonusDaysCount);

		if (_currentDayIndex > 7) {
			
			_currentDayIndex = 7;
		}


		// Clear every highlight first so only one slot stays lit.
		for (int i = 0; i < _TodayButton.Length; i++) {

			_TodayButton [i].enabled = false;
		}


		_currentDayIndex = _currentDayIndex - 1;

		if (_currentDayIndex < 0) {

			_currentDayIndex = 0;
		}
	

		// Both branches light the same slot, so the current day is highlighted whether or not the
		// bonus was already claimed.
		if (DailyBonusScript.isDailyBonusAvaliable && PlayerPrefs.GetInt (DailyBonusScript._dailyBonusClaimed) == 0) {
			_TodayButton [_currentDayIndex].enabled = true;
		} else {
			_TodayButton [_currentDayIndex].enabled = true;

		}

	}

	public void OnClaimClick(){

		// The local names are crossed with the keys: _gainedArrow holds the coin total and
		// _gainedCoins the arrow total, and they are written back to the same keys they were read
		// from.
		int _gainedArrow = PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
		int _gainedCoins = PlayerPrefs.GetInt (StaticVariables._sTotalArrows);

		int _currentDayIndex = PlayerPrefs.GetInt (DailyBonusScript._dailyBonusDaysCount);

		if (_currentDayIndex > 7) {

			_currentDayIndex = 7;
		}
	
		SoundManager.Instance.PlayBtnEffects ();


		//Rewards for claiming coins
		switch(_currentDayIndex){

		case 0x1:
			_gainedArrow += 250;
			break;

		case 0x2:
			_gainedArrow += 500;
			break;
		case 0x3:
			_gainedArrow += 750;
			_gainedCoins += 10;
			break;
		case 0x4:
			_gainedArrow += 1000;
			_gainedCoins += 15;
			break;
		case 0x5:
			_gainedArrow += 2000;
			_gainedCoins += 25;
			break;

		case 0x6:
			_gainedArrow += 3000;
			_gainedCoins += 50;
			break;
		case 0x7:
			_gainedArrow += 5000;
			_gainedCoins += 100;
			break;
			
		}
				
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, _gainedArrow);
		PlayerPrefs.SetInt (StaticVariables._sTotalArrows, _gainedCoins);
		PlayerPrefs.SetInt (DailyBonusScript._dailyBonusClaimed, 1);
		OnCloseClick ();
	}

	public void OnCloseClick(){
		StartCoroutine (GetComponent<MenuPopUpEffects> ().OnExitAnimation ());
		StaticVariables.mMenuState = e_MENU_STATE.Menu;
		MenuHandler.Instance.CheckForDailyBonusButton ();

	}
}
