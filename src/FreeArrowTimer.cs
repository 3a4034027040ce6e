/*
 * Counts down to a free-arrow time saved in PlayerPrefs as a date string and shows the hours,
 * minutes and seconds left. Once that time passes, it resets the availability flag, hides the
 * display and, in the Game scene, asks UIHandler to recheck arrows; UpdateNewTimer rereads the
 * saved time.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FreeArrowTimer : MonoBehaviour {

	public GameObject TimerDisplay;
	public Text _Timer;
	DateTime _FreeArrowTime;

	void OnEnable(){
		if (!PlayerPrefs.HasKey (StaticVariables._ArrowFreeTime)) {

			PlayerPrefs.SetInt (StaticVariables._ArrowFreeTimeAva, 0);
			TimerDisplay.SetActive (false);
			return;
		}
		
			_FreeArrowTime = System.DateTime.Parse (PlayerPrefs.GetString (StaticVariables._ArrowFreeTime));


	}

	public void UpdateNewTimer(){

		_FreeArrowTime = System.DateTime.Parse (PlayerPrefs.GetString (StaticVariables._ArrowFreeTime));
	}
	// Update is called once per frame
	void Update () {


		// If no time was ever parsed, the field holds DateTime.MinValue, so the difference is
		// positive and the expired branch runs.
		TimeSpan _diff = System.DateTime.Now - _FreeArrowTime;


		if (_diff.TotalSeconds >= 0) {
			
			PlayerPrefs.SetInt (StaticVariables._ArrowFreeTimeAva, 0);

			if (StaticVariables.mCurrentScene == e_SCENE_STATE.Game) {
				
				UIHandler.Instance.CheckForArrowCountAfterTimer ();

			}

			TimerDisplay.SetActive (false);

		} else {

			// The remaining seconds are split by hand, so hours can go past 24; 3725 seconds shows
			// as 01:02:05.
			int iSecond = (int)(-_diff.TotalSeconds) % 60;
			int iMinutes = ((int)(-_diff.TotalSeconds) / 60) % 60;
			int iHours = (int)(-_diff.TotalSeconds) / 3600;

			_Timer.text = "" + iHours.ToString("00") + ":" + iMinutes.ToString("00") + ":" + iSecond.ToString("00");
		}
	}
	
}
