/*
 * Plays an intro flythrough in which the camera is parented to each of positions in turn, reset to
 * its local origin and slid 10 units along x over six seconds (the opposite way at index 1). The
 * fade overlay clears at each start and darkens to half after five seconds. After the last
 * position it disables the camera and clears the fade.
 */
using UnityEngine;

public class IntroCam : MonoBehaviour {
	public Transform[] positions;
	public GameObject introCamera;
	int selectedNum;
	// Use this for initialization
	void Start () {
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(0.5f,0.1f);
		SetIntro(0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void SetIntro (int number)
	{
		iTween.CameraFadeTo(0f,0.5f);
		selectedNum = number;
		introCamera.transform.parent = positions [number].transform;
		introCamera.transform.localPosition = Vector3.zero;
		introCamera.transform.localEulerAngles = Vector3.zero;
		Invoke("After",5);
		if(number != 1)
		{
			iTween.MoveAdd(introCamera, iTween.Hash("x",10,"time",6,"oncomplete","OnCompleteTween","oncompletetarget",gameObject,"easeType",iTween.EaseType.linear));
		}
		else
		{
			iTween.MoveAdd(introCamera, iTween.Hash("x",-10,"time",6,"oncomplete","OnCompleteTween","oncompletetarget",gameObject,"easeType",iTween.EaseType.linear));
		}
	}
	void After()
	{
		iTween.CameraFadeTo(0.5f,0.5f);
		
	}

	void OnCompleteTween()
	{
		
		if(selectedNum < positions.Length-1)
		{
		selectedNum++;
		SetIntro(selectedNum);
		}
		else
		{
			introCamera.SetActive(false);
			iTween.CameraFadeTo(0,0.5f);
		}
	}
}
