/*
 * Resolves an arrow strike on a target. TargetHitName removes the arrow's Rigidbody, parents the
 * arrow to the struck object, then branches on StaticVariables._iSelectedWorld. World 1 picks a
 * reaction by object name, world 2 by collider name on an animal, and world 3 by the Target tag on
 * a zombie. The effect helpers read the target and arrow that TargetHitName stores in mg_targetHit
 * and mg_arrow, so they only work after that call for the same hit. Most branches end in
 * CallGameManager, which reports the hit to GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Handles an arrow hitting a target and applies the effect for the selected world.
/// </summary>
public class TargetHitManager : MonoBehaviour 
{
    /// <summary>
    /// Set in OnEnable only while it is empty, and cleared in OnDisable.
    /// </summary>
    public static TargetHitManager staticscript_hitManager;
	 public GameObject mg_Woodeffect;
	 public GameObject mg_potEffect;
	 public GameObject mg_BloodEffect;
	 public Vector3 mv_offSetValue;
	 [HideInInspector]
	 public Collider[] mCol_target;
	 [HideInInspector]
	 public GameObject mg_targetHit;
	 [HideInInspector]
	 public GameObject mg_arrow;
	 [HideInInspector]
	 public GameObject mg_parentObj;
	 [HideInInspector]
	 public GameObject mg_effectParent;

    /// <summary>
    /// The hit area passed to InGameLevelsManager in CallGameManager. Each world 2 case sets it
    /// before calling CallGameManager, and it keeps its last value between hits.
    /// </summary>
    private eENEMY_HIT_AREA _HitAnimalArea = eENEMY_HIT_AREA.Normal;

    /// <summary>
    /// Filled by ForestTheme_HitAnimals and read by CallGameManager in world 2, so the animal
    /// lookup must run first.
    /// </summary>
    private EnemyAI _HitAnimalsScr;

	void OnEnable()
	{
        if (staticscript_hitManager == null) { staticscript_hitManager = this; }
	}

    void OnDisable()
    {
        if (staticscript_hitManager != null) { staticscript_hitManager = null; }
    }

    // Use this for initialization
    void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void TargetHitName(GameObject hitTarget, GameObject arrowObj)
	{
		// Keeps only the text before the first space, so a copy named "Pot (2)" becomes "Pot" and
		// matches the switch below. The object stays renamed.
		string[] nameParts = hitTarget.name.Split(' ');
		hitTarget.name = nameParts[0];
		Debug.Log (hitTarget.name);
		// Without its Rigidbody the arrow no longer moves under physics, so it stays where it
		// struck once it is parented below.
		Destroy(arrowObj.GetComponent<Rigidbody>());
        SoundManager.Instance.PlayArrowHitEffect();
		mg_targetHit = hitTarget;
		mg_arrow = arrowObj;
		// As a child, the arrow follows the target and is destroyed along with it in PotEffect and
		// AddForceToTarget.
		arrowObj.transform.parent = hitTarget.transform;

        if (StaticVariables._iSelectedWorld == 1)
        {
            if (AncientMapHandler.Instance)
            {
                AncientMapHandler.Instance.CheckForDestroyedObjects(hitTarget);
            }

			// Names not listed fall to default and get no effect and no level progress.
			// RevealTarget and OpenWheelDoor only call their own component and never reach
			// CallGameManager.
			switch (hitTarget.name) 
			{
			case "RevealTarget":

                hitTarget.GetComponent<RevealTargetShot> ().ShowTarget ();

				break;
            
            case "OpenWheelDoor":

                hitTarget.GetComponent<OpenWheelDoor>().OpenDoor();

                break;

			case "Target":
				PotEffect ();
                CallGameManager();
				break;

			case "SmallTrgt":
				PotEffect ();

                // DoublePendulum.ChangeState gets true for the small target and false for the
                // large one.
                hitTarget.transform.GetComponentInParent<DoublePendulum> ().ChangeState (true);

                CallGameManager();

				break;
			
			case "LargeTrgt":
				PotEffect ();

				hitTarget.transform.GetComponentInParent<DoublePendulum> ().ChangeState (false);

                CallGameManager();

				break;

            case "SwingPot":
				
				// Stops the parent's swing before PotEffect hides the pot.
				hitTarget.transform.parent.GetComponent<PotSwing>().SwingOff ();	
				PotEffect ();

                CallGameManager();

				break;

			case "StatueFull":

				// Disabling the collider first keeps later arrows from hitting the statue again
				// while it falls.
				hitTarget.GetComponent<Collider> ().enabled = false;

				DustEffect ();
				FallAnimation ();
                
                CallGameManager();

				break;

			case "StatueHalf":
			case "HalfStatue":

				DustEffect ();
				AddForceToTarget ();

                CallGameManager();

				break;

			case "iTweenStatue":
				
				hitTarget.GetComponent<Collider> ().enabled = false;
				hitTarget.GetComponentInParent<SimpleTargetAnim> ().StopItween ();
				FallAnimation ();
                
                CallGameManager();

				break;

			case "PotChild":
					
				hitTarget.GetComponent<Collider> ().enabled = false;
				hitTarget.transform.parent.gameObject.GetComponent<Collider> ().enabled = false;
                
                CallGameManager();

				break;

			case "Kite":

				hitTarget.GetComponent<Collider> ().enabled = false;
				AnimationStop ();
                
				if(mCol_target != null)
				{
					mCol_target = null;
				}
				// Collects every collider on the kite's parent. AddForceToTarget then detaches the
				// kite itself, and RemoveColliderGroup disables the collected colliders five
				// seconds later.
				mCol_target = hitTarget.transform.parent.gameObject.GetComponents<Collider>();
				AnimationStop ();
				AddForceToTarget ();

				// Each kite's own colliders go, even when a second kite is hit within five seconds.
				StartCoroutine (RemoveColliderGroup (mCol_target));
                
                CallGameManager();

				break;

			case "PotLarge":

				DustEffect ();
				AddForceToTarget ();
                
                CallGameManager();

				break;

			case "PotSmall":

				hitTarget.GetComponent<Collider>().enabled = false;

				PotEffect ();
                
                CallGameManager();

				break;

			case "PotMed_1":

				hitTarget.GetComponent<Collider>().enabled = false;

				PotEffect ();
                
                CallGameManager();

				break;

			case "PotMed_2":

				hitTarget.GetComponent<Collider>().enabled = false;

				PotEffect ();
                
                CallGameManager();

				break;

			case "Pot":

				hitTarget.GetComponent<Collider>().enabled = false;

				PotEffect ();
                
                CallGameManager();

				break;

			case "Theme2_Obs1":

				hitTarget.GetComponent<Collider>().enabled = false;	
				PotEffect ();
                
                CallGameManager();

				break;

			case "Theme2_Obs2":

				hitTarget.GetComponent<Collider>().enabled = false;

				PotEffect ();
                
                CallGameManager();

				break;

			default:
				break;
			}

		}
        else if (StaticVariables._iSelectedWorld == 2)
        {
            Debug.Log(hitTarget.name);
            // Only Head, LegCollider and BodyCollider score. Head shots report
            // eENEMY_HIT_AREA.Head and the other two report Normal.
            switch (hitTarget.name)
            {
                case "Head":

                    if (UIHandler.Instance)
                    {
                        UIHandler.Instance.onAnimalHit(hitTarget.transform.position, "Head Shot");
                    }

                    // Must run before CallGameManager, which reads the animal that this call
                    // stores in _HitAnimalsScr.
                    ForestTheme_HitAnimals();

                    BloodEffect();
                    
                    _HitAnimalArea = eENEMY_HIT_AREA.Head;

                    CallGameManager();

                    break;

                case "LegCollider":

                    if (UIHandler.Instance)
                    {
                        UIHandler.Instance.onAnimalHit(hitTarget.transform.position, "Body Shot");
                    }

                    ForestTheme_HitAnimals();

                    BloodEffect();

                    _HitAnimalArea = eENEMY_HIT_AREA.Normal;

                    CallGameManager();

                    break;

                case "BodyCollider":

                    if (UIHandler.Instance)
                    {
                        UIHandler.Instance.onAnimalHit(hitTarget.transform.position, "Body Shot");
                    }

                    ForestTheme_HitAnimals();

                    BloodEffect();

                    _HitAnimalArea = eENEMY_HIT_AREA.Normal;

                    CallGameManager();

                    break;
            }

            // Runs after every world 2 hit, even when the name matched no case, and hides this
            // hit's arrow even when another arrow hits within the delay.
            StartCoroutine(DisableArrowAfterDelayForForest(arrowObj));
        }
        else if (StaticVariables._iSelectedWorld == 3)
        {
            // Only objects tagged Target count. The ZombieController is looked for on the hit
            // object first, then on the hierarchy root, and it is set to Dead if found.
            if (hitTarget.tag == "Target")
            {
                BloodEffect();

                CallGameManager();

                if (hitTarget.GetComponent<ZombieController>())
                {
                    hitTarget.GetComponent<ZombieController>().changeState(ZombieState.Dead);
                }
                else
                {
                    GameObject rootObj = hitTarget.transform.root.gameObject;

                    if (rootObj)
                    {
                        if (rootObj.GetComponent<ZombieController>())
                        {
                            rootObj.GetComponent<ZombieController>().changeState(ZombieState.Dead);
                        }
                    }
                }
            }
        }
    }

    IEnumerator DisableArrowAfterDelayForForest(GameObject _arrow)
    {
        // After a 0.1 second wait, the arrow's _ArrowObj is hidden. The arrow object itself stays
        // parented to the animal.
        yield return new WaitForSeconds(0.1f);
        _arrow.GetComponent<Arrow>()._ArrowObj.SetActive(false);
    }

    void ForestTheme_HitAnimals()
    {
        _HitAnimalsScr = null;

        // Walks up from the hit collider to the nearest object that carries EnemyAI.
        GameObject hitObj = mg_targetHit.GetComponentInParent<EnemyAI>().gameObject;

        if (hitObj)
        {
            _HitAnimalsScr = hitObj.GetComponent<EnemyAI>();

            _HitAnimalsScr.OnDeathChangeProperties();
          
            // Each hit adds another DestroyAfterDelay component to the parent of the EnemyAI
            // object.
            hitObj.transform.parent.gameObject.AddComponent<DestroyAfterDelay>();
        }
        else
        {
            Debug.Log("OBJ NOT FOUND ____");
        }
    }

	public void CallGameManager()
	{
        // In world 2 the level manager can reject the hit. When OnHitWithAnimals returns false,
        // the level target is not advanced.
        if (StaticVariables._iSelectedWorld == 2 && InGameLevelsManager.Instance)
        {
            if (!InGameLevelsManager.Instance.OnHitWithAnimals(_HitAnimalsScr.gameObject, _HitAnimalArea)) { return; }
        }

		GameManager._manager.SetFinishedLevelTarget ();
	}

	public IEnumerator RemoveColliderGroup(Collider[] _colliders)
	{
		// Waits five seconds, then disables each collider in the array it was given, not whatever
		// mCol_target holds by that time.
		yield return new WaitForSeconds (5);
		for (int i = 0; i < _colliders.Length; i++) 
		{
			_colliders[i].enabled = false;
		}
	}

	public void FallAnimation()
	{
		mg_parentObj = mg_targetHit.transform.parent.gameObject;
		// Rotates the target's parent to 270 degrees on X over one second with an ease-in sine
		// curve, so the whole parent tips over.
		iTween.RotateTo (mg_parentObj, iTween.Hash ("x", 270, "time", 1, "easetype", iTween.EaseType.easeInSine));
	}

	public void AddForceToTarget()
	{
		// Detaching the target lets its Rigidbody move it alone. The impulse of 2 pushes it
		// backward along its forward axis, and the target, with the arrow under it, is destroyed
		// three seconds later.
		mg_targetHit.transform.parent = null;
		if (mg_targetHit.GetComponent<Rigidbody>() == null) 
		{
			mg_targetHit.AddComponent<Rigidbody>();
		}
		
		Rigidbody rb = mg_targetHit.GetComponent<Rigidbody>();
		rb.AddForce(-mg_targetHit.transform.forward * 2,ForceMode.Impulse);
		Destroy(mg_targetHit,3);
	}

	public void PotEffect()
	{
		// The pot effect spawns at the target's position with no rotation. The target and the
		// arrow are hidden at once, and the target is destroyed five seconds later.
		Instantiate(mg_potEffect,mg_targetHit.transform.position,Quaternion.identity);
		mg_targetHit.SetActive(false);
		mg_arrow.SetActive(false);

        Destroy(mg_targetHit,5);
	}

	public void DustEffect()
	{
		// Overwrites the shared offset with (0,0,1). BloodEffect uses whatever mv_offSetValue
		// holds, so after a DustEffect call, blood also sits one unit along local Z.
		mv_offSetValue = Vector3.forward;
		// The dust is parented to the arrow and placed one unit along the arrow's local Z axis.
		mg_effectParent = Instantiate (mg_Woodeffect,mv_offSetValue,mg_arrow.transform.rotation);
		mg_effectParent.transform.parent = mg_arrow.transform;
		mg_effectParent.transform.localPosition = mv_offSetValue;
	}

	public void BloodEffect()
	{
		// The blood takes the arrow's rotation but is parented to the target, at mv_offSetValue in
		// the target's local space.
		mg_effectParent = Instantiate (mg_BloodEffect,mv_offSetValue,mg_arrow.transform.rotation);
		mg_effectParent.transform.parent = mg_targetHit.transform;
		mg_effectParent.transform.localPosition = mv_offSetValue;
	}

	public void ColliderRemoveDelay()
	{
		// Disables only the first Collider component found on the stored target.
		mg_targetHit.GetComponent<Collider>().enabled = false;
	}

	public void AnimationStop()
	{
		// With its Animator disabled, the target stops animating in its current pose.
		mg_targetHit.GetComponent<Animator>().enabled = false;
	}
}
