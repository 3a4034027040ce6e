/*
 * Runs the world-selection menu. On start it seeds any missing PlayerPrefs keys, resets the
 * selected world, level, bow and arrow to 0, then shows or hides each world's lock from its stored
 * unlock flag. The selection methods record the chosen world and level in both PlayerPrefs and
 * StaticVariables, and LoadGame passes the chosen theme's scene name to the loading scene.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public static MenuManager myScript;


    public string[] SceneNamesT;

    int CurrentWolrd;

    public GameObject[] Worlds;

    public GameObject[] Btn_WorldLock;

    [HideInInspector]
    public int ThemeNumber;

    public string[] Is_UnlckWorlds;

    // Use this for initialization

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        // CheckHasKey only fills absent keys, and Set_DefaultValues then overwrites the selections
        // regardless, so world and level always start at 0 when this menu opens.
        CheckHasKey();
        Set_DefaultValues();

        // Check Lock/UnLock
        CheckLocks();
    }

    void Update()
    {

    }

    void CheckHasKey()
    {
        if (!PlayerPrefs.HasKey(MyGamePrefs.SelectedWorld))
        {
            PlayerPrefs.SetInt(MyGamePrefs.SelectedWorld, 0);
        }

        if (!PlayerPrefs.HasKey(MyGamePrefs.SelectedLevel))
        {
            PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, 0);
        }
        if (!PlayerPrefs.HasKey(MyGamePrefs.UnLckd_WL1Levels))
        {
            PlayerPrefs.SetInt(MyGamePrefs.UnLckd_WL1Levels, 1);
        }
        // Seeds four world-unlock entries with the text "false"; unlock flags are kept as the
        // strings "true" or "false", not ints, and MyGamePrefs.UnLckd_Worlds needs at least four
        // entries.
        for (int i = 0; i < 4; i++)
        {
            if (!PlayerPrefs.HasKey(MyGamePrefs.UnLckd_Worlds[i]))
            {
                PlayerPrefs.SetString(MyGamePrefs.UnLckd_Worlds[i], "false");
            }
        }
    }

    void Set_DefaultValues()
    {
        PlayerPrefs.SetInt(MyGamePrefs.SelectedWorld, 0);
        PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, 0);
        PlayerPrefs.SetInt(MyGamePrefs.SelectedBow, 0);
        PlayerPrefs.SetInt(MyGamePrefs.SelectedArrow, 0);
    }


    public void Set_SelectWorld(int WorldCount)
    {

        CurrentWolrd = WorldCount;
        PlayerPrefs.SetInt(MyGamePrefs.SelectedWorld, WorldCount);
        StaticVariables._iSelectedWorld = WorldCount;

    }

    public void Set_Theme(int ThemeNo)
    {
        ThemeNumber = ThemeNo;
    }

    /// <summary>
    /// Sends the level panel out before recording the chosen level.
    /// </summary>
    public void Set_SelectLevel(int LevelCount)
    {
        World1Level_UI.myScript.World1Level_Out();
        PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, LevelCount);
        StaticVariables._iCurrentLevelNo = LevelCount;
    }

    /// <summary>
    /// ThemeNumber 1, 2 or 3 picks SceneNamesT[0], [1] or [2]; any other value, including the
    /// default 0, loads nothing. The chosen name goes into StaticVariables before LoadingScene is
    /// loaded.
    /// </summary>
    public void LoadGame()
    {

        if (ThemeNumber == 1)
        {
            if (BuildManager.Is_Test) print("World 1 Theme 1");
            StaticVariables._SceneToLoad = SceneNamesT[0];
            Application.LoadLevel("LoadingScene");
        }
        else if (ThemeNumber == 2)
        {
            if (BuildManager.Is_Test) print("World 1 Theme 2");
            StaticVariables._SceneToLoad = SceneNamesT[1];
            Application.LoadLevel("LoadingScene");
        }
        else if (ThemeNumber == 3)
        {
            if (BuildManager.Is_Test) print("World 1 Theme 3");
            StaticVariables._SceneToLoad = SceneNamesT[2];
            Application.LoadLevel("LoadingScene");
        }
    }


    public void CheckLocks()
    {
        // The length of Is_UnlckWorlds drives both loops, so Btn_WorldLock, Worlds and
        // UnLckd_Worlds need at least as many entries. A missing key reads as an empty string,
        // which counts as locked.
        for (int i = 0; i < Is_UnlckWorlds.Length; i++)
        {
            Is_UnlckWorlds[i] = PlayerPrefs.GetString(MyGamePrefs.UnLckd_Worlds[i]);
        }
        for (int i = 0; i < Is_UnlckWorlds.Length; i++)
        {
            if (Is_UnlckWorlds[i] == "true")
            {
                Btn_WorldLock[i].gameObject.SetActive(false);
                Worlds[i].GetComponent<UnityEngine.UI.Button>().enabled = true;
            }
            else
            {
                Btn_WorldLock[i].gameObject.SetActive(true);
                Worlds[i].GetComponent<UnityEngine.UI.Button>().enabled = false;
            }
        }
    }
}
