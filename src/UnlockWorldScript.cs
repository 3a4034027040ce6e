using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel that shows the star and coin price of unlocking a world next to the player's current
/// balances.
/// </summary>
public class UnlockWorldScript : MonoBehaviour {

	public 	Image _UnlockUsingStarsButton;
	public 	Image _UnlcokUsingCoinsButton;
	
	public 	Text _StarsReqCount;
	public 	Text _StarsAvaCount;
	public 	Text _CoinsReqCount;
	public 	Text _CoinsAvaCount;
	public 	Text _CoinCountCommon;
	public 	Text _StarsCountCommon;

	/// <summary>
	/// Fills the price and balance labels and disables the star button when the player lacks enough
	/// stars, or enables it again when there are enough. Equal counts are enough to unlock.
	/// </summary>
	public void SetData(int starsCountReq,int coinsCountReq)
	{
		_StarsReqCount.text = string.Empty+starsCountReq;
		_CoinsReqCount.text = string.Empty+coinsCountReq;
		
		
		// Missing keys read as 0, so a fresh install shows zero balances.
		int currentStars = PlayerPrefs.GetInt(StaticVariables._sTotalStarsInGame);
		int currentCoins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		
		_StarsAvaCount.text = string.Empty+currentStars;
		_CoinsAvaCount.text = string.Empty+currentCoins;
		_CoinCountCommon.text = string.Empty+currentCoins;
		_StarsCountCommon.text = string.Empty+currentStars;
		
		if(starsCountReq>currentStars)
		{
			// Several layers are cut off so the button can't be clicked, and the half alpha shows
			// it as unavailable.
			_UnlockUsingStarsButton.raycastTarget = false;
			_UnlockUsingStarsButton.GetComponent<Button>().interactable = false;
			_UnlockUsingStarsButton.GetComponent<Button>().enabled = false;
			_UnlockUsingStarsButton.color = new Color(1,1,1,0.5f);
		}
		else
		{
			_UnlockUsingStarsButton.raycastTarget = true;
			_UnlockUsingStarsButton.GetComponent<Button>().interactable = true;
			_UnlockUsingStarsButton.GetComponent<Button>().enabled = true;
			_UnlockUsingStarsButton.color = Color.white;
		}
		

	}
		
}
