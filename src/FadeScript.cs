/*
 * Fades a full-screen black image in or out with an iTween value tween, and exposes the enabled
 * instance through the static Instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeScript : MonoBehaviour {

	public static FadeScript Instance;
	public Image _LoadingImg;

	public void OnEnable(){
		Instance = this;
	}
	public void OnDisable(){

		Instance = null;
	}
	public void fadeVal(float val){

		_LoadingImg.color = new Color(0, 0, 0, val);

	}

	public IEnumerator FadeIn()
	{
		// The tween calls fadeVal by name with an alpha going from 0 to 1 over 0.5 seconds; the
		// 0.55-second wait lets it finish before the scene loads.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.5f, "easetype", iTween.EaseType.linear
		                                       , "onupdate", "fadeVal", "onupdatetarget", gameObject));
		yield return new WaitForSeconds(0.55f);

		Application.LoadLevel ("LoadingScene");
		
	}

	public IEnumerator FadeOut()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", 1, "to", 0, "time", 0.5f, "easetype", iTween.EaseType.linear
		                                       , "onupdate", "fadeVal", "onupdatetarget", gameObject));
		yield return new WaitForSeconds(0.55f);
		// Deactivating the object runs OnDisable, which clears Instance.
		gameObject.SetActive( false);
		
	}

}
