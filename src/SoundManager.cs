/*
 * Acts as the central audio point. It keeps a static Instance while enabled, restores the saved
 * mute setting on Awake, starts background music through BGSoundManager, and plays every menu,
 * game and animal effect as a one-shot on the shared _BtnSource. Muting sets the global
 * AudioListener volume, so it silences every source at once. The toggle stores 1 or 0 under
 * _sSoundStatus and swaps the button sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour 
{
	/// <summary>
	/// Assigned in OnEnable and cleared in OnDisable, so it is null while the component is
	/// disabled.
	/// </summary>
	public static SoundManager Instance = null;

    public Image _SoundBtn;
    /// <summary>
    /// Index 0 is shown while sound is on, index 1 while it is off.
    /// </summary>
    public Sprite[] _OnOff;

	/// <summary>
	/// Passed unchanged to BGSoundManager.SetVolume, whose method decides the meaning of the value.
	/// </summary>
	public float VolumeForBGClip= 75f;

	[Header ("BG SOUNDS :")]
	public AudioClip 	_BGClip;

	
	[Header ("MENU EFFECTS :")]
	
	public AudioSource 	_BtnSource;
	public AudioClip	_BtnEffects;
	public AudioClip 	_TitleEffect;
	public AudioClip	_AnimationSliderEffect;
	public AudioClip 	_StarEffects;

	[Header ("PLAY AREA EFFECTS:")]

	public AudioClip 	_LeftLegClip;
	public AudioClip 	_RightLegClip;
	public AudioClip 	_CollectBowClip;
	public AudioClip 	_ArrowHitClip;
	public AudioClip 	_ArrowRelaseClip;

    public AudioClip    _LF;
    public AudioClip    _LC;

    public AudioClip[]  _WolfClips;
	public AudioClip[]  _GoatClips;
	public AudioClip[]  _ElephantClips;
	public AudioClip[]  _LionClips;
	public AudioClip[]  _BearClips;
	public AudioClip[]  _ZebraClips;
    public AudioClip[]  _ZombieClip;

	void OnEnable()
	{
		Instance = this;
	}

	void OnDisable()
	{
		Instance = null;
	}


	void Awake()
	{
		// On first run the setting defaults to sound on.
		if(!PlayerPrefs.HasKey(StaticVariables._sSoundStatus))
			PlayerPrefs.SetInt(StaticVariables._sSoundStatus, 1);

		// Silences everything until the saved setting is applied by the next call.
		AudioListener.volume = 0f;
		
		SetSoundsBasedOnState();

		PlayBGSound();

    }

    void PlayBGSound()
    {
        if(_BGClip != null)
        {
            BGSoundManager.Instance.PlayAudioClip(_BGClip);
            BGSoundManager.Instance.SetVolume(VolumeForBGClip);
        }
    }
	
	public void SetSoundsBasedOnState()
	{
		if(PlayerPrefs.GetInt(StaticVariables._sSoundStatus) == 1)
		{
			// The on/off icon is set on the button's first child, not on the button's own image.
			if(_SoundBtn)
            	_SoundBtn.transform.GetChild(0).GetComponent<Image>().sprite = _OnOff[0];
			AudioListener.volume = 1f;
		}
		else
		{
			AudioListener.volume = 0f;
			if(_SoundBtn)
            	_SoundBtn.transform.GetChild(0).GetComponent<Image>().sprite = _OnOff[1];
        }
    }
	
	public void OnSoundButtonClick()
	{
        // Flips 1 to 0 and 0 to 1; any other stored value is left as it is, and
        // SetSoundsBasedOnState treats it as off.
        if(PlayerPrefs.GetInt(StaticVariables._sSoundStatus) == 1)
		{
			PlayerPrefs.SetInt(StaticVariables._sSoundStatus, 0);
        }
        else if(PlayerPrefs.GetInt(StaticVariables._sSoundStatus) == 0)
        {
			PlayerPrefs.SetInt(StaticVariables._sSoundStatus, 1);
        }
        SetSoundsBasedOnState();
    }

    #region MENU_EFFECTS
    public void PlayBtnEffects()
	{
		// PlayOneShot lets effects overlap on one source without cutting each other off.
		_BtnSource.PlayOneShot(_BtnEffects);
	}
	
	public void PlayTitleEffect()
	{
		_BtnSource.PlayOneShot(_TitleEffect);
	}
	
	public void PlayAnimationEffect()
	{
		_BtnSource.PlayOneShot(_AnimationSliderEffect);
	}

	#endregion
	
	#region GAME_EFFECT
	public void PlayLeftLegEffect()
	{
		_BtnSource.PlayOneShot(_LeftLegClip);
	}

	public void PlayRightLegEffect()
	{
		_BtnSource.PlayOneShot(_RightLegClip);
	}

    public void PlayLCEffevt()
    {
        _BtnSource.PlayOneShot(_LC);
    }

    public void PlayLFEffect()
    {
        _BtnSource.PlayOneShot(_LF);
    }

    public void PlayCollectBowEffect()
	{
		_BtnSource.PlayOneShot(_CollectBowClip);
	}
	
	public void PlayArrowHitEffect()
	{
		_BtnSource.PlayOneShot(_ArrowHitClip);
	}
	
	public void PlayArrowReleaseEffect()
	{
		_BtnSource.PlayOneShot(_ArrowRelaseClip);
	}
	#endregion
	
	public void PlayLevelStarsEffects()
	{
		_BtnSource.PlayOneShot(_StarEffects);
	}


	#region ANIMALS_SOUND

	/// <summary>
	/// Plays a random clip for the given type. Random.Range with int bounds excludes the upper
	/// bound, so i runs from 0 to Length-1. An empty array returns silently, and any type without a
	/// case plays nothing.
	/// </summary>
	public void AnimalSound(eENEMY_TYPE mType)
	{
        int i = 0;
        switch(mType)
		{
			case eENEMY_TYPE.Bear:
				if(_BearClips.Length<=0)
					return;
				i = Random.Range(0, _BearClips.Length);
				_BtnSource.PlayOneShot(_BearClips[i]);
				break;

            case eENEMY_TYPE.Elephant:
                if (_ElephantClips.Length <= 0)
                    return;
                i = Random.Range(0, _ElephantClips.Length);
                _BtnSource.PlayOneShot(_ElephantClips[i]);
                break;

            case eENEMY_TYPE.Goat:
                if (_GoatClips.Length <= 0)
                    return;
                i = Random.Range(0, _GoatClips.Length);
                _BtnSource.PlayOneShot(_GoatClips[i]);
                break;

            case eENEMY_TYPE.Lion:
                if (_LionClips.Length <= 0)
                    return;
                i = Random.Range(0, _LionClips.Length);
                _BtnSource.PlayOneShot(_LionClips[i]);
                break;

            // Sheep reuses the goat clips.
            case eENEMY_TYPE.Sheep:
                if (_GoatClips.Length <= 0)
                    return;
                i = Random.Range(0, _GoatClips.Length);
                _BtnSource.PlayOneShot(_GoatClips[i]);
                break;

            case eENEMY_TYPE.Wolf:
                if (_WolfClips.Length <= 0)
                    return;
                i = Random.Range(0, _WolfClips.Length);
                _BtnSource.PlayOneShot(_WolfClips[i]);
                break;

            case eENEMY_TYPE.Zebra:
                if (_ZebraClips.Length <= 0)
                    return;
                i = Random.Range(0, _ZebraClips.Length);
                _BtnSource.PlayOneShot(_ZebraClips[i]);
                break;
		}
	}

    /// <summary>
    /// Uses the same random pick as AnimalSound, over the zombie clips.
    /// </summary>
    public void PlayZombieEffect()
    {
        if (_ZombieClip.Length <= 0)
            return ;
        int i = Random.Range(0, _ZombieClip.Length);
        _BtnSource.PlayOneShot(_ZombieClip[i]);
    }

	#endregion
}
