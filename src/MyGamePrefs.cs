/*
 * Names the PlayerPrefs keys under which game progress is saved: selections, unlocked worlds, bows
 * and arrows, per-world level unlock counts, currency totals, per-level stars and bow upgrade
 * values. The class only defines names; reads and writes happen elsewhere, as in LevelDetails,
 * which compares the world unlock counts with level numbers and reads level stars. Because the
 * fields are static, callers use them as MyGamePrefs members without any instance.
 */
using UnityEngine;

/// <summary>
/// The fields are static and not readonly, so an assignment anywhere changes the key for every
/// reader from then on, and no component needs to sit on a GameObject for them to work.
/// </summary>
public class MyGamePrefs : MonoBehaviour {

    /// <summary>
    /// Each string is the exact key PlayerPrefs saves under, so changing its text leaves data saved
    /// under the old text unread. No two keys may share a text, or both fields would read and write
    /// the same saved value.
    /// </summary>
    public static string SelectedWorld = "SelectedWorldA";

    public static string SelectedLevel = "SelectedLevelA";

    public static string SelectedBow = "SelectedBowA";

    /// <summary>
    /// Arrow unlock state has a single key, while bows get one key each in UnLckBows.
    /// </summary>
    public static string SelectedArrow = "SelectedArrowA";

    //** UnLckd worlds **\\
    public static string[] UnLckd_Worlds = new string[4]
    {
        "UnLckd_WorldsA1",
        "UnLckd_WorldsB2",
        "UnLckd_WorldsC3",
        "UnLckd_WorldsD4"       
    };

    //** UnLcked Selected Bows **\\
    public static string[] UnLckBows = new string[20]
    {
        "UnLckBowsB1",
        "UnLckBowsB2",
        "UnLckBowsB3",
       "UnLckBowsB4",
        "UnLckBowsB5",
        "UnLckBowsB6",
        "UnLckBowsB7",
        "UnLckBowsB8",
        "UnLckBowsB9",
        "UnLckBowsB10",
         "UnLckBowsB11",
         "UnLckBowsB12",
         "UnLckBowsB13",
         "UnLckBowsB14",
         "UnLckBowsB15",
         "UnLckBowsB16",
         "UnLckBowsB17",
         "UnLckBowsB18",
         "UnLckBowsB19",
        "UnLckBowsB20"

    };
    //** UnLcked Selected Arrow **\\
    public static string UnLckdArrows = "UnLckdArrowsBB"; 


    //** UnLcked levels **\\
    public static string UnLckd_WL1Levels = "UnLckd_WL1LevelsA";

    /// <summary>
    /// Each world's unlock count is a separate field rather than an array entry, so LevelDetails
    /// needs one branch per world; adding a world means a new field here plus a new branch there.
    /// </summary>
    public static string UnLckd_WL2Levels = "UnLckd_WL2LevelsB";

    public static string UnLckd_WL3Levels = "UnLckd_WL3LevelsC";

    public static string UnLckd_WL4Levels = "UnLckd_WL4LevelsD";

    public static string UnLckd_WL5Levels = "UnLckd_WL5LevelsE";

    /// <summary>
    /// TotalArrow, TotalCoins and the TotalGems key below each name one counter, and
    /// PlayerPrefs.GetInt on any of them returns 0 until a value is saved.
    /// </summary>
    public static string TotalArrow = "TotalArrowA";

    public static string TotalCoins ="TotalCoinsA";

    /// <summary>
    /// LevelStars below has 150 keys, indexes 0 to 149, and LevelDetails reads level n at n - 1.
    /// UnLckBows and BowsUpgradedValue each hold 20, where index i names bow i+1.
    /// UnLckd_Worlds has 4 keys while level unlock keys exist for 5 worlds.
    /// </summary>
    public static string TotalGems = "TotalGemsA";

    //** Level stars **\\

