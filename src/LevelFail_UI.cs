/*
 * Slides the level-failed panel from 1500 units left of its parent's origin to the origin 0.1 s
 * after start, plays the animation and fail sounds, and sets the game state to LevelFailed once
 * the 0.25 s slide ends. Awake stores the latest instance in myScript for other scripts.
 */
using UnityEngine;
using System.Collections;

public class LevelFail_UI : MonoBehaviour
{

    public static LevelFail_UI myScript;

	public  GameObject Panel_LF;
    void Awake()
    {
        gameObject.transform.localPosition = new Vector3(-1500, 0, 0);
        myScript = this;
    }
    // Use this for initialization
    void Start()
    {
        StartCoroutine(OnEntryAnimation(e_GAME_UI_STATE.LevelFailed));
    }

    public IEnumerator OnEntryAnimation(e_GAME_UI_STATE nextState)
    {
        gameObject.transform.localPosition = new Vector3(-1500, 0, 0);
        yield return new WaitForSeconds(0.1f);
        SoundManager.Instance.PlayAnimationEffect();
        SoundManager.Instance.PlayLFEffect();
        iTween.MoveTo(gameObject, iTween.Hash("position", Vector3.zero, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true, "delay", 0.0f));
        yield return new WaitForSeconds(0.25f);
        StaticVariables.mGameState = nextState;
    }

}
