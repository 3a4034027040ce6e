/*
 * Sets up the in-game HUD. Awake shows the mission button only in world 2. PlayArea_In, run on
 * Start, sets time back to normal speed, marks the game state as play, and then either shows the
 * first instruction once or scales the pause and mission buttons in and drops the top bar into
 * place. PlayArea_Out plays those HUD animations in reverse.
 */
using UnityEngine;

public class PlayArea_UI : MonoBehaviour
{

    public static PlayArea_UI myScript;

    public  GameObject Btn_Pause;
    public GameObject Btn_Mission;
    public GameObject Panel_Arrow;
    public  GameObject Panel_Targets;
    public GameObject Panel_Time;
    public GameObject Panel_Coins;

    public GameObject _TopBase;

    void Awake()
    {
        myScript = this;

        if (StaticVariables._iSelectedWorld == 2)
        {

            Btn_Mission.SetActive(true);

        }
        else
        {
            Btn_Mission.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {


        PlayArea_In();
    }

    // Update is called once per frame
    void Update()
    {

    }






    /// <summary>
    /// Only in world 3 from level 3 on does this show or hide the mission button for the freeze
    /// power-up; in any other level the call does nothing.
    /// </summary>
    public void EnableFreezePowerUpButton(bool isEnable)
    {
        if (StaticVariables._iSelectedWorld == 3 && StaticVariables._iCurrentLevelNo >= 3)
        {
            Btn_Mission.SetActive(isEnable);
        }
    }


    public void PlayArea_In()
    {

        Time.timeScale = 1;
        int showedInstructions = PlayerPrefs.GetInt("ShowInstructions_1");
        StaticVariables.mGameState = e_GAME_UI_STATE.GamePlay;
        // Only world 1 level 1 with the flag still 0 shows instruction 1. The flag is saved as 1
        // first, so this happens once per saved data, and the return skips the HUD animations.
        if (showedInstructions == 0 && StaticVariables._iCurrentLevelNo == 1 && StaticVariables._iSelectedWorld == 1)
        {
            StaticVariables._isInstructionAvalaible = true;
            PlayerPrefs.SetInt("ShowInstructions_1",1);
            InstructionHandler.Instance.ShowInstruction(1);
            return;
        }

        StaticVariables._isInstructionAvalaible = false;
        // Every other case calls ShowInstruction with 100 before animating the HUD in.
        InstructionHandler.Instance.ShowInstruction(100);

        iTween.ScaleTo(Btn_Pause, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 1.0f, "delay", 0.0f, "islocal", true));
        iTween.ScaleTo(Btn_Mission, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 1.0f, "delay", 0.0f, "islocal", true));
        // The top bar moves to local y 10 after 0.5 s; PlayArea_Out sends it back to y 150.
        iTween.MoveTo(_TopBase, iTween.Hash("y", 10, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
    }

    public void PlayArea_Out()
    {
        iTween.ScaleTo(Btn_Pause, iTween.Hash("x", 0f, "y", 0f, "time", 1.0f, "delay", 0.0f, "islocal", true));
        iTween.ScaleTo(Btn_Mission, iTween.Hash("x", 0f, "y", 0f, "time", 1.0f, "delay", 0.0f, "islocal", true));
        iTween.MoveTo(_TopBase, iTween.Hash("y", 150, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInOutSine, "islocal", true));
    }
}
