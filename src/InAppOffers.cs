/*
 * Shows an in-app offer button on days 1 to 3 of the daily bonus count, with a different popup
 * image for each day, unless that day's offer is already marked claimed. The button starts hidden
 * and is turned on only inside that range. On day 3 it is also hidden when every world has all
 * arrows or all bows unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppOffers : MonoBehaviour {


	private bool isOfferAvalaible;
	private int _iOfferDaysCount;

	public GameObject _OfferBtn;
	public GameObject _InAppOffersPopUp;
    public Sprite[] _Offers;
    public Text _BuyCost1;

    private string offerClaimedKey = "Archery_IsOfferClaimed";

	void Start () {

		if (_OfferBtn != null) {
			_OfferBtn.SetActive (false);
		}

		// Read with the key named by DailyBonusScript; a missing key gives 0, which falls outside
		// the range, so no offer is shown.
		_iOfferDaysCount = PlayerPrefs.GetInt (DailyBonusScript._dailyBonusDaysCount);

		if (_iOfferDaysCount >= 1 && _iOfferDaysCount <= 3) {
			// Appends the day, so day 2 checks "Archery_IsOfferClaimed2"; only whether that key
			// exists matters, not its value.
			offerClaimedKey += _iOfferDaysCount;
			if (_iOfferDaysCount >= 1 && _iOfferDaysCount <= 3) {
				if (_OfferBtn != null) {
					_OfferBtn.SetActive (true);
				}

				switch (_iOfferDaysCount) {
				case 1:
					if (PlayerPrefs.HasKey (offerClaimedKey) == true) {
						if (_OfferBtn != null) {
							_OfferBtn.SetActive (false);
						}
					} else {
						_InAppOffersPopUp.GetComponent<Image> ().sprite = _Offers [0];
					}
					
					break;
				case 2:
					if (PlayerPrefs.HasKey (offerClaimedKey) == true) {
						if (_OfferBtn != null) {
							_OfferBtn.SetActive (false);
						}
					} else {
						_InAppOffersPopUp.GetComponent<Image> ().sprite = _Offers [1];
					}
					break;
				case 3:
					if (PlayerPrefs.HasKey (offerClaimedKey) == true) {
						if (_OfferBtn != null) {
							_OfferBtn.SetActive (false);
						}
					} else {
						int iTotalWorldsAllLevelsUnlock = 0,iTotalArrowsUnlocked =0, iTotalBowsUnlocked = 0;


						// Worlds are numbered from 1, so the per-world keys use suffixes 1 through
						// _iTotalWorlds.
						for (int i = 1; i <= StaticVariables._iTotalWorlds; i++) {
							string key = StaticVariables._sLevelsUnlockedInWorld + i;
							if (PlayerPrefs.GetInt (key) == StaticVariables._iTotalLevels) {
								iTotalWorldsAllLevelsUnlock++;
							}

							string bowKey = StaticVariables._sTotalUnlockedBowPerWorld + i;
							if (PlayerPrefs.GetInt (bowKey) == 1111) {
								iTotalBowsUnlocked++;
                            }

							string arrowKey = StaticVariables._sTotalUnlockedArrowPerWorld + i;
							if (PlayerPrefs.GetInt (arrowKey) == 1111) {
								iTotalArrowsUnlocked++;
							}
						}

						// Hides the button when every world's arrow count or every world's bow
						// count equals 1111; the popup sprite and cost text below are still set.
						if (iTotalArrowsUnlocked == StaticVariables._iTotalWorlds || iTotalBowsUnlocked == StaticVariables._iTotalWorlds) {
							if (_OfferBtn != null) {
								_OfferBtn.SetActive (false);

							}
						}

						_InAppOffersPopUp.GetComponent<Image> ().sprite = _Offers [2];
                        _BuyCost1.text = string.Empty;
					}
					break;
				default:
					break;
				}
			}
       }

    }

	public void ClaimOffer() {
	}
}
