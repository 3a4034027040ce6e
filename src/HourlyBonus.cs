/*
 * Grants a fixed number of arrows once per cooldown window and drives the button that claims them.
 * Awake loads the last and next claim times from PlayerPrefs, or creates them on first run. Update
 * counts down to the next time, filling the fader and timer text, and once it is reached sets the
 * shared static flag and unlocks the button. ClaimHourlyBonus adds the arrows to the stored total,
 * restarts the window and plays a float-and-fade effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HourlyBonus : MonoBehaviour {


	/// <summary>
	/// Static, so every instance and other scripts share one availability state; Update only counts
	/// down while it is false.
	/// </summary>
	public static bool isHourlyBonusAvaliable = true;

	private string _LastBonusEnabledTimeKey = "LastBonusEnabledTime";
	private string _NextBonusEnableTimeKey = "NextBonusTime";


	public Image _HourlyBonusButton;
	public Image _Fader;


	public Text _ClaimAfterText;
	public Text _ClaimAfterTextTimer;


	public GameObject _HourlyBonusEffect;
	public GameObject _HourlyBonusEffectText;
	public GameObject _HourlyBonusIcon;

	public int _hourlyBonusArrowCount = 25;

	/// <summary>
	/// Cooldown length in hours, also used to scale the fader fill.
	/// </summary>
	private int hourDiff = 4;

	private System.DateTime _LastClaimedTime;

	private System.DateTime _NExtClaimedTime;

	private Color _textCol;


	/// <summary>
	/// Switches the button between claimable (interactive, highlighted, fader and countdown hidden)
	/// and locked (the reverse), based only on the static flag.
	/// </summary>
	private void EnableButtonIfHourlyBonusAvaliable() {
		if (isHourlyBonusAvaliable == true) {
			_HourlyBonusButton.raycastTarget = true;
			_HourlyBonusButton.GetComponent<Button> ().interactable = true;

			_HourlyBonusButton.GetComponent<ButtonClickEffect> ().enabled = true;
			
			_Fader.enabled = false;
			_ClaimAfterText.enabled = false;
			_ClaimAfterTextTimer.enabled = false;
			_HourlyBonusIcon.GetComponent<ButtonHighlightAnimation>().EnableHighLight();
		} else {
			_ClaimAfterText.enabled = true;
			_ClaimAfterTextTimer.enabled = true;
			_Fader.enabled = true;
			_HourlyBonusButton.raycastTarget  = false;
			_HourlyBonusButton.GetComponent<Button> ().interactable = false;

			_HourlyBonusButton.GetComponent<ButtonClickEffect> ().enabled = false;
			_HourlyBonusIcon.GetComponent<ButtonHighlightAnimation>().DisableHighLight();
		}
	}
		



	/// <summary>
	/// With no stored keys a fresh window ending hourDiff hours from now is saved. Either way the
	/// button starts locked and Update unlocks it once the stored next time has passed. Times
	/// round-trip as strings through DateTime.ToString and DateTime.Parse.
	/// </summary>
	private void CheckForBonusOnStart() {
		if (PlayerPrefs.HasKey (_LastBonusEnabledTimeKey) == false) {
			isHourlyBonusAvaliable = false;
			PlayerPrefs.SetString (_LastBonusEnabledTimeKey, System.DateTime.Now.ToString ());

			PlayerPrefs.SetString (_NextBonusEnableTimeKey, System.DateTime.Now.AddHours(hourDiff).ToString());
			EnableButtonIfHourlyBonusAvaliable ();
		} else {

			_LastClaimedTime = System.DateTime.Parse (PlayerPrefs.GetString (_LastBonusEnabledTimeKey));

			_NExtClaimedTime = System.DateTime.Parse (PlayerPrefs.GetString (_NextBonusEnableTimeKey));

			isHourlyBonusAvaliable = false;

			EnableButtonIfHourlyBonusAvaliable ();

		}
		_LastClaimedTime = System.DateTime.Parse (PlayerPrefs.GetString (_LastBonusEnabledTimeKey));
		_NExtClaimedTime = System.DateTime.Parse (PlayerPrefs.GetString (_NextBonusEnableTimeKey));

	}


	/// <summary>
	/// Restarts the window from now and locks the button; the times are read back from PlayerPrefs
	/// so Update counts toward exactly what was stored.
	/// </summary>
	private void OnBonusClaimResetValues() {

		PlayerPrefs.SetString (_LastBonusEnabledTimeKey, System.DateTime.Now.ToString ());

		PlayerPrefs.SetString (_NextBonusEnableTimeKey, System.DateTime.Now.AddHours (hourDiff).ToString ());

		_LastClaimedTime = System.DateTime.Parse (PlayerPrefs.GetString (_LastBonusEnabledTimeKey));
		_NExtClaimedTime = System.DateTime.Parse (PlayerPrefs.GetString (_NextBonusEnableTimeKey));

		isHourlyBonusAvaliable = false;

		EnableButtonIfHourlyBonusAvaliable ();


	}

	public void ClaimHourlyBonus() {


		// GetInt returns 0 for a missing key, so the first claim stores just the bonus count.
		int iTotalArrows = PlayerPrefs.GetInt (StaticVariables._sTotalArrows);
		iTotalArrows += _hourlyBonusArrowCount;
		PlayerPrefs.SetInt (StaticVariables._sTotalArrows, iTotalArrows);

	

		OnBonusClaimResetValues ();

		StartCoroutine (OnClaimEffect ());
	}


	void Awake () {

		CheckForBonusOnStart ();

	}

	void Update() {
		if (isHourlyBonusAvaliable == false) {
			// diff stays negative until the next claim time, so the negated value below is the
			// fraction of the window left: with hourDiff 4 and one hour to go, diff is -3600 s and
			// fillAmount is 3600 / 14400 = 0.25.
			System.TimeSpan diff = System.DateTime.Now - _NExtClaimedTime;
			_Fader.fillAmount =- ((float)diff.TotalSeconds) / (hourDiff * 60.0f*60.0f);

			if (diff.TotalSeconds >= 0) {
				isHourlyBonusAvaliable = true;
				EnableButtonIfHourlyBonusAvaliable ();
			}
			UpdateTimeText (-diff.TotalSeconds);
		}
	}


	/// <summary>
	/// Splits the remaining seconds into hours, minutes and seconds, so 3725 shows as 01:02:05; the
	/// leading newline places the time under the text's first line.
	/// </summary>
	private void UpdateTimeText(double _diffInSec) {
		int Seconds = (int)_diffInSec % 60;
		int Minutes = (int)(_diffInSec/60) % 60;
		int Hours = (int)_diffInSec / 3600;

		_ClaimAfterText.text = "\n" + Hours.ToString("00") + ":" + Minutes.ToString("00") + ":" + Seconds.ToString("00");
	}



	#region EFFECTS


	IEnumerator OnClaimEffect() {

		// Captures the text colour first so FadeOut keeps its RGB and changes only alpha.
		_textCol = _HourlyBonusEffectText.GetComponent<Text> ().color;

		_HourlyBonusEffect.SetActive (true);
		iTween.MoveTo (_HourlyBonusEffect, iTween.Hash ("y",_HourlyBonusEffect.transform.localPosition.y + 100, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

		// iTween calls FadeOut on this object on each update, passing an alpha that falls from 1
		// to 0.25 over one second.
		iTween.ValueTo (_HourlyBonusEffect, iTween.Hash ("from",1f, "to",0.25f, "time", 1f, "easetype", iTween.EaseType.linear, "onupdate", "FadeOut", "onupdatetarget", gameObject));


		// Waits just past the one-second tweens before hiding the effect.
		yield return new WaitForSeconds (1.1f);
		_HourlyBonusEffect.SetActive (false);

	}

	public void FadeOut(float alpha) {
		_HourlyBonusEffect.GetComponent<Image> ().color = new Color (1, 1, 1, alpha);
		_HourlyBonusEffectText.GetComponent<Text> ().color = new Color (_textCol.r, _textCol.g, _textCol.b, alpha);
	}

	#endregion

}
