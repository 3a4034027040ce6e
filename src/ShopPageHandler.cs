/*
 * Runs a shop panel. On enable it fills price labels from ExternalInterfaceHandler, and each buy
 * button sends a request keyed by its tag. On the success callback it adds coins for the
 * remembered tag, saves the total in PlayerPrefs and closes the shop through the handler matching
 * the current scene. purchaseTag is the only link between a click and its callback, so a second
 * click before a callback arrives changes which reward is granted.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPageHandler : MonoBehaviour 
{
	public Text[] _rewardsText;
	public Text[] _BuyCost;
	public Text[] _CoinsText;
	public Text _Title;
	public Text _RemoveAds;
	
	/// <summary>
	/// Set by OnBuyClick and read by OnPurchaseSuccess; a tag outside 1..6 adds no coins.
	/// </summary>
	int purchaseTag;

	void OnEnable()
	{
		SetCostFromServer();
	}

    void SetCostFromServer()
    {
        Debug.Log("Set Data::");
        // Label k gets buy-button string k+3, so labels 1..5 show strings 4..8; label 0 is left
        // unchanged.
        _BuyCost[1].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(4);
        _BuyCost[2].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(5);
        _BuyCost[3].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(6);
        _BuyCost[4].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(7);
        _BuyCost[5].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(8);
    }

	public void OnBuyClick(int tag)
	{
		purchaseTag = tag;
		switch(tag)
		{
		// Tag 1 requests a video ad rather than a coin pack; tags 2..6 map to CoinPack1..5.
		case 1:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinVideoAds,    new ExternalInterfaceHandler.ExternalInterfaceCallBack(OnInAppSuccess));
			break;
		case 2:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack1,    new ExternalInterfaceHandler.ExternalInterfaceCallBack(OnInAppSuccess));
			break;
		case 3:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack2,    new ExternalInterfaceHandler.ExternalInterfaceCallBack(OnInAppSuccess));
			break;
		case 4:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack3,    new ExternalInterfaceHandler.ExternalInterfaceCallBack(OnInAppSuccess));
			break;
		case 5:
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack4,    new ExternalInterfaceHandler.ExternalInterfaceCallBack(OnInAppSuccess));
			break;
		case 6:
			
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack5,    new ExternalInterfaceHandler.ExternalInterfaceCallBack(OnInAppSuccess));
			break;
		}

	}

	/// <summary>
	/// Passed as the callback; the button state it receives is ignored, and the stored tag decides
	/// the reward.
	/// </summary>
	public void OnInAppSuccess(eBUTTON_CALL_STATE mBtnState)
	{
		OnPurchaseSuccess();
	}

	
	public void OnPurchaseSuccess()
	{
		int coins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		switch(purchaseTag)
		{
		case 1:			
			// Fixed reward for tag 1; the other tags use amounts held in StaticVariables.
			coins +=  500;
			break;
		case 2:			
			coins +=  StaticVariables._iShop2;
			break;
		case 3:			
			coins +=  StaticVariables._iShop3;
			break;
		case 4:			
			coins +=  StaticVariables._iShop4;
			break;
		case 5:			
			coins +=  StaticVariables._iShop5;
			break;
		case 6:			
			coins +=  StaticVariables._iShop6;
			break;
		}

		PlayerPrefs.SetInt(StaticVariables._sTotalCoins, coins);

		
		// Only these three scenes close the shop; in any other scene it stays open after the coins
		// are saved.
		if(StaticVariables.mCurrentScene == e_SCENE_STATE.LevelSelection)
		{
			LevelSelection.Instance.OnButtonClick("Close");

		}
		else if(StaticVariables.mCurrentScene == e_SCENE_STATE.Menu)
		{
			MenuHandler.Instance.OnButtonClick("Close");

		}
		else if(StaticVariables.mCurrentScene == e_SCENE_STATE.Game)
		{
			UIHandler.Instance.OnButtonClick("Close");
		}


	}
}
