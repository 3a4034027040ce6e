/*
 * Gives a UI image a quick shrink-and-bounce when pressed, and offers a tweened fill of its
 * fillAmount.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;


public class ButtonClickEffect : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	Image _img;

	void Start()
	{
		_img = GetComponent<Image>();
	}

	/// <summary>
	/// Does nothing until it is iterated, for example by StartCoroutine; the tween then reports
	/// each value to changeVal, whose name must match the "onupdate" string.
	/// </summary>
	public IEnumerator FillEffect(float fromVal , float to , float time , float delay , iTween.EaseType _ease)
	{
		if(_img)
		{
			iTween.ValueTo(gameObject , iTween.Hash("from" , fromVal , "to" , to , "time" , time , "easetype" , _ease, "onupdate", "changeVal" , "onupdatetarget" , this.gameObject ));

		}


		yield return new WaitForEndOfFrame();
	}

	public void changeVal(float val)
	{
		_img.fillAmount = val;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// Skipped while any tween is already on the object, or when its image ignores raycasts,
		// such as a disabled play button.
		if(gameObject.GetComponent<iTween>() || !GetComponent<Image>().raycastTarget)
		{
			return;
		}

		// Shrinks to 0.75 over 0.15 s, then the second tween, delayed 0.15 s, springs back to full
		// size, about 0.4 s in total.
		iTween.ScaleTo(gameObject , iTween.Hash("scale" , new Vector3(0.75f , 0.75f , 0.75f) ,  "time" , 0.15f,  "delay" , 0f , "easetype" , iTween.EaseType.linear));
		iTween.ScaleTo(gameObject , iTween.Hash("scale" , Vector3.one ,  "time" , 0.25f , "delay" , 0.15f  , "easetype" , iTween.EaseType.easeOutBack));
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
	}

}
