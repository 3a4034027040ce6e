using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sound toggle button whose on/off state is kept in PlayerPrefs as the strings "true" and "false".
/// </summary>
public class Sound_Control : MonoBehaviour
{
    public Image Sound_Btn;                       // varable for image component on the sound button
    public Sprite Sound_Off_Texture;                      // this texture refers to the SHUTDOWN image(sound is ON so, shows ON button)
    public Sprite Sound_On_Texture;                        // this texture refers to the ON image(sound is OFF so, shows OFF button)

    [HideInInspector]
    public string SoundS;                              // variable that has sound info

    public string Prefs_String;                            // Prefs Key string to check ON/OFF sound
    /// <summary>
    /// Static, so it keeps its value across scene loads while the app is running.
    /// </summary>
    public static bool Is_GameLoad;
    // Use this for initialization
    void Awake()
    {
        // if the key part/sting part doesn't exits set default value as TRUE
        if (!PlayerPrefs.HasKey(Prefs_String))
        {
            PlayerPrefs.SetString(Prefs_String, "true");
        }
        //this bool is just to save the prefs once only when ever u launch the app

        if (Is_GameLoad == false)
        {
            // On the first Awake of each launch sound is forced on, whatever was saved before.
            PlayerPrefs.SetString(Prefs_String, "true");
            Is_GameLoad = true;
        }
    }

    void Start()
    {

        SoundS = PlayerPrefs.GetString(Prefs_String);       // sound ON/OFF info get

        // Only the exact string "false" counts as off; any other value shows the on image.
        if (SoundS == "false")                              // if previous state is OFF make ON the button visuals
        {
            Sound_Btn.sprite = Sound_Off_Texture;

        }
        else                                                // if previous state is ON make OFF the button visuals
        {

            Sound_Btn.sprite = Sound_On_Texture;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Btn_SoundF() // Raised when you click the "sound" BUTTON
    {

        // If SoundS holds neither string, a click changes nothing.
        if (SoundS == "true")                               // the "audio_on" key status
        {
            PlayerPrefs.SetString(Prefs_String, "false");  // set pref
            SoundS = PlayerPrefs.GetString(Prefs_String);  // get preference value
            Sound_Btn.sprite = Sound_Off_Texture;

            // Muting goes through the global listener volume, so it silences all audio, not only
            // this button's.
            AudioListener.volume = 0f;
        }
        else if (SoundS == "false")
        {
            PlayerPrefs.SetString(Prefs_String, "true");   // set pref
            SoundS = PlayerPrefs.GetString(Prefs_String);  // get preference value

            Sound_Btn.sprite = Sound_On_Texture;
            AudioListener.volume = 1f;
        }
    }
}
