/*
 * Runs the entry animation for a share panel as a coroutine. It picks one of the configured facts,
 * shows it, and records it in StaticVariables as the text to share. It then slides the panel in
 * from the left and scales its two buttons up. The game state is set to the requested next state
 * only after these tweens are scheduled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ShareContentScript : MonoBehaviour
{
    int shareFactIndex;
    public Text _shareFactText, _shareRewardText;
    public GameObject _ShareBtn, _CloseBtn;
    public string[] _ShareFact = {string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};

    public IEnumerator OnEntryAnimation(e_GAME_UI_STATE nextState)
    {
        // With int bounds Random.Range excludes the maximum, so the index runs from 0 to Length-1;
        // with the default five entries that is 0 to 4.
        shareFactIndex = Random.Range(0, _ShareFact.Length);
        _shareFactText.text = string.Empty + _ShareFact[shareFactIndex];
        StaticVariables._StrinToShare = _ShareFact[shareFactIndex];

        // Removing any iTween component still on the panel stops an earlier tween before the panel
        // is reset.
        if (GetComponent<iTween>())
            Destroy(GetComponent<iTween>());

        // Parks the panel off-screen at x = -1500 and hides both buttons at zero scale, so each
        // run starts from the same pose.
        gameObject.transform.localPosition = new Vector3(-1500, 0, 0);
        _ShareBtn.transform.localScale = Vector3.one * 0;
        _CloseBtn.transform.localScale = Vector3.one * 0;
        
        yield return new WaitForSeconds(0.2f);

        SoundManager.Instance.PlayAnimationEffect();
        iTween.MoveTo(gameObject,
            iTween.Hash("position", Vector3.zero,
                        "time", 0.25f,
                        "easetype", iTween.EaseType.easeOutBack,
                        "islocal", true,
                        "delay", 0f));

        // Waits out the 0.25 second slide before the buttons grow; the close button waits a
        // further 0.75 seconds.
        yield return new WaitForSeconds(0.25f);

        iTween.ScaleTo(_ShareBtn, iTween.Hash("scale", Vector3.one,
                                            "easetype", iTween.EaseType.easeInOutExpo,
                                            "time", 0.25f));

        iTween.ScaleTo(_CloseBtn, iTween.Hash("scale", Vector3.one, 
                                            "easetype", iTween.EaseType.easeInOutExpo,
                                            "time", 0.25f, 
                                            "delay", 0.75f));
        
        // Reached about 0.45 seconds after the coroutine starts, while the button tweens may still
        // be running.
        StaticVariables.mGameState = nextState;        
    }
}
