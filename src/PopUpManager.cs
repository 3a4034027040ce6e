using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives a popup's scale-in and scale-out and the fade of the dark background page behind it.
/// </summary>
public class PopUpManager : MonoBehaviour
{
    public GameObject PopUP;
    public Image AlphaPage;
    public bool Is_ExitPopup;
    public bool Is_BuyMorePopUp;
    public GameObject BuyPageScroll;
    public GameObject Page_LF;

    /// <summary>
    /// Guards PopUp_In so a second call while the popup is up starts no new tweens; PopUp_Out
    /// clears it.
    /// </summary>
    [HideInInspector]
    public bool Is_PopUpShwoing;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Is_ExitPopup == true && !Is_PopUpShwoing)
            {
            }
        }
	}

    /// <summary>
    /// This is the API that should be used to show the popup window
    /// </summary>
    public void PopUp_In()
    {
        if (Is_PopUpShwoing == false)
        {
            // The popup grows to full size while spinning in from -180 degrees on z over the same
            // 0.75 seconds.
            iTween.ScaleTo(PopUP, iTween.Hash("x", 1, "y", 1, "time", .75f, "delay", 0.00f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
            iTween.RotateFrom(PopUP, iTween.Hash("z", -180, "time", .75f, "delay", 0.00f, "islocal", true));
            // The background page snaps to full size at once (time 0) so it covers the screen
            // before its fade begins.
            iTween.ScaleTo(AlphaPage.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0f, "delay", 0.00f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
            // Fades the background alpha from its current value to 0.75; iTween calls
            // ShowFillingEffect1 with each value.
            iTween.ValueTo(gameObject, iTween.Hash("from", AlphaPage.color.a, "to", .75, "time", .75f, "easetype", iTween.EaseType.linear, "onupdate", "ShowFillingEffect1", "delay", 0.0f));
            if (Is_BuyMorePopUp == true)
            {

                // The buy page scroll is reset 0.2 seconds in, once the popup has begun to grow.
                Invoke("SetScroll", 0.2f);

            }

            Is_PopUpShwoing = true;
        }
    }

    /// <summary>
    /// this API is used to anitmate the Popup window vanishing
    /// </summary>
    public void PopUp_Out()
    {
        // Scale-out takes 0.25 seconds, three times faster than the 0.75-second scale-in.
        iTween.ScaleTo(PopUP, iTween.Hash("x", 0, "y", 0, "time", .25f, "delay", 0.00f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.ScaleTo(AlphaPage.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0f, "delay", 0.00f, "islocal", true, "easetype", iTween.EaseType.easeInOutExpo));
        // Fades the background alpha from its current value down to 0.
        iTween.ValueTo(gameObject, iTween.Hash("from", AlphaPage.color.a, "to", 0, "time", .25f, "easetype", iTween.EaseType.linear, "onupdate", "ShowFillingEffect1", "delay", 0.0f));

        Is_PopUpShwoing = false;
    }

    /// <summary>
    /// This API is used to fade the background behind the popup window
    /// </summary>
    public void ShowFillingEffect1(float FillValue)
    {
        // Rebuilds the colour as pure black, so any tint on the page is replaced and only alpha
        // varies.
        AlphaPage.color = new Color(0f, 0f, 0f, FillValue);
    }

    /// <summary>
    /// This API is used to Exit from the game APPLICATION
    /// </summary>
    public void ExitFromGame()
    {
        Application.Quit();
    }

    public void ExitFromLevel()
    {

    }

    /// <summary>
    /// This API is used to set the scroll at the top if there is any scroll-able object(for example: BuyMorePage in level 3(or) BuyMorePage in EndPage 
    /// </summary>
    public void SetScroll()
    {
        // Puts local y back to 0 and keeps x and z, so the list starts at its top.
        BuyPageScroll.gameObject.transform.localPosition = new Vector3(BuyPageScroll.gameObject.transform.localPosition.x, 0.0f, BuyPageScroll.gameObject.transform.localPosition.z);

    }

}
