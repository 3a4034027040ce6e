/*
 * Animates a menu title screen. On entry the pop-up objects are zeroed, an optional overlay fades
 * to half opacity, the title drops from 1500 units above into its scene position, and the pop-ups
 * scale in one by one. Exit runs the same steps in reverse and then deactivates the object. The
 * overlay fade is an iTween value tween that calls OnChnageVal by name on each update, so that
 * method must stay public under that name. Start must run before entry so the two stored title
 * positions are set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuTitleEffects : MonoBehaviour 
{
	public Image _Title;
	public Image _TransparentImg;
	public GameObject[] _PopUpAnimation;
	/// <summary>
	/// Private and never assigned, so the iTween delay of each pop-up is always 0.
	/// </summary>
	float delay;
	
	Vector3 _titleStartPos;
	Vector3 _titleOriginalPos;
	
	/// <summary>
	/// Only its alpha is ever set, so the overlay is tinted black at the tweened alpha.
	/// </summary>
	Color _col;
	
	void Start()
	{
		// The title slides in from above its place in the scene, and back out there.
		_titleOriginalPos = _Title.transform.localPosition;
		_titleStartPos = _titleOriginalPos + new Vector3(0f, 1500f, 0f);
	}
	
    void OnEnable()
    {

    }

	public IEnumerator OnEntryAnimation(e_MENU_STATE nextState)
	{
		StaticVariables.mMenuState = e_MENU_STATE.None;
		for(int i=0; i<_PopUpAnimation.Length; i++)
		{
			GameObject _obj = _PopUpAnimation[i];
			_obj.transform.localScale = Vector3.zero;
		}
		_Title.transform.localPosition = _titleStartPos;
		// Unity's object test skips the fade when no overlay image is assigned.
		if(_TransparentImg)
			iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "OnChnageVal", "onupdatetarget", this.gameObject));
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.35f);
		iTween.MoveTo(_Title.gameObject, iTween.Hash("position", _titleOriginalPos, "time", 0.5f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutElastic, "islocal", true));
		yield return new WaitForSeconds(0.35f);
		for(int i=0; i<_PopUpAnimation.Length; i++)
		{
			GameObject _obj = _PopUpAnimation[i];
			iTween.ScaleTo(_obj, iTween.Hash("scale", Vector3.one, "time", 0.2f, "delay", delay, "easetype", iTween.EaseType.easeOutElastic, "islocal", true));
			yield return new WaitForSeconds(0.1f);			
		}
		yield return new WaitForSeconds(0.1f);
		StaticVariables.mMenuState = nextState;
	}
	
	/// <summary>
	/// Receives each value between the tween's from and to, for example 0 rising to 0.5 over 0.5 s
	/// on entry, and applies it as the overlay alpha.
	/// </summary>
	public void OnChnageVal(float val)
	{
		_col.a = val;
		_TransparentImg.color = _col;
	}
	
	public IEnumerator OnExitAnimation()
	{
		for(int i=_PopUpAnimation.Length-1; i >=0; i--)
		{
			GameObject _obj = _PopUpAnimation[i];
			iTween.ScaleTo(_obj, iTween.Hash("scale", Vector3.zero, "time", 0.1f, "easetype", iTween.EaseType.easeInElastic, "islocal", true));
			yield return new WaitForSeconds(0.05f);			
		}
		iTween.MoveTo(_Title.gameObject, iTween.Hash("position", _titleStartPos, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.easeOutElastic, "islocal", true));
		yield return new WaitForSeconds(0.05f);
		if(_TransparentImg)
			iTween.ValueTo(this.gameObject, iTween.Hash("from", 0.5f, "to", 0.0f, "time", 0.1f, "easetype", iTween.EaseType.linear, "onupdate", "OnChnageVal", "onupdatetarget", this.gameObject));
		yield return new WaitForSeconds(0.1f);
		// The object is switched off at the end of exit, so it must be activated again before
		// OnEntryAnimation can be started on it.
		this.gameObject.SetActive(false);
	}
}
