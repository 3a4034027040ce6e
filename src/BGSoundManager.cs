/*
 * Single looping background-music player that survives scene loads and adds its own AudioSource in
 * Awake.
 */
using UnityEngine;

public class BGSoundManager : MonoBehaviour
{
	private static BGSoundManager _instance;

	/// <summary>
	/// Returns the cached instance, otherwise an existing one in the scene, otherwise a newly
	/// created GameObject carrying one.
	/// </summary>
	public static BGSoundManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<BGSoundManager>();
			}

			if(_instance == null)
			{
				GameObject musicObject = new GameObject("BGSoundManager");

				_instance = musicObject.AddComponent<BGSoundManager>();
			}

			return _instance;
		}

	}
	
	void Awake()
	{
		if(!gameObject.GetComponent<AudioSource>())
		{
			gameObject.AddComponent<AudioSource>();
		}
		
		DontDestroyOnLoad(this);
	}
	
	public void PlayAudioClip(AudioClip audioClip)
	{
		if(gameObject.GetComponent<AudioSource>().isPlaying)
		{
			gameObject.GetComponent<AudioSource>().Stop();
		}
		
		gameObject.GetComponent<AudioSource>().clip = audioClip;
		
		gameObject.GetComponent<AudioSource>().loop = true;
		
		gameObject.GetComponent<AudioSource>().Play();
	}
	
	public void StopPlaying()
	{
		if(gameObject.GetComponent<AudioSource>().isPlaying)
		{
			gameObject.GetComponent<AudioSource>().Stop();
		}
	}
	
	/// <summary>
	/// percent is on a 0 to 100 scale: 50 gives a volume of 0.5.
	/// </summary>
	public void SetVolume(float percent)
	{
		gameObject.GetComponent<AudioSource>().volume = percent * 0.01f;
	}
}
