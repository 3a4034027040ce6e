// Stand-in for the ads / billing / sign-in manager plug-in: no real ads, billing or sign-in.
// Billing answers unpaid (only a test may set TestPurchaseSucceeds); sign-in reports not signed in;
// rewarded videos report themselves watched one frame later through ExternalInterfaceHandler;
// everything else is printed with Debug.Log.
using System;
using System.Collections;
using UnityEngine;

public class MyAdsManager : MonoBehaviour
{
    // Set only by a test's own call, never by a run or a setting: makes Call_PuchaseCheck succeed.
    public static bool TestPurchaseSucceeds = false;

    static MyAdsManager instance;
    public static MyAdsManager myScript
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("MyAdsManager");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<MyAdsManager>();
            }
            return instance;
        }
    }

    public string TextMsg_Discount = string.Empty;

    static void Log(string msg) { Debug.Log("[Services stand-in] " + msg); }

    // Results come back a frame later, as a real plug-in answers after its own UI closes.
    void Later(Action a) { StartCoroutine(NextFrame(a)); }
    IEnumerator NextFrame(Action a) { yield return null; a(); }

    public void HideGPlusBtn() { Log("hide Google Play button"); }
    public void ShowGPlusBtn() { Log("show Google Play button"); }
    public void ShowPromoPopup(string msg) { Log("promo: " + msg); }
    public void ShowToastMsg(string msg) { Log("toast: " + msg); }
    public void Check_MoreGamesLink() { Log("more games"); }
    public void Call_FbShare() { Log("share"); AdsManager.Instance.IsShared = true; }
    public void Call_FBLike() { Log("like"); }

    public void Call_RewardVideo(RewardType type)
    {
        Log("rewarded video watched: " + type);
        if (type == RewardType.Coins) Later(() => ExternalInterfaceHandler.Instance.OnReturn(eBUTTON_CALL_STATE.CoinVideoAds, "Success"));
        else Later(() => ExternalInterfaceHandler.Instance.OnVideoAdsViewSuccess(type));
    }

    // Product index -> the button state that asked for it (see ExternalInterfaceHandler / AdsManager.productIds).
    static readonly eBUTTON_CALL_STATE[] purchaseStates =
    {
        eBUTTON_CALL_STATE.UnlockAllLevels, eBUTTON_CALL_STATE.UnlockAllBows, eBUTTON_CALL_STATE.UnlockAllArrows,
        eBUTTON_CALL_STATE.UnlockAllLevelsAndBows, eBUTTON_CALL_STATE.CoinPack1, eBUTTON_CALL_STATE.CoinPack2,
        eBUTTON_CALL_STATE.CoinPack3, eBUTTON_CALL_STATE.CoinPack4, eBUTTON_CALL_STATE.CoinPack5, eBUTTON_CALL_STATE.Discount
    };

    public void Call_PuchaseCheck(int index)
    {
        string id = index >= 0 && index < AdsManager.Instance.productIds.Length ? AdsManager.Instance.productIds[index].id : "#" + index;
        if (!TestPurchaseSucceeds) { Log("purchase " + id + ": not paid, nothing granted"); return; }
        Log("purchase " + id + ": paid (test switch)");
        eBUTTON_CALL_STATE state = index >= 0 && index < purchaseStates.Length ? purchaseStates[index] : eBUTTON_CALL_STATE.None;
        Later(() => ExternalInterfaceHandler.Instance.OnReturn(state, "Success"));
    }

    public void Call_Authenticate()
    {
        Log("sign-in: not signed in");
        Later(() => ExternalInterfaceHandler.Instance.OnSignedOutResponse());
    }
    public void Call_AchShow() { Log("achievements: not signed in"); }
    public void Call_LbShow() { Log("leaderboard: not signed in"); }
    public void Push_LB(int score) { Log("leaderboard score " + score + " not submitted (not signed in)"); }
    public void AchievementSubmit(int id) { Log("achievement " + id + " not submitted (not signed in)"); }

    public void IngameAd(int level) { Log("gameplay ad (level " + level + "): none shown"); }
    public void MenuAd(int level) { Log("menu ad (level " + level + "): none shown"); }
    public void LevelCompAd(int level) { Log("level complete ad (level " + level + "): none shown"); }
    public void LevelFailAd(int level) { Log("level failed ad (level " + level + "): none shown"); }
    public bool Check_DiscountPopUp() { return false; }
}