    public static string[] LevelStars = new string[150]
    {
        "LevelStar1",
        "LevelStar2",
        "LevelStar3",
        "LevelStar4",
        "LevelStar5",
        "LevelStar6",
        "LevelStar7",
        "LevelStar8",
        "LevelStar9",
        "LevelStar10",
        "LevelStar11",
        "LevelStar12",
        "LevelStar13",
        "LevelStar14",
        "LevelStar15",
        "LevelStar16",
        "LevelStar17",
        "LevelStar18",
        "LevelStar19",
        "LevelStar20",
        "LevelStar21",
        "LevelStar22",
        "LevelStar23",
        "LevelStar24",
        "LevelStar25",
        "LevelStar26",
        "LevelStar27",
        "LevelStar28",
        "LevelStar29",
        "LevelStar30",
        "LevelStar31",
        "LevelStar32",
        "LevelStar33",
        "LevelStar34",
        "LevelStar35",
        "LevelStar36",
        "LevelStar37",
        "LevelStar38",
        "LevelStar39",
        "LevelStar40",
        "LevelStar41",
        "LevelStar42",
        "LevelStar43",
        "LevelStar44",
        "LevelStar45",
        "LevelStar46",
        "LevelStar47",
        "LevelStar48",
        "LevelStar49",
        "LevelStar50",
        "LevelStar51",
        "LevelStar52",
        "LevelStar53",
        "LevelStar54",
        "LevelStar55",
        "LevelStar56",
        "LevelStar57",
        "LevelStar58",
        "LevelStar59",
        "LevelStar60",
        "LevelStar61",
        "LevelStar62",
        "LevelStar63",
        "LevelStar64",
        "LevelStar65",
        "LevelStar66",
        "LevelStar67",
        "LevelStar68",
        "LevelStar69",
        "LevelStar70",
        "LevelStar71",
        "LevelStar72",
        "LevelStar73",
        "LevelStar74",
        "LevelStar75",
        "LevelStar76",
        "LevelStar77",
        "LevelStar78",
        "LevelStar79",
        "LevelStar80",
        "LevelStar81",
        "LevelStar82",
        "LevelStar83",
        "LevelStar84",
        "LevelStar85",
        "LevelStar86",
        "LevelStar87",
        "LevelStar88",
        "LevelStar89",
        "LevelStar90",
        "LevelStar91",
        "LevelStar92",
        "LevelStar93",
        "LevelStar94",
        "LevelStar95",
        "LevelStar96",
        "LevelStar97",
        "LevelStar98",
        "LevelStar99",
        "LevelStar100",
        "LevelStar101",
        "LevelStar102",
        "LevelStar103",
        "LevelStar104",
        "LevelStar105",
        "LevelStar106",
        "LevelStar107",
        "LevelStar108",
        "LevelStar109",
        "LevelStar110",
        "LevelStar111",
        "LevelStar112",
        "LevelStar113",
        "LevelStar114",
        "LevelStar115",        
        "LevelStar116",
        "LevelStar117",
        "LevelStar118",
        "LevelStar119",
        "LevelStar120",
        "LevelStar121",
        "LevelStar122",
        "LevelStar123",
        "LevelStar124",
        "LevelStar125",
        "LevelStar126",
        "LevelStar127",
        "LevelStar128",
        "LevelStar129",
        "LevelStar130",
        "LevelStar131",
        "LevelStar132",
        "LevelStar133",
        "LevelStar134",
        "LevelStar135",
        "LevelStar136",
        "LevelStar137",
        "LevelStar138",
        "LevelStar139",
        "LevelStar140",
        "LevelStar141",
        "LevelStar142",
        "LevelStar143",
        "LevelStar144",
        "LevelStar145",
        "LevelStar146",
        "LevelStar147",
        "LevelStar148",
        "LevelStar149",
        "LevelStar150" 
        
    };


    //** Bow upgraded or not**\\

    public static string[] BowsUpgradedValue = new string[20]
    {
        "BowsUpgradedValue1",
        "BowsUpgradedValue2",
        "BowsUpgradedValue3",
        "BowsUpgradedValue4",
        "BowsUpgradedValue5",
        "BowsUpgradedValue6",
        "BowsUpgradedValue7",
        "BowsUpgradedValue8",
        "BowsUpgradedValue9",
        "BowsUpgradedValue10",
        "BowsUpgradedValue11",
        "BowsUpgradedValue12",
        "BowsUpgradedValue13",
        "BowsUpgradedValue14",
        "BowsUpgradedValue15",
        "BowsUpgradedValue16",
        "BowsUpgradedValue17",
        "BowsUpgradedValue18",
        "BowsUpgradedValue19",
        "BowsUpgradedValue20"
    };

}
