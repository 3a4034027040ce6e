/*
 * Sends the game's requests for ads, purchases, sharing, sign-in and leaderboards to
 * MyAdsManager.myScript, SocialButtonEvents.Instance or AdsManager.Instance, and passes results
 * back through one stored callback. The handler is built on first use and kept across scene loads.
 * OnExternalCallFromGame records the request in mButtonState and may replace OnInterfaceCallback.
 * OnReturn or OnVideoAdsViewSuccess later runs that callback and then clears it, so only one
 * handler waits at a time, and a new callback replaces one that has not yet run. OnAdsRelatedCalls
 * saves the current level number into AdLevelNo before any interstitial helper reads it.
 */
using UnityEngine;

public class ExternalInterfaceHandler : MonoBehaviour	
{	
		/// <summary>
		/// On first access this builds a GameObject that survives scene loads, adds this component
		/// to it and caches the result. Later accesses return the cached instance.
		/// </summary>
		public static ExternalInterfaceHandler Instance
		{
			get
			{		
				if (mInstance == null)
				{			
					GameObject obj = new GameObject();
					obj.name = "ExternalInterfaceHandler";
					DontDestroyOnLoad(obj);
					obj.AddComponent<ExternalInterfaceHandler>();
					mInstance = obj.GetComponent<ExternalInterfaceHandler>();
				}
				return mInstance;
			}
		}
		
		private static ExternalInterfaceHandler mInstance = null;
		
