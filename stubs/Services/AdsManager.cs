// Services stand-in: no real ads, billing or sign-in; billing answers unpaid; sign-in reports not signed in.
// Stand-in for the ads plug-in's settings object: product ids, rate/share levels (the ones StaticVariables
// names) and messages are plain values; RateGame is printed.
using System.Collections.Generic;
using UnityEngine;

public class AdsManager
{
    public class Product { public string id; internal Product(string id) { this.id = id; } }

    static AdsManager instance;
    public static AdsManager Instance { get { return instance ?? (instance = new AdsManager()); } }

    // Order is the purchase index ExternalInterfaceHandler uses: levels 0, bows 1, arrows 2,
    // levels and bows 3, coin packs 4 to 8, discount 9.
    public Product[] productIds =
    {
        new Product("archery.unlock_all_levels"), new Product("archery.unlock_all_bows"), new Product("archery.unlock_all_arrows"),
        new Product("archery.unlock_levels_and_bows"), new Product("archery.coins_pack_1"), new Product("archery.coins_pack_2"),
        new Product("archery.coins_pack_3"), new Product("archery.coins_pack_4"), new Product("archery.coins_pack_5"),
        new Product("archery.discount_offer")
    };

    public bool IsRated;
    public bool IsShared;
    public string rateMessage = string.Empty;
    public string shareMessage = string.Empty;
    public List<int> rateLevels = new List<int> { StaticVariables._iRateLvl_1, StaticVariables._iRateLvl_2, StaticVariables._iRateLvl_3, StaticVariables._iRateLvl_4, StaticVariables._iRateLvl_5 };
    public List<int> shareLevels = new List<int> { StaticVariables._iShareLvl_1, StaticVariables._iShareLvl_2, StaticVariables._iShareLvl_3, StaticVariables._iShareLvl_4 };

    public void RateGame()
    {
        Debug.Log("[Services stand-in] rate game");
        IsRated = true;
    }
}
