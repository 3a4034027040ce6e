/*
 * Each time the object is enabled, after 3 s plus delayTime, it starts an endless punch-scale of
 * changeAmount lasting twice totalTime.
 */
using UnityEngine;
using System.Collections;

public class ButtonPingpong : MonoBehaviour
{
	[SerializeField]
	private bool isLocal;
	
	[SerializeField]
	private float changeAmount = 0.1f;
	
	[SerializeField]
	private float totalTime = 0.25f; 

	[SerializeField]
	private float delayTime = 0.25f; 

	IEnumerator _delayedStart;
	
	void OnEnable()
	{
		Invoke("InvokeMenthed" , 3);
	}

	IEnumerator StartWithDelay()
	{
		yield return new WaitForSeconds(delayTime);
		
		iTween.PunchScale(gameObject , iTween.Hash("amount" , Vector3.one * changeAmount , "time" , totalTime * 2 , "islocal" , true , "looptype" , iTween.LoopType.loop));
	}

	/// <summary>
	/// Stopping the previous coroutine keeps only one pending start; a punch tween that has already
	/// started keeps running.
	/// </summary>
	void InvokeMenthed()
	{
		if(_delayedStart != null)
		{
			StopCoroutine(_delayedStart);
		}

		_delayedStart = StartWithDelay();
		StartCoroutine(_delayedStart);
	}
}
