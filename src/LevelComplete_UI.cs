/*
 * Slides the level-complete panel in from off-screen, picks a congratulation sprite from the saved
 * star count for the current world and level, then reveals the earned stars one at a time with a
 * burst and a particle before springing the Next button back in. The star count is read from
 * PlayerPrefs under a key built from the stars prefix, the selected world and the current level,
 * so it has to be saved before this panel starts. Awake stores the instance in myScript for other
 * scripts, and LevelComplete_In is a separate staggered flip-in of the panel's parts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelComplete_UI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds whichever instance woke last.
    /// </summary>
    public static LevelComplete_UI myScript;

    public GameObject Ttl_Bar;
    public GameObject Panel_LC;
    public GameObject Panel_Rewads;
    public GameObject Btn_Next;
    public GameObject Btn_Retry;
    public GameObject Btn_Home;
    public GameObject Btn_Share;
    public GameObject Btn_Mg;
    public GameObject _AppricationText;

    /// <summary>
    /// Indexed by star count minus one, so entry 0 is the one-star sprite.
    /// </summary>
    public Sprite[] _Congo_Text;

    [Header("starEffect")]
    public Image[] Stars;

    public GameObject _StarEffect;
    public GameObject _StarParticle;
    /// <summary>
    /// World positions where each star's burst and particle spawn, matched to Stars by index; it
    /// needs at least as many entries as stars earned.
    /// </summary>
    public Vector3[] _StarPos;

    void Awake()
    {
        // Parks the panel 1500 units left of its parent's origin so it stays off-screen until the
        // entry tween moves it to zero.
        gameObject.transform.localPosition = new Vector3(-1500, 0, 0);
        myScript = this;
    }

    void Start()
    {
        // Entry runs on its own at start, so the game state becomes LevelComplete once the slide
        // ends.
        StartCoroutine(OnEntryAnimation(e_GAME_UI_STATE.LevelComplete));

    }

    public IEnumerator OnEntryAnimation(e_GAME_UI_STATE nextState)
    {

        // Every star is hidden first so ShowStars reveals them from an empty row.
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].enabled = false;
        }

        // For world 2, level 5 the key is the prefix followed by "2_5".
        string starsKey = StaticVariables._sStarsForLevels + StaticVariables._iSelectedWorld + "_" + StaticVariables._iCurrentLevelNo;

        int starCount = PlayerPrefs.GetInt(starsKey);

        // A missing key reads as 0; raising it to 1 keeps the sprite index at 0 instead of -1.
        // ShowStars reads the key again without this step, so zero stars reveals none.
        if (starCount <= 0)
        {
            starCount = 1;
        }

        _AppricationText.GetComponent<Image>().sprite = _Congo_Text[starCount - 1];

        gameObject.transform.localPosition = new Vector3(-1500, 0, 0);
        yield return new WaitForSeconds(0.1f);
        SoundManager.Instance.PlayLCEffevt();
        SoundManager.Instance.PlayAnimationEffect();
        // Slides to the local origin in 0.25 s with an overshoot; the wait after it matches that
        // time so the stars start once the panel has landed.
        iTween.MoveTo(gameObject, iTween.Hash("position", Vector3.zero, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true, "delay", 0.0f));
        yield return new WaitForSeconds(0.25f);

        // Started but not awaited, so the state below is set right away while ShowStars is still
        // in its 1.25 s wait.
        StartCoroutine(ShowStars());


        StaticVariables.mGameState = nextState;
    }

    /// <summary>
    /// Sets the state at once, then flips each part up from -90 degrees on X with a bounce,
    /// staggered by delay: title at 0, panel at 0.5, Next at 1, Retry at 1.25, rewards and Home at
    /// 1.5, Share at 1.75 and the gift button at 2.
    /// </summary>
    public void LevelComplete_In()
    {
        StaticVariables.mGameState = e_GAME_UI_STATE.LevelComplete;
        iTween.RotateFrom(Ttl_Bar, iTween.Hash("x", -90f, "time", 1, "delay", 0f, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.RotateFrom(Panel_LC, iTween.Hash("x", -90f, "time", 1, "delay", 0.5f, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.RotateFrom(Btn_Next, iTween.Hash("x", -90f, "time", 1, "delay", 1, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));

        iTween.RotateFrom(Panel_Rewads, iTween.Hash("x", -90f, "time", 1f, "delay", 1.5, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.RotateFrom(Btn_Retry, iTween.Hash("x", -90f, "time", 1f, "delay", 1.25, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.RotateFrom(Btn_Home, iTween.Hash("x", -90f, "time", 1f, "delay", 1.5, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.RotateFrom(Btn_Share, iTween.Hash("x", -90f, "time", 1f, "delay", 1.75, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
        iTween.RotateFrom(Btn_Mg, iTween.Hash("x", -90f, "time", 1f, "delay", 2, "easeType", iTween.EaseType.easeOutBounce, "islocal", true));
    }

    public void LevelComplete_Out()
    {

    }

    #region Show star logic

    IEnumerator ShowStars()
    {

        // Next is hidden at scale zero until every star is shown; the check skips it when
        // unassigned.
        if (Btn_Next)
        {
            Btn_Next.transform.localScale = Vector3.zero;
        }

        yield return new WaitForSeconds(1.25f);

        string starsKey = StaticVariables._sStarsForLevels + StaticVariables._iSelectedWorld + "_" + StaticVariables._iCurrentLevelNo;

        int starCount = PlayerPrefs.GetInt(starsKey);

        // Each slot below starCount spawns a burst at 15x scale, shrinks it elastically to 1.2
        // (1.75 for the middle slot, index 1), holds 0.2 s, swaps it for a particle destroyed
        // after 1 s, then shows the star image. With 2 stars out of 3, the reveal takes about 0.4
        // s and the third slot stays hidden.
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].enabled = false;
            if (i < starCount)
            {
                SoundManager.Instance.PlayLevelStarsEffects();
                GameObject cacheGameObject = Instantiate(_StarEffect);
                cacheGameObject.transform.position = _StarPos[i];
                cacheGameObject.transform.localScale = Vector3.one * 15f;

                if (i == 1)
                {
                    iTween.ScaleTo(cacheGameObject, iTween.Hash("scale", Vector3.one * 1.75f, "time", 0.25f, "easetype", iTween.EaseType.easeOutElastic));
                }
                else
                {
                    iTween.ScaleTo(cacheGameObject, iTween.Hash("scale", Vector3.one * 1.2f, "time", 0.25f, "easetype", iTween.EaseType.easeOutElastic));
                }
                yield return new WaitForSeconds(0.2f);
                Destroy(cacheGameObject);

                cacheGameObject = Instantiate(_StarParticle);
                cacheGameObject.transform.position = _StarPos[i];
                Destroy(cacheGameObject, 1.0f);

                Stars[i].enabled = true;
                Stars[i].transform.localScale = Vector3.one;

            }
        }

        if (Btn_Next)
        {
            // Springs Next back to full size only after the loop has shown every earned star.
            iTween.ScaleTo(Btn_Next, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.spring));
        }
    }


    #endregion
}