		public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState);
		/// <summary>
		/// The one pending result handler. A non-null argument to OnExternalCallFromGame replaces
		/// it, and OnReturn and OnVideoAdsViewSuccess clear it after running it.
		/// </summary>
		public ExternalInterfaceCallBack OnInterfaceCallback;
		
		/// <summary>
		/// The last request, which OnReturn reports when it is called with None.
		/// </summary>
		eBUTTON_CALL_STATE mButtonState;
		
		private string _status = string.Empty;	
		bool isTesting = false;
		/// <summary>
		/// Set only by OnAdsRelatedCalls. Calling InGame_Ad_INT or Menu_Ad_INT directly uses the
		/// level saved by the previous OnAdsRelatedCalls, or 0 if there was none.
		/// </summary>
		int AdLevelNo;
		
		public void OnAdsRelatedCalls(eADS_STATE mAdsState)
		{
			Debug.Log ("::" + mAdsState);
			AdLevelNo = StaticVariables._iCurrentLevelNo;
			
			switch (mAdsState)
			{
			case eADS_STATE.GamePlay:
				InGame_Ad_INT();
				break;
			case eADS_STATE.LevelComplete:
				LC_AD();
				break; 			
			case eADS_STATE.LevelFailed:
				LF_AD();
				break; 		
			case eADS_STATE.Menu: // main menu         
				Menu_Ad_INT();
				break; 
			}
		}
		
		/// <summary>
		/// Passing no callback keeps any earlier one. Most branches do nothing while
		/// MyAdsManager.myScript is null. States whose case holds only a break are just recorded in
		/// mButtonState.
		/// </summary>
		public void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, ExternalInterfaceCallBack onCallBack =null)
		{
			Debug.Log ("::" + _touchState);
			
			mButtonState = _touchState;
		
			if (onCallBack!=null){ OnInterfaceCallback = onCallBack;}
			
			switch (_touchState)
			{
			case eBUTTON_CALL_STATE.HideGPlus:
				if (MyAdsManager.myScript){MyAdsManager.myScript.HideGPlusBtn ();}							
				break;
			case eBUTTON_CALL_STATE.ShowGPlus:			
				if (MyAdsManager.myScript){MyAdsManager.myScript.ShowGPlusBtn ();}			
				break;		
			case eBUTTON_CALL_STATE.PromoCode:			
				if (MyAdsManager.myScript){MyAdsManager.myScript.ShowPromoPopup ("Enter Promo Code and get 5000 coins for FREE!!");}			
				break;		
				
				
				
			///////////////////////////////////           
			case eBUTTON_CALL_STATE.ResumeVideoAds: // video ad
				// Video results come back through OnVideoAdsViewSuccess, which maps WatchToResume,
				// DoubleReward and Unlock back to these states.
				if (MyAdsManager.myScript){MyAdsManager.myScript.Call_RewardVideo (RewardType.WatchToResume);}
						break; 	
			case eBUTTON_CALL_STATE.RewardVideoAds: // video ad
				if (MyAdsManager.myScript){MyAdsManager.myScript.Call_RewardVideo (RewardType.DoubleReward);}
								break; 
			case eBUTTON_CALL_STATE.CoinVideoAds: // video ad
				// OnVideoAdsViewSuccess has no branch for a Coins reward, so it clears the
				// callback without running it.
				if (MyAdsManager.myScript){MyAdsManager.myScript.Call_RewardVideo(RewardType.Coins);}
								break; 
	    	case eBUTTON_CALL_STATE.CharacterUnlockVideoAds: // video ad	   
				if (MyAdsManager.myScript){MyAdsManager.myScript.Call_RewardVideo(RewardType.Unlock);}	          
								break; 
			///////////////////////In app purchase			
			case eBUTTON_CALL_STATE.CoinPack1:
							// Call_PuchaseCheck takes a product number. CoinPack1 to CoinPack5 use
							// 4 to 8, Discount uses 9, and the unlock packs use 0 to 3.
							if (MyAdsManager.myScript)	{MyAdsManager.myScript.Call_PuchaseCheck(4);}								
							break;
			case eBUTTON_CALL_STATE.CoinPack2:				
							if (MyAdsManager.myScript)	{MyAdsManager.myScript.Call_PuchaseCheck(5);}      										
							break;
			case eBUTTON_CALL_STATE.CoinPack3:
							if (MyAdsManager.myScript)	{MyAdsManager.myScript.Call_PuchaseCheck(6);}									
							break;
			case eBUTTON_CALL_STATE.CoinPack4:			
							if (MyAdsManager.myScript)	{MyAdsManager.myScript.Call_PuchaseCheck(7);}					
							break;
			case eBUTTON_CALL_STATE.CoinPack5:
							if (MyAdsManager.myScript)	{MyAdsManager.myScript.Call_PuchaseCheck(8);}						
							break;	
			case eBUTTON_CALL_STATE.CoinPack6:												
							break;	
			case eBUTTON_CALL_STATE.CoinPack7:				
							break;					
			case eBUTTON_CALL_STATE.CoinPack8:			
							break;	
			case eBUTTON_CALL_STATE.CoinPack9:			
							break;
			case eBUTTON_CALL_STATE.CoinPack10:							
							break;										

			case eBUTTON_CALL_STATE.RemoveAds:
							break;					

			case eBUTTON_CALL_STATE.Discount:
							if (MyAdsManager.myScript){MyAdsManager.myScript.Call_PuchaseCheck(9);}									
							break;				

			case eBUTTON_CALL_STATE.UnlockAllBows://in_app full bows pack				
							if (MyAdsManager.myScript){MyAdsManager.myScript.Call_PuchaseCheck(1);}					
							break;						
			case eBUTTON_CALL_STATE.UnlockAllLevels: //in_app full levels pack				
							if (MyAdsManager.myScript){MyAdsManager.myScript.Call_PuchaseCheck(0);}						
							break;	
							
			case eBUTTON_CALL_STATE.UnlockAllArrows:
							if (MyAdsManager.myScript){MyAdsManager.myScript.Call_PuchaseCheck(2);}					
							break;	

			case eBUTTON_CALL_STATE.UnlockAllLevelsAndBows:
							if (MyAdsManager.myScript){MyAdsManager.myScript.Call_PuchaseCheck(3);}					
							break;						

			case eBUTTON_CALL_STATE.UnlockAssaultUpgrades:
							break;
			case eBUTTON_CALL_STATE.UnlockSniperUpgrades:
							break;

			case eBUTTON_CALL_STATE.ResumeInApp:
							break;


	case eBUTTON_CALL_STATE.DownloadGame_FreeCash:
							break;						
			case eBUTTON_CALL_STATE.MoreGames:
						if (MyAdsManager.myScript){MyAdsManager.myScript.Check_MoreGamesLink();}						
						break; 		
			case eBUTTON_CALL_STATE.FBShare:		
						if (MyAdsManager.myScript){MyAdsManager.myScript.Call_FbShare ();}				
						break; 
			case eBUTTON_CALL_STATE.FBLike:		
						if (MyAdsManager.myScript){MyAdsManager.myScript.Call_FBLike ();}							
						break; 
		case eBUTTON_CALL_STATE.FreeCash_FB:		
						// These four social actions go to SocialButtonEvents.Instance, not to
						// MyAdsManager.myScript.
						if (SocialButtonEvents.Instance){SocialButtonEvents.Instance.LikeGame ();}							
						break; 
		case eBUTTON_CALL_STATE.FreeCash_Insta:		
						if (SocialButtonEvents.Instance){SocialButtonEvents.Instance.InstaGame ();}						
						break; 
		case eBUTTON_CALL_STATE.FreeCash_twitter:		
						if (SocialButtonEvents.Instance){SocialButtonEvents.Instance.Follow ();}						
						break; 
		case eBUTTON_CALL_STATE.FreeCash_Youtube:		
						if (SocialButtonEvents.Instance){SocialButtonEvents.Instance.Subscribe ();}						
						break; 

			case eBUTTON_CALL_STATE.Rate:		
						AdsManager.Instance.RateGame();						
						break; 			
				}	
		}

		
		public void ShowToastMsg(string description)
		{
			MyAdsManager.myScript.ShowToastMsg(description);
		}

		/// <summary>
		/// ScoreVal is the score for SubmitScore and the value for SubmitAchievement. The other
		/// cases ignore it. This path neither sets nor clears OnInterfaceCallback.
		/// </summary>
		public void OnPGSRelatedCalls(eBUTTON_CALL_STATE _touchState,int ScoreVal=0)
		{
			
			switch (_touchState)
			{						
			case eBUTTON_CALL_STATE.SignIn:
				if (MyAdsManager.myScript){MyAdsManager.myScript.Call_Authenticate ();}								
				break; 			

			case eBUTTON_CALL_STATE.ShowAchievement:
				if (MyAdsManager.myScript){MyAdsManager.myScript.Call_AchShow ();}								
				break; 			

			case eBUTTON_CALL_STATE.ShowLeaderboard:
				if (MyAdsManager.myScript){MyAdsManager.myScript.Call_LbShow();}								
				break; 			
				
			case eBUTTON_CALL_STATE.SubmitScore:
				if (MyAdsManager.myScript){MyAdsManager.myScript.Push_LB(ScoreVal);}											
				break; 				
				
			case eBUTTON_CALL_STATE.SubmitAchievement:
				if (MyAdsManager.myScript){MyAdsManager.myScript.AchievementSubmit(ScoreVal);}						
				break; 	
								
			}
		}

		/// <summary>
		/// With the default None, this reports the last request. For example,
		/// OnExternalCallFromGame(CoinPack1, cb) followed by OnReturn() calls cb(CoinPack1).
		/// </summary>
		public void OnReturn(eBUTTON_CALL_STATE mState = eBUTTON_CALL_STATE.None,string _status = "")
		{
			if (mState == eBUTTON_CALL_STATE.None)
			{
				mState = mButtonState;
			}
			
			if (OnInterfaceCallback!=null)
			{
				OnInterfaceCallback(mState);
			}
			// Clearing the handler keeps a later result from reaching a caller whose request has
			// already finished.
			OnInterfaceCallback = null;
		}

		public void OnSignedInResponse()
		{				
			if (MenuHandler.Instance)
			{
			  	MenuHandler.Instance.CheckSignin ();
			}  		
		}

		public void OnSignedOutResponse()
		{				
			if (MenuHandler.Instance)
			{
				MenuHandler.Instance.ChangeToSignOut ();
			}  				
		}
	
	
	
		
		
		/// <summary>
		/// Turns a reward type back into the request state the caller asked with, then drops the
		/// callback.
		/// </summary>
		public void OnVideoAdsViewSuccess(RewardType mRewardType)  
		{
			Debug.Log("TYPE ::" + mRewardType);
			
			if (mRewardType== RewardType.DoubleReward)
			{
				if (OnInterfaceCallback!=null)
				{
					Debug.Log ("CABB");
					OnInterfaceCallback(eBUTTON_CALL_STATE.RewardVideoAds);
				}
			}
			else if (mRewardType== RewardType.WatchToResume)
			{
				if (OnInterfaceCallback!=null)
				{	OnInterfaceCallback(eBUTTON_CALL_STATE.ResumeVideoAds);}
			}		
					
			else if (mRewardType== RewardType.Unlock)
			{
				if (OnInterfaceCallback!=null)
				{	OnInterfaceCallback(eBUTTON_CALL_STATE.CharacterUnlockVideoAds);}
			}		
		
			
			
			// The callback is cleared even when no branch matched, as happens for a Coins reward.
			OnInterfaceCallback = null;
		}		
		

		
		/// <summary>
		/// Returns price text stored in PlayerPrefs under the product's id. It returns "Buy" when
		/// MyAdsManager.myScript is missing or nothing is stored. buttonId must be a valid index
		/// into AdsManager.Instance.productIds.
		/// </summary>
		public string getStringForBuyButtons(int buttonId)
		{			
			string buttonText = "Buy";
			if(MyAdsManager.myScript)
			{
				buttonText = PlayerPrefs.GetString(AdsManager.Instance.productIds[buttonId].id, "Buy");
			}		
			
			return buttonText;
			
		}
		 
		public void InGame_Ad_INT ()
		{		
			if (MyAdsManager.myScript){MyAdsManager.myScript.IngameAd (AdLevelNo);}			
		}	
		/// <summary>
		/// After the menu ad, the discount offer opens only if MyAdsManager reports a discount and
		/// MenuHandler allows it. The coroutine runs on this persistent handler, not on
		/// MenuHandler.
		/// </summary>
		public void Menu_Ad_INT ()
		{			
			if (MyAdsManager.myScript){MyAdsManager.myScript.MenuAd (AdLevelNo);}			
			
			if (MyAdsManager.myScript && MyAdsManager.myScript.Check_DiscountPopUp())
			{
				if (MenuHandler.Instance)
				{
					if (MenuHandler.Instance.isShowDiscount)
					{
					StartCoroutine(MenuHandler.Instance.ShowOfferPage(MyAdsManager.myScript.TextMsg_Discount,2));
					}
				}
			}
		}
		
		void LC_AD()
		{
			if (MyAdsManager.myScript == null)
			{return;}
			
			 MyAdsManager.myScript.LevelCompAd (AdLevelNo);	  
		}
		void LF_AD()
		{
			if (MyAdsManager.myScript){MyAdsManager.myScript.LevelFailAd (AdLevelNo);}	        
		}			
}
