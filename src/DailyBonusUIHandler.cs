/*
 * Shows the daily bonus popup. On start it highlights the button for the current streak day and
 * labels the day slots. Each frame, while the bonus is open and unclaimed, it counts down to the
 * next midnight. On claim it adds that day's coins and arrows to the saved totals. The streak
 * count, the claimed flag and the totals all live in PlayerPrefs under keys held by
 * DailyBonusScript and StaticVariables, and claiming ends by closing the popup through
 * OnCloseClick.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DailyBonusUIHandler : MonoBehaviour {


	public Image[] _TodayButton;
	public Text[] _days;

	public Text _ClaimBonusTimer;

	private DateTime _today;
	private DateTime _NextClaimDay;


	// Use this for initialization
	void Start () {

		_today = System.DateTime.Today; // Today's date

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

					_NextClaimDay = System.DateTime.Today.AddHours(24); // the next midnight, also once one has passed
					TimeSpan _DiffOfTime = _NextClaimDay - System.DateTime.Now;


					// Only the Hours, Minutes and Seconds parts are shown, which is enough because
					// the gap to midnight is under a day; at 18:30:15 the label reads a new line
					// then 05:29:45.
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

		// The saved count is 1-based and is clamped to 7, then shifted to a 0-based index floored
		// at 0: a count of 3 lights button 2, a count of 0 or 1 lights button 0, and 9 lights
		// button 6, so _TodayButton needs at least seven entries.
		int _currentDayIndex = PlayerPrefs.GetInt (DailyBonusScript._dailyBonusDaysCount);

		if (_currentDayIndex > 7) {
			
			_currentDayIndex = 7;
		}


		for (int i = 0; i < _TodayButton.Length; i++) {

			_TodayButton [i].enabled = false;
		}


		_currentDayIndex = _currentDayIndex - 1;

		if (_currentDayIndex < 0) {

			_currentDayIndex = 0;
		}
	

		if (DailyBonusScript.isDailyBonusAvaliable && PlayerPrefs.GetInt (DailyBonusScript._dailyBonusClaimed) == 0) {
			_TodayButton [_currentDayIndex].enabled = true;
		} else {
			_TodayButton [_currentDayIndex].enabled = true;

		}

	}

	public void OnClaimClick(){

		// Both totals are written back to the same keys they were read from.
		int _totalCoins = PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
		int _totalArrows = PlayerPrefs.GetInt (StaticVariables._sTotalArrows);

		// Counts above 7 pay the day-7 reward; a count of 0 or below matches no case, so nothing
		// is added but the claimed flag is still set.
		int _currentDayIndex = PlayerPrefs.GetInt (DailyBonusScript._dailyBonusDaysCount);

		if (_currentDayIndex > 7) {

			_currentDayIndex = 7;
		}
	
		SoundManager.Instance.PlayBtnEffects ();


		//Rewards for claiming coins
		switch(_currentDayIndex){

		case 0x1:
			_totalCoins += 250;
			break;

		case 0x2:
			_totalCoins += 500;
			break;
		case 0x3:
			_totalCoins += 750;
			_totalArrows += 10;
			break;
		case 0x4:
			_totalCoins += 1000;
			_totalArrows += 15;
			break;
		case 0x5:
			_totalCoins += 2000;
			_totalArrows += 25;
			break;

		case 0x6:
			_totalCoins += 3000;
			_totalArrows += 50;
			break;
		case 0x7:
			_totalCoins += 5000;
			_totalArrows += 100;
			break;
			
		}
				
		// All PlayerPrefs writes happen before OnCloseClick, so the menu check it triggers runs
		// after the claim is stored.
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, _totalCoins);
		PlayerPrefs.SetInt (StaticVariables._sTotalArrows, _totalArrows);
		PlayerPrefs.SetInt (DailyBonusScript._dailyBonusClaimed, 1);
		OnCloseClick ();
	}

	public void OnCloseClick(){
		StartCoroutine (GetComponent<MenuPopUpEffects> ().OnExitAnimation ());
		StaticVariables.mMenuState = e_MENU_STATE.Menu;
		MenuHandler.Instance.CheckForDailyBonusButton ();

	}
}
