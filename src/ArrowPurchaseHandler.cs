/*
 * Sells arrow packs and timed free-arrow passes for coins stored in PlayerPrefs, and keeps the
 * price labels, play button and coin and arrow counters up to date. Awake makes sure the free-time
 * flag exists and then refreshes the UI. OnArrowPurchase checks the coin balance, charges it, adds
 * arrows or starts a pass, and then refreshes whichever scene is open. If the player cannot afford
 * a pack, the coin shop of the current scene opens instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ArrowPurchaseHandler : MonoBehaviour
{
	public GameObject TimerForFreeArrows;
	public GameObject _ArrowCount;
	public GameObject _PlayButton;
	public GameObject _CoinCount;
	public Text[] _CoinValForArrows;

	/// <summary>
	/// Hours of free arrows for the pack being bought; OnArrowPurchase sets it and
	/// updateArrowFreeTime reads it, so it only holds meaning within one purchase.
	/// </summary>
	private int freeArrowHours ;


	void Awake()
	{
		if(!PlayerPrefs.HasKey(StaticVariables._ArrowFreeTimeAva))
		{
			PlayerPrefs.SetInt(StaticVariables._ArrowFreeTimeAva , 0);
		}

		CheckForArrowTimer();
	}

	void CheckForArrowTimer()
	{
		if(PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva) == 1)
		{
			TimerForFreeArrows.SetActive(true);
		}
		else
		{
			TimerForFreeArrows.SetActive(false);
		}

		// Needs at least nine labels, one per pack in tag order.
		_CoinValForArrows[0].text = "" + StaticVariables._iArrow1CoinCount;
		_CoinValForArrows[1].text = "" + StaticVariables._iArrow2CoinCount;
		_CoinValForArrows[2].text = "" + StaticVariables._iArrow3CoinCount;
		_CoinValForArrows[3].text = "" + StaticVariables._iArrow4CoinCount;
		_CoinValForArrows[4].text = "" + StaticVariables._iArrow5CoinCount;
		_CoinValForArrows[5].text = "" + StaticVariables._iArrow6CoinCount;
		_CoinValForArrows[6].text = "" + StaticVariables._iArrow7CoinCount;
		_CoinValForArrows[7].text = "" + StaticVariables._iArrow8CoinCount;
		_CoinValForArrows[8].text = "" + StaticVariables._iArrow9CoinCount;

		if(_PlayButton)
		{
			// With no arrows left, the play button is greyed out and cannot be clicked; a later
			// purchase in the Game scene turns it back on.
			if(PlayerPrefs.GetInt(StaticVariables._sTotalArrows) <= 0 )
			{
				_PlayButton.GetComponent<Image>().raycastTarget = false;
				_PlayButton.GetComponent<Button>().interactable = false;
				_PlayButton.GetComponent<Image>().color = new Color(1,1,1,0.5f);
			}
		}
		
		updateCoinAndArrowCountInGame();
	}

	/// <summary>
	/// tag picks the pack: 1 to 7 add that pack's arrows, and 8 and 9 buy a 1 or 24 hour pass that
	/// adds no arrows; any other tag costs nothing and adds nothing, yet still runs the refresh.
	/// </summary>
	public void OnArrowPurchase(int tag)
	{
		freeArrowHours = 0;

		int _iCurArrowVal = 0;
		int iCoinsSpentForArrow = 0;

		switch(tag)
		{
		case 1:
			_iCurArrowVal += StaticVariables._iArrow1BuyCount;
			iCoinsSpentForArrow += StaticVariables._iArrow1CoinCount;
			break;
		case 2:
			_iCurArrowVal += StaticVariables._iArrow2BuyCount;
			iCoinsSpentForArrow += StaticVariables._iArrow2CoinCount;
			break;
		case 3:
			_iCurArrowVal += StaticVariables._iArrow3BuyCount;
			iCoinsSpentForArrow += StaticVariables._iArrow3CoinCount;
			break;
		case 4:
			_iCurArrowVal += StaticVariables._iArrow4BuyCount;
			iCoinsSpentForArrow += StaticVariables._iArrow4CoinCount;
			break;
		case 5:
			_iCurArrowVal += StaticVariables._iArrow5BuyCount;
			iCoinsSpentForArrow += StaticVariables._iArrow5CoinCount;
			break;
		case 6:
			_iCurArrowVal += StaticVariables._iArrow6BuyCount;
			iCoinsSpentForArrow += StaticVariables._iArrow6CoinCount;
			break;
		case 7:
			_iCurArrowVal += StaticVariables._iArrow7BuyCount;
			iCoinsSpentForArrow += StaticVariables._iArrow7CoinCount;
			break;
		case 8:
			freeArrowHours = 1;
			iCoinsSpentForArrow += StaticVariables._iArrow8CoinCount;
			break;
		case 9:
			freeArrowHours = 24;
			iCoinsSpentForArrow += StaticVariables._iArrow9CoinCount;
			break;
		}

		int _currenttotalCoinBalance = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		// A pass cannot be bought while the saved end time is more than an hour away. With 3 hours
		// left the method returns without charging; with 30 minutes left it goes on, and the new
		// pass starts from now, not from the old end time.
		if(freeArrowHours != 0 && PlayerPrefs.HasKey(StaticVariables._ArrowFreeTime))
		{
			DateTime freeTimeEnd = DateTime.Parse(PlayerPrefs.GetString(StaticVariables._ArrowFreeTime));

			if((freeTimeEnd - DateTime.Now).TotalHours > 1)
			{
				return;
			}
		}

		// Not enough coins: nothing is charged and the coin shop of the current scene opens; in
		// Game, ArrowPurchase is first stored as the previous UI state.
		if(_currenttotalCoinBalance < iCoinsSpentForArrow)
		{
			if(StaticVariables.mCurrentScene == e_SCENE_STATE.LevelSelection)
			{
				LevelSelection.Instance.OnButtonClick("CoinBuy");
			}
			else if(StaticVariables.mCurrentScene == e_SCENE_STATE.Game)
			{
				UIHandler.Instance._previousState = e_GAME_UI_STATE.ArrowPurchase;
				UIHandler.Instance.OnButtonClick("CoinBuy");
			}

			return;
		}

		_currenttotalCoinBalance -= iCoinsSpentForArrow; 

		PlayerPrefs.SetInt(StaticVariables._sTotalCoins,_currenttotalCoinBalance);
		
		int _currenttotalArrowsBalance = PlayerPrefs.GetInt(StaticVariables._sTotalArrows) + _iCurArrowVal;
		
		PlayerPrefs.SetInt(StaticVariables._sTotalArrows,_currenttotalArrowsBalance );

		if(freeArrowHours != 0)
		{
			updateArrowFreeTime();
		}



		if(StaticVariables.mCurrentScene == e_SCENE_STATE.LevelSelection)
		{
			LevelSelection.Instance.UpdateCoinAndArrowCount();
			LevelSelection.Instance.OnPlayFromArrowPack();
		}
		else if(StaticVariables.mCurrentScene == e_SCENE_STATE.Game)
		{
			if(_PlayButton)
			{
				_PlayButton.GetComponent<Image>().raycastTarget = true;
				_PlayButton.GetComponent<Button>().interactable = true;
				_PlayButton.GetComponent<Image>().color = new Color(1,1,1,1);
			}

			updateCoinAndArrowCountInGame();
		}
	}

	public void updateCoinAndArrowCountInGame()
	{
		int _totalArrows = PlayerPrefs.GetInt(StaticVariables._sTotalArrows);
		int _totalCoins = PlayerPrefs.GetInt(StaticVariables._sTotalCoins);
		
		if(_ArrowCount)
		{
			_ArrowCount.GetComponent<Text>().text = ""+_totalArrows;
		}
		
		if(_CoinCount)
		{
			_CoinCount.GetComponent<Text>().text =""+_totalCoins;
		}
	}

	/// <summary>
	/// Stores the pass end as now plus freeArrowHours, written with DateTime.ToString in the
	/// current culture and read back with DateTime.Parse. It then shows and restarts the timer and
	/// sets the flag that CheckForArrowTimer reads.
	/// </summary>
	void updateArrowFreeTime()
	{
		DateTime freeTimeEnd = DateTime.Now;
		
		freeTimeEnd = freeTimeEnd.AddHours(freeArrowHours);
		
		PlayerPrefs.SetString(StaticVariables._ArrowFreeTime , freeTimeEnd.ToString());
		
		TimerForFreeArrows.SetActive(true);
		TimerForFreeArrows.GetComponent<FreeArrowTimer>().UpdateNewTimer();

		PlayerPrefs.SetInt(StaticVariables._ArrowFreeTimeAva , 1);
	}
}
