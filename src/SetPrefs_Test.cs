/*
 * Seeds PlayerPrefs with bow and level unlock values, currency totals and world flags taken from
 * Inspector values, so a scene can start from a chosen saved state. Nothing is written unless
 * IsNeedPrefs is ticked. The write happens once, in Start, after Awake has published the static
 * instance.
 */
using UnityEngine;

public class SetPrefs_Test : MonoBehaviour {

    public static SetPrefs_Test myScript;
    public bool IsNeedPrefs;
    public int UnlockBows;
    public int UnlockArrows;
    public int UnlockWorlds;
    public int UnlockW1Levels;
    public int UnlockW2Levels;
    public int UnlockW3Levels;
    public int UnlockW4Levels;
    public int UnlockW5Levels;
    public int Coins;
    public int Gems;
    public int Arrows;
    void Awake()
    {
        myScript = this;
    }
	// Use this for initialization
	void Start () {
        SetPRefsForTest();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void SetPRefsForTest()
    {
        if (IsNeedPrefs == true) 
        {
        // Every bow key gets the same UnlockBows value, and the list of keys comes from
        // MyGamePrefs.
        for (int i = 0; i < MyGamePrefs.UnLckBows.Length; i++)
        {
            PlayerPrefs.SetInt(MyGamePrefs.UnLckBows[i], UnlockBows);
        }

        // Every world key gets the same value.
        for (int j = 0; j < MyGamePrefs.UnLckd_Worlds.Length; j++)
        {
            // Worlds are stored as strings rather than ints: any nonzero UnlockWorlds writes
            // "true", and zero writes "false".
            PlayerPrefs.SetString(MyGamePrefs.UnLckd_Worlds[j], UnlockWorlds != 0 ? "true" : "false");
        }

        PlayerPrefs.SetInt(MyGamePrefs.UnLckdArrows, UnlockArrows);
        PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL1Levels, UnlockW1Levels);
        PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL2Levels, UnlockW2Levels);
        PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL3Levels, UnlockW3Levels);
        PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL4Levels, UnlockW4Levels);
        PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL5Levels, UnlockW5Levels);

        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, Coins);
        PlayerPrefs.SetInt(MyGamePrefs.TotalGems, Gems);
        PlayerPrefs.SetInt(MyGamePrefs.TotalArrow, Arrows);

        }
    }


}
