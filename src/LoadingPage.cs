/*
 * Shows a loading screen while it loads the scene named in StaticVariables._SceneToLoad in the
 * background. Start resets the bar and schedules LoadNextScene after two seconds. That method may
 * change the target, then starts the coroutine. Update reads the coroutine's AsyncOperation each
 * frame to fill the bar and the percentage text.
 */
using UnityEngine;
using System.Collections;

public class LoadingPage : MonoBehaviour {

	AsyncOperation _async;
	float timerVal;
	public UnityEngine.UI.Image _progressBar;
	public UnityEngine.UI.Text _LoadingText;
	bool isChangeScene;
    public UnityEngine.UI.Text _Instruction;
    string _loading;
    void Awake()
    {
        _loading ="Loading";
        _LoadingText.text =_loading+" 0%" ;

    }
	// Use this for initialization
	void Start ()
	{
		StaticVariables.mCurrentScene = e_SCENE_STATE.Loading;
		GameObject g;
		g = new GameObject();
		iTween.MoveTo(g,iTween.Hash("x",10,"time",1f )); 
		isChangeScene = false;
		timerVal = 0f;
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.HideGPlus, null);
		Invoke("LoadNextScene",2f);
		_progressBar.fillAmount = 0f;
	}
	
	void LoadNextScene()
	{
        // PlayerPrefs.GetInt returns 0 for a missing key. So when no arrows are stored, the target
        // is a Theme scene and no free arrow time is set, the player goes to level selection
        // instead.
        if (PlayerPrefs.GetInt(StaticVariables._sTotalArrows) <= 0
            && (StaticVariables._SceneToLoad.Contains("Theme"))
            && (PlayerPrefs.GetInt(StaticVariables._ArrowFreeTimeAva)==0))

        {
            
           StaticVariables._SceneToLoad = "LevelSelection";
        }
        StartCoroutine(loadLEvelTest());
		
	}

    string getInstruction()
    {
        string _inst = string.Empty;
        // Integer Random.Range leaves out the upper bound, so the index runs from 0 to 6, and both
        // 5 and 6 give the combo tip.
        int tipIndex = Random.Range(0, 7);
        if(tipIndex==0)
            _inst="Each track has alternative routes.Some are ideal for performaing tricks, others are good for speed.";
        else if (tipIndex == 1)
            _inst = "Perform more stunts and earn coins.";
        else if (tipIndex == 2)
            _inst = "Upgrade your character and have more chances to earn coins.";
        else if (tipIndex == 3)
            _inst = "Come back daily to get suprise gifts from daily bonus.";
        else if (tipIndex == 4)
            _inst = "10xp = 1 coins, So earn more points through stunts and earn more coins.";
        else if (tipIndex == 5 || tipIndex > 5)
            _inst = "Perform combo stunts and get more XP points.";
        
        return _inst;
           
    }
	
	IEnumerator loadLEvelTest()
	{
		if(StaticVariables._SceneToLoad != string.Empty)
		{
			_async = Application.LoadLevelAsync(StaticVariables._SceneToLoad);
			_async.allowSceneActivation = true;
			yield return _async;
		}
        
	}

	void Update()
	{
		if(!isChangeScene && _async != null)
		{
			// Unity's progress reaches 0.9 once loading finishes, and dividing by 0.9 scales that
			// to a full bar. For example, 0.45 gives a fill of 0.5 and "Loading 50%".
			_progressBar.fillAmount = _async.progress/0.9f;
            _LoadingText.text = _loading + " " + Mathf.FloorToInt(_async.progress / 0.9f * 100f) + "%";
		}
	}
}
