/*
 * Shows numbered tutorial hints, where each step sets the message text, the dimming overlay and
 * which animated hand image is visible. The enabled instance is exposed through the static
 * Instance so other scripts can call it. Steps 4 and 5 dismiss themselves after five seconds
 * through step 100, which hides everything and hands control back to the play area UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstructionHandler : MonoBehaviour {

	public UnityEngine.UI.Text _InsText;
    /// <summary>
    /// Set while this component is enabled and cleared when it is disabled, so callers must check
    /// it for null.
    /// </summary>
    public static InstructionHandler Instance;

    public UnityEngine.UI.Image _HandImg;
    public UnityEngine.UI.Image _HandImg1;
    public UnityEngine.UI.Image _AlphaImg;

    private void OnEnable() {
        Instance = this;
    }

    private void OnDisable() {
        // Disabling also marks that no instruction is currently showing.
        StaticVariables._isInstructionAvalaible = false;
        Instance = null;
    }

    /// <summary>
    /// Step numbers other than 1 to 6 and 100 clear the text, because msg stays empty, and leave
    /// the images unchanged.
    /// </summary>
    public void ShowInstruction(int insNo) {
        string msg = string.Empty;
        switch (insNo) {
            case 1:
                _HandImg.enabled = true;
                _HandImg1.enabled = false;
                iTween.MoveTo(_HandImg.gameObject, iTween.Hash("x",_HandImg.gameObject.transform.localPosition.x + 200,"time",1f,"islocal",true,"looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutQuart));
                msg = "Touch and drag to move the player.";
                _AlphaImg.enabled = true;
                break;
            case 2:
                _HandImg.enabled = false;
                _HandImg1.enabled = false;
                msg = "Follow Directions to Reach your Bow-Point.";
                _AlphaImg.enabled = true;
                break;
            case 3:
                _HandImg.enabled = false;
                _HandImg1.enabled = true;
                // Removes any running tween first, so a repeated call does not stack a second
                // looping tween; the target height comes from _HandImg's position.
                if(_HandImg1.GetComponent<iTween>()) {
                    DestroyImmediate(_HandImg1.GetComponent<iTween>());
                }
                iTween.MoveTo(_HandImg1.gameObject, iTween.Hash("y", _HandImg.gameObject.transform.localPosition.y - 150, "time", 1f, "islocal", true, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.easeInOutQuart));
                msg = "Drag down the Slider to Aim your Target.";
                _AlphaImg.enabled = true;
                break;

            case 4:
                _HandImg.enabled = true;
                _HandImg1.enabled = false;
                if (_HandImg.GetComponent<iTween>()) {
                    DestroyImmediate(_HandImg.GetComponent<iTween>());
                }
                    iTween.MoveTo(_HandImg.gameObject, iTween.Hash("x", _HandImg.gameObject.transform.localPosition.x + 200, "time", 1f, "islocal", true, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutQuart));

                msg = "Find all your Targets by rotating 360 degrees.";
                _AlphaImg.enabled = true;
                // Invoke finds the method by its name, so renaming DisableToucheAfterDelay stops
                // the automatic dismissal.
                Invoke("DisableToucheAfterDelay", 5);
                break;

            case 5:
                // The hand images keep whatever state the previous step left.
                msg = "More Obstacles to shoot, Follow the direction for next set of targets.";
                _AlphaImg.enabled = true;
                Invoke("DisableToucheAfterDelay", 5);
                break;
            case 6:
                _HandImg.enabled = false;
                _HandImg1.enabled = false;
                if (_HandImg1.GetComponent<iTween>()) {
                    DestroyImmediate(_HandImg1.GetComponent<iTween>());
                }
                msg = "Release touch to shoot.";
                StaticVariables._isInstructionAvalaible = false;
                _AlphaImg.enabled = true;
                break;
            // Step 100 is the shared off state, also used by DisableToucheAfterDelay.
            case 100://For turnOFF
                msg = string.Empty;
                StaticVariables._isInstructionAvalaible = false;
                _AlphaImg.enabled = false;
                _HandImg.enabled = false;
                _HandImg1.enabled = false;
                break;

        }
        _InsText.text = msg;
    }

    void DisableToucheAfterDelay() {
        ShowInstruction(100);
        StaticVariables._isInstructionAvalaible = false;
        // PlayArea_UI.myScript must be set by the time the delay fires.
        PlayArea_UI.myScript.PlayArea_In();

    }

}
