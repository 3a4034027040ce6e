/*
 * Spawns a set number of zombies from this point through ZombieManager, spaced by timers that
 * advance only while StaticVariables._bISCharacterInFPS is true. Each spawn plays an optional
 * shake or shutter tween on a linked object and an optional particle effect, then passes a fresh
 * ZombieCharacteristics, so every zombie counts down its own idle and walk times; the waypoint
 * array is shared by reference.
 */
using UnityEngine;

public class ZombieGenerationPointController : MonoBehaviour
{

    /// <summary>
    /// Decremented before the spawn, so 0 or 1 both still yield exactly one zombie.
    /// </summary>
    public int i_TotalZombiesToCreate = 0;
    public float f_RandomDelayForWalkTime = 0f;

    private float _fTimer = 0;
    
    [HeaderAttribute("Zombie Animation Objects :")]
    public eZombieCreateObjectAnimation _ZombieCreateObjAnimationType;
    public GameObject _ZombieCreatePointObj;
    
    public GameObject _ZombieCreateParticle;

    [HeaderAttribute("Zombie Properties :")]
    public ZombieCharacteristics mZombieCharacteristics;
    private ZombieCharacteristics _spawnCharacteristics;

    [HeaderAttribute("Shutter Open Timer :")]
    public float _fShutterOpenTime;
    public float _fShutterCloseDelay;

    public float f_InitialDelaytime = 1.0f;
    public float f_DelayBetweenZombies = 1.0f;

    private bool isCreateZombie = true;

    public enum eZombieCreateObjectAnimation
    {
        None,
        BrokenSlapShakeMove,
        ShutterOpen
    }

    // Use this for initialization
    void Start()
    {
        _spawnCharacteristics = new ZombieCharacteristics();
        _spawnCharacteristics._fIdleTime = mZombieCharacteristics._fIdleTime;
        _spawnCharacteristics.mZombieFunctioningType = mZombieCharacteristics.mZombieFunctioningType;
    }

    // Update is called once per frame
    void Update()
    {
        if (isCreateZombie && StaticVariables._bISCharacterInFPS)
        {
            _fTimer = _fTimer + Time.deltaTime;
            // The first spawn waits f_InitialDelaytime; zeroing it afterwards switches the test to
            // f_DelayBetweenZombies, and an initial delay of 0 uses that delay from the start.
            // With an initial delay of 1 and a delay of 2, spawns come at about 1 s, 3 s and 5 s.
            if (f_InitialDelaytime != 0 && f_InitialDelaytime < _fTimer || f_DelayBetweenZombies < _fTimer && f_InitialDelaytime == 0)
            {
                _fTimer = 0;
                f_InitialDelaytime = 0;
                i_TotalZombiesToCreate--;
                if (i_TotalZombiesToCreate <= 0)
                {
                    isCreateZombie = false;
                }
                
                SetAnimationWhileCreatingObject();
                CreateZombieParticle(this.gameObject.transform.position);
                _spawnCharacteristics = new ZombieCharacteristics();
                _spawnCharacteristics._fIdleTime = mZombieCharacteristics._fIdleTime;
                // Each zombie gets its own random extra of 0 to f_RandomDelayForWalkTime, so
                // zombies from one point change gait at different moments.
                _spawnCharacteristics._fWalkTime = mZombieCharacteristics._fWalkTime + Random.Range(0.0f, f_RandomDelayForWalkTime);
                _spawnCharacteristics.mZombieFunctioningType = mZombieCharacteristics.mZombieFunctioningType;
                _spawnCharacteristics.mPathFollowArray = mZombieCharacteristics.mPathFollowArray;
                ZombieManager.Instance.CreateZombie(this.gameObject, _spawnCharacteristics);
            }
        }
    }

    private void SetAnimationWhileCreatingObject()
    {
        // With no linked object the spawn goes ahead without a tween.
        if (_ZombieCreatePointObj == null)
        {
            return;
        }

        switch (_ZombieCreateObjAnimationType)
        {
            case eZombieCreateObjectAnimation.BrokenSlapShakeMove :
                iTween.ShakePosition(_ZombieCreatePointObj,iTween.Hash("amount",new Vector3(1.0f,0f,0.5f),"time",.5f,"islocal",false));
                iTween.ShakeRotation(_ZombieCreatePointObj,iTween.Hash("amount",new Vector3(10.0f,10.0f,10.0f),"time",0.5f,"islocal",true));
                break;
            case eZombieCreateObjectAnimation.ShutterOpen :
                // The shutter scales Y to 0 over _fShutterOpenTime and then, after that time plus
                // _fShutterCloseDelay, back to one over the same time; an open time of 0.5 and a
                // delay of 1 close it from 1.5 s to 2 s.
                iTween.ScaleTo(_ZombieCreatePointObj,iTween.Hash("scale",new Vector3(1.0f,0f,1.0f),"time",_fShutterOpenTime,"islocal",true));
                iTween.ScaleTo(_ZombieCreatePointObj,iTween.Hash("scale",Vector3.one,"delay",_fShutterOpenTime+_fShutterCloseDelay,"time",_fShutterOpenTime,"islocal",true));
                break;
        }

    }

    private void CreateZombieParticle(Vector3 pos)
    {
        if (_ZombieCreateParticle==null)
        {
            return;
        }
        
        Instantiate(_ZombieCreateParticle, pos, Quaternion.identity);
    }
}
