/*
 * Survives scene loads and sends the Escape key to the current scene's handler as a back-button
 * click.
 */
using UnityEngine;

public class BackButtonScript : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Update () 
	{
		// Escape is the device back key.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackButtonClick();
		}
	}

	/// <summary>
	/// Scene states other than Menu, LevelSelection and Game are ignored; each handler receives the
	/// same back-button string.
	/// </summary>
	void OnBackButtonClick()
	{
		Debug.Log(StaticVariables.mCurrentScene);
		
		if(StaticVariables.mCurrentScene == e_SCENE_STATE.Menu)
		{
			MenuHandler.Instance.OnButtonClick(StaticVariables._backButtonString);
		}
		else if(StaticVariables.mCurrentScene == e_SCENE_STATE.LevelSelection)
		{
			LevelSelection.Instance.OnButtonClick(StaticVariables._backButtonString);
		}
		else if(StaticVariables.mCurrentScene == e_SCENE_STATE.Game)
		{
			UIHandler.Instance.OnButtonClick(StaticVariables._backButtonString);
		}
	}
}
