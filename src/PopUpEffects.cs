/*
 * Slides an in-game popup in from the left and out to the right, as coroutines. Entry sets
 * StaticVariables.mGameState to nextState once its tween time has passed. Exit deactivates the
 * object.
 */
using UnityEngine;
using System.Collections;

public class PopUpEffects : MonoBehaviour 
{
	public IEnumerator OnEntryAnimation(e_GAME_UI_STATE nextState)
	{
		// Removes a tween still on the object, so it cannot keep moving the panel against the new
		// slide.
		if(this.GetComponent<iTween>())
			Destroy(this.GetComponent<iTween>());
		this.gameObject.transform.localPosition = new Vector3(-1500f, 0f, 0f);
		yield return new WaitForSeconds(0.2f);
		SoundManager.Instance.PlayAnimationEffect();
		iTween.MoveTo(this.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true, "delay", 0.0f));
		yield return new WaitForSeconds(0.25f);	
		StaticVariables.mGameState = nextState;
	}
	
	public IEnumerator OnExitAnimation()
	{
		iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(1500f, 0f, 0f), "time", 0.25f, "easetype", iTween.EaseType.easeInBack, "islocal", true, "delay", 0.0f));
		yield return new WaitForSeconds(0.25f);		
		SoundManager.Instance.PlayAnimationEffect();
		// Parked off-screen left, so the next entry starts from there.
		this.gameObject.transform.localPosition = new Vector3(-1500f, 0f, 0f);
		yield return new WaitForSeconds(0.1f);
		this.gameObject.SetActive(false);
	}
}
