/*
 * Plays entry and exit animations for a menu panel in one of two styles, chosen by
 * isMenuAnimation. In the first style, a title and a set of pop-up children scale in with elastic
 * and bounce easing. In the second, the whole panel slides in from the left and out to the right.
 * Both are coroutines whose waits roughly match the iTween durations, so they must be started with
 * StartCoroutine. Entry writes nextState into StaticVariables.mMenuState only after its animation,
 * and skips the write when nextState is None.
 */
using UnityEngine;
using System.Collections;

public class MenuPopUpEffects : MonoBehaviour
{
	/// <summary>
	/// True selects the scale-in style and false the slide style, in both coroutines.
	/// </summary>
	public bool isMenuAnimation = false;
	public GameObject m_Title;
	public GameObject[] PopUpObjects;
	public GameObject[] MoveObjects;
	
	public IEnumerator OnEntryAnimation(e_MENU_STATE nextState)
	{
		if(isMenuAnimation)
		{
			// The title is hidden and the children are zeroed before the short wait, so nothing
			// shows at full size for a frame before the tweens start.
			m_Title.transform.localScale = Vector3.one*1.0f;
			m_Title.SetActive(false);
			for(int i=0; i<PopUpObjects.Length; i++)
			{
				PopUpObjects[i].transform.transform.localScale = Vector3.zero;
			}
			yield return new WaitForSeconds(0.05f);
			// Clears any offset left on the panel by the slide style.
			this.transform.localPosition = Vector3.zero;
			m_Title.SetActive(true);
			SoundManager.Instance.PlayTitleEffect();
			iTween.ScaleTo(m_Title, iTween.Hash("Scale", Vector3.one, "time", 1.0f, "easetype", iTween.EaseType.easeOutElastic));
			yield return new WaitForSeconds(0.6f);
			for(int i=0; i<PopUpObjects.Length; i++)
			{
				iTween.ScaleTo(PopUpObjects[i], iTween.Hash("Scale", Vector3.one, "time", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
				// Children pop one at a time, each starting 0.15 s after the previous one.
				yield return new WaitForSeconds(0.15f);
			}
			yield return new WaitForSeconds(0.1f);
			if(nextState != e_MENU_STATE.None)
				StaticVariables.mMenuState = nextState;
		}
		else
		{
			// Starts off-screen left so the tween to zero slides the panel in.
			this.gameObject.transform.localPosition = new Vector3(-1500f, 0f, 0f);
			yield return new WaitForSeconds(0.1f);
			SoundManager.Instance.PlayAnimationEffect();
			iTween.MoveTo(this.gameObject, iTween.Hash("position", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "islocal", true, "delay", 0.0f));
			yield return new WaitForSeconds(0.5f);
			if(nextState != e_MENU_STATE.None)
				StaticVariables.mMenuState = nextState;
		}
	}
	
	public IEnumerator OnExitAnimation()
	{
		if(isMenuAnimation)
		{
			// Runs in reverse, so the last child to pop in is the first to shrink.
			for(int i=PopUpObjects.Length-1; i >=0; i--)
			{
				iTween.ScaleTo(PopUpObjects[i], iTween.Hash("Scale", Vector3.zero, "time", 0.15f, "easetype", iTween.EaseType.easeInQuart));
				yield return new WaitForSeconds(0.05f);
			}
			yield return new WaitForSeconds(0.05f);
			m_Title.SetActive(true);
			iTween.ScaleTo(m_Title, iTween.Hash("Scale", Vector3.zero, "time", 0.35f, "easetype", iTween.EaseType.easeOutElastic));
			yield return new WaitForSeconds(0.2f);
		}
		else if(isMenuAnimation == false)
		{
			SoundManager.Instance.PlayAnimationEffect();
			iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(1500f, 0f, 0f), "time", 0.25f, "easetype", iTween.EaseType.easeInBack, "islocal", true, "delay", 0.0f));
			yield return new WaitForSeconds(0.25f);
			// After sliding out to the right, the panel is parked off-screen left, where the next
			// slide entry begins.
			this.gameObject.transform.localPosition = new Vector3(-1500f, 0f, 0f);
			yield return new WaitForSeconds(0.05f);
		}
	}
}
