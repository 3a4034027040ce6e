/*
 * Sets up the selected level when the scene loads and then drives its target progression. Awake
 * maps the global level number to one LevelDatas entry, shows that level's first target set and
 * props, places the player, and publishes the level's rules to StaticVariables;
 * enableNextSetOfTargets then steps through the later sets. In world 2 it keeps a working list of
 * animal targets, which OnHitWithAnimals consumes and setMissionStringBasedOnData turns into
 * mission text and a reward. In world 1, Update cycles an outline colour on shared materials.
 */
using UnityEngine;
using System.Collections.Generic;


public class InGameLevelsManager : MonoBehaviour {
	
	
	
	/// <summary>
	/// Indexed by getLevelVal() minus one, so each entry serves two consecutive level numbers; it
	/// needs at least ceil(_iTotalLevels / 2) entries for every level to be reachable.
	/// </summary>
	public LevelDatas[] _levelDatas;	
	private LevelDatas _currentLevelData;
	
	/// <summary>
	/// Position in the target-set arrays; the same index selects _TargetPositions, _allProps and
	/// _iTargetInEachProbs, so those arrays must line up entry for entry.
	/// </summary>
	private int currentTargetSetIndex;
	
	private GameObject _character;
	
	[HideInInspector]
	public Transform _ArrowRefPosition;
	
	/// <summary>
	/// Sum of _iTargetInEachProbs; for example {3, 2, 4} gives 9, published as
	/// StaticVariables._iTotalTargetsInLevel.
	/// </summary>
	private int totalTargetCount;

   
    /// <summary>
    /// Set in Awake to the most recently awakened instance, with no check for an existing one.
    /// </summary>
    public static InGameLevelsManager Instance = null;
    
	
	public int _fDummyLevel=1;
	
	void Awake()
	{
		
		// Reset here so the reward computed by setMissionStringBasedOnData later in this method
		// comes from the full starting animal list.
		Instance = this;
        rewardForForestTheme = 0;
		
		_character = GameObject.FindGameObjectWithTag("Player").gameObject;
		
		currentTargetSetIndex = 0;
		
		
		
		// The arrow count for the level starts at zero on every scene load.
		StaticVariables._iArrowUsedInLevel = 0;
		
		Debug.Log("LevelMgr Selected Level No:" + StaticVariables._iCurrentLevelNo);
		
		// Level numbers above the total wrap back to level 1; level 0 is treated the same way
		// below.
		if(StaticVariables._iCurrentLevelNo > StaticVariables._iTotalLevels)
		{
			StaticVariables._iCurrentLevelNo = 1;
		}
		
		if(StaticVariables._iCurrentLevelNo == 0)
			StaticVariables._iCurrentLevelNo=1;
		
		// Levels pair up onto data entries: level 3 or 4 gives 2, which selects _levelDatas[1].
		int _ilevelVal=getLevelVal();
		
		_currentLevelData=_levelDatas[_ilevelVal-1];
		
		// The area parent is optional, but the target object, the first target position and the
		// first props are not checked and must be assigned.
		if(_currentLevelData._AreaParent)
			_currentLevelData._AreaParent.gameObject.SetActive(true);
		_currentLevelData._TargetLevelObject.SetActive(true);
		
		
		// Only set 0 is shown at start; enableNextSetOfTargets reveals the later sets one by one.
		_currentLevelData._TargetPositions[currentTargetSetIndex].gameObject.SetActive(true);
		_ArrowRefPosition = _currentLevelData._TargetPositions[currentTargetSetIndex];
		
		
		_currentLevelData._allProps[currentTargetSetIndex].SetActive(true);
		StaticVariables._bIsTargetBasedGame=_currentLevelData.isTargetBasedGame;
		StaticVariables._iTotalTimeForLevelsinsec = _currentLevelData.TimeForLevelinSec;
		StaticVariables._iTotalScoreInLevel = _currentLevelData.TotalScore;
		
		
		_character.transform.position = _currentLevelData._StartPosition.position;
		_character.transform.rotation = _currentLevelData._StartPosition.rotation;
		
		
		UpArrowLocator.target = _ArrowRefPosition;
		
		totalTargetCount=0;
		// The first set's target count; enableNextSetOfTargets replaces it with each later set's
		// count.
		StaticVariables._iCurrentSetOfTargets=_currentLevelData._iTargetInEachProbs[0];
		
		
		for(int i=0; i<_currentLevelData._iTargetInEachProbs.Length;i++)
		{
			totalTargetCount = totalTargetCount + _currentLevelData._iTargetInEachProbs[i];
		}
		StaticVariables._iTotalTargetsInLevel = totalTargetCount;

		if (StaticVariables._iSelectedWorld == 2) {
			_ForestLevelData = _currentLevelData._ForestLevelData;
			// Copied into a new list so OnHitWithAnimals can remove hit entries without changing
			// the level data's own array.
			_animalsLevelData = new List<AnimalsLevelData> ();
			for (int i=0; i<_ForestLevelData._AnimalsLevelData.Length; i++) {
				_animalsLevelData.Add (_ForestLevelData._AnimalsLevelData [i]);
			}
			// Must run after the list is filled, because it counts the list's entries to build the
			// mission text and the reward.
			setMissionStringBasedOnData ();
		} else {
			// Outside world 2 no animal list is created, so OnHitWithAnimals and
			// setMissionStringBasedOnData rely on world 2 having been selected here.
			_ForestLevelData = null;
		}
	}


	// returns the level data number for the current Level No.
	int getLevelVal()
	{
		int	_ilevelVal = 1;
		
		// Integer halving rounded up: level 7 gives 7/2 = 3, and because 7 is odd it becomes 4;
		// level 8 gives 4 directly, so levels 7 and 8 share entry 4.
		_ilevelVal = StaticVariables._iCurrentLevelNo/2;

		if(StaticVariables._iCurrentLevelNo%2!=0)
		    _ilevelVal = _ilevelVal+1;

	   return _ilevelVal;
	}
	
	
    void Start()
    {
		
		// Runs in Start so the UI sees the StaticVariables values that Awake has already
		// published.
		UIHandler.Instance.SetDataOnStart();

		// World 2's animals go on the minimap once, as ZombieManager adds each zombie in world 3.
		if ( StaticVariables._iSelectedWorld == 2 && FindObjectOfType<EnemyMapHandler>() != null )
		{
			FindObjectOfType<EnemyMapHandler>().InitilaizeMapDatas();
		}


	} 
	
	

	
	// activates next set of targets, is called repeatedly based on the targets var defined in each level
	//***************************************
	public void enableNextSetOfTargets()
	{
		// The index is advanced before the range check, so calls after the last set keep raising
		// it and change nothing else.
		currentTargetSetIndex++;

		if(currentTargetSetIndex >= _currentLevelData._TargetPositions.Length)
		{
			return;
		}
		
		// Hides the props of the set just finished; that set's target position object is left as
		// it was.
		_currentLevelData._allProps[currentTargetSetIndex-1].SetActive(false);
				
		_ArrowRefPosition = _currentLevelData._TargetPositions[currentTargetSetIndex];
				
		_currentLevelData._allProps[currentTargetSetIndex].SetActive(true);
		
		_currentLevelData._TargetPositions[currentTargetSetIndex].gameObject.SetActive(true);
		
		// set the Targets for this perticular set
		StaticVariables._iCurrentSetOfTargets=_currentLevelData._iTargetInEachProbs[currentTargetSetIndex];
		
		// Keeps the guide arrow on the new set's target.
		UpArrowLocator.target = _ArrowRefPosition;
		
	}
	
	
	

  //_*_*_*_*_*_* Forest Level Setting

    [HideInInspector]
    public int rewardForForestTheme;

	/// <summary>
	/// Forest settings for the current level; null outside world 2.
	/// </summary>
	private ForestLevelsData _ForestLevelData;
	
	/// <summary>
	/// Animal targets still to be hit; entries are removed as OnHitWithAnimals matches them.
	/// </summary>
	private List<AnimalsLevelData> _animalsLevelData;
	
	/// <summary>
	/// Per-type counts of remaining entries aimed at the head (Head) or at any other hit area
	/// (Normal); setMissionStringBasedOnData rebuilds them from scratch.
	/// </summary>
	private int _iGoatNormal,_iGoatHead;
	private int _iSheepNormal,_iSheepHead;
	private int _iPolarBearNormal,_iPolarBearHead;
	private int _iZebraNormal,_iZebraHead;
	private int _iDeerNormal,_iDeerHead;
	private int _iWolfNormal,_iWolfHead;
	private int _iElephantNormal,_iElephantHead;
	private int _iLionNormal,_iLionHead;
	
	
	/// <summary>
	/// Per-type counts of entries whose behaviour is Run_Attack or Walk_Attack; any non-zero count
	/// switches that type's mission lines to the "before it attacks you" wording.
	/// </summary>
	private int _iGoatAttack;
	private int _iSheepAttack;
	private int _iPolarBaerAttack;
	private int _iZebraAttack;
	private int _iDeerAttack;
	private int _iWolfAttack;
	private int _iElephantAttack;
	private int _iLionAttack;
	
	/// <summary>
	/// Per-type flags, each set when any entry of that type is Idle.
	/// </summary>
	private bool _bGoatIdle;
	private bool _bSheepIdle;
	private bool _bPolarBearIdle;
	private bool _bZebraIdle;
	private bool _bDeerIdle;
	private bool _bWolfIdle;
	private bool _bElephantIdle;
	private bool _bLionIdle;
		
	[HideInInspector]
	public string _MissionString = string.Empty;
	
	/// <summary>
	/// Matches a hit animal against the remaining list using the enemy type and behaviour from its
	/// EnemyAI component. An entry with hit area Normal accepts a hit in any area; otherwise the
	/// hit area must equal the entry's. The first matching entry is removed and true is returned.
	/// With no match the list is unchanged and false is returned. The mission text is not rebuilt
	/// here.
	/// </summary>
	public bool OnHitWithAnimals(GameObject _enemyObject, eENEMY_HIT_AREA mEnemyHitArea)
	{
		
		bool bAnimyFound = false;
		
		eENEMY_TYPE 	mEnemyType = _enemyObject.GetComponent<EnemyAI>().mEnemyType;
		eCHARACTER_PROPERTY mCharacterType = _enemyObject.GetComponent<EnemyAI>().mCharacterType;
		AnimalsLevelData _AnimalData = null;
		
		int index = -1;
		
		for(int i=0;i<_animalsLevelData.Count;i++)
		{
			// Once a match is found the remaining entries are skipped, so one hit removes at most
			// one entry.
			if(index!= -1)
				continue;
				
			_AnimalData = _animalsLevelData[i];
			if(( mEnemyHitArea == _AnimalData.mHitArea) || (_AnimalData.mHitArea == eENEMY_HIT_AREA.Normal))
			{
				if((mEnemyType == _AnimalData.mEnemyType) && (mCharacterType == _AnimalData.mCharatcer))
				{
					index = i;
				}
			}
			else
			{
				// Logged for each entry examined before a match whose hit area rejects this hit.
				Debug.Log("Flase Hit Area -- ");
			}
		}

		if(index !=-1)
		{
			bAnimyFound = true;
			// Removing the entry means the same target description cannot be satisfied twice.
			_animalsLevelData.RemoveAt(index);	
		}
		
		return bAnimyFound;
		
	}
	
	
	/// <summary>
	/// Recounts the remaining animal list by type into head and normal counts, attack counts and
	/// idle flags. It then writes one mission line per non-zero count in a fixed order: goat,
	/// sheep, deer, zebra, elephant, wolf, lion, polar bear, with each head line before its normal
	/// line. Wording is chosen per type, not per entry: attack beats idle, and idle beats moving.
	/// For example, a goat Head entry that is Idle plus a goat Normal entry that is Walk_Attack
	/// give two goat lines, both ending "before it attacks you".
	/// </summary>
	public void setMissionStringBasedOnData()
	{
		// The counters are reset so that repeated calls reflect only the current list.
		_iGoatAttack = 0; _iGoatHead =0; _iGoatNormal=0;
		_iSheepAttack = 0; _iSheepHead = 0; _iSheepNormal=0;
		_iPolarBaerAttack = 0; _iPolarBearHead =0; _iPolarBearNormal = 0;
		_iZebraAttack=0; _iZebraHead = 0; _iZebraNormal=0;
		_iDeerAttack = 0; _iDeerHead = 0; _iDeerNormal=0;
		_iWolfAttack = 0; _iWolfHead = 0; _iWolfNormal=0;
		_iElephantAttack = 0; _iElephantHead = 0; _iElephantNormal=0;
		_iLionAttack = 0; _iLionHead = 0; _iLionNormal=0;
		
		_bGoatIdle = _bElephantIdle = _bDeerIdle = _bLionIdle = _bPolarBearIdle = 
			_bSheepIdle = _bWolfIdle = _bZebraIdle = false;
		
		_MissionString = string.Empty;
		
		AnimalsLevelData _AnimalData = null;
		for(int i=0;i<_animalsLevelData.Count;i++)
		{
			_AnimalData = _animalsLevelData[i];
			
			// Enemy types without a case here add nothing to the counts or the text.
			switch(_AnimalData.mEnemyType)
			{
				case eENEMY_TYPE.Goat:
				{
					if((_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack) || (_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack))
					{
						_iGoatAttack ++;
					}
					
					// Any hit area other than Head counts as Normal.
					if(_AnimalData.mHitArea == eENEMY_HIT_AREA.Head)
					{
						_iGoatHead++;	
					}
					else
					{
						_iGoatNormal++;
					}
					
					// This flag records that some entry of this type is Idle. It
					// picks the IDLE wording over the MOVING wording when no entry of the type
					// attacks.
					if(_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Idle)
					{
						_bGoatIdle = true;
					}
				}
				break;
					
				case eENEMY_TYPE.Sheep:
				{
					if((_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack) || (_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack))
					{
						_iSheepAttack ++;
					}
					
					if(_AnimalData.mHitArea == eENEMY_HIT_AREA.Head)
					{
						_iSheepHead++;	
					}
					else
					{
						_iSheepNormal++;
					}
					
					if(_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Idle)
					{
						_bSheepIdle = true;
					}
					
				}
				break;
					
				case eENEMY_TYPE.Dear_RunningAway:
				{
					if((_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack) || (_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack))
					{
						_iDeerAttack ++;
					}
					
					if(_AnimalData.mHitArea == eENEMY_HIT_AREA.Head)
					{
						_iDeerHead++;	
					}
					else
					{
						_iDeerNormal++;
					}
					
					if(_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Idle)
					{
						_bDeerIdle = true;
					}
				}
				break;
					
				case eENEMY_TYPE.Zebra:
				{
					if((_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack) || (_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack))
					{
						_iZebraAttack ++;
					}
					
					if(_AnimalData.mHitArea == eENEMY_HIT_AREA.Head)
					{
						_iZebraHead++;	
					}
					else
					{
						_iZebraNormal++;
					}
					
					if(_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Idle)
					{
						_bZebraIdle = true;
					}
				}
				break;
					
				case eENEMY_TYPE.Bear:
				{
					if((_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack) || (_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack))
					{
						_iPolarBaerAttack ++;
					}
					
					if(_AnimalData.mHitArea == eENEMY_HIT_AREA.Head)
					{
						_iPolarBearHead++;	
					}
					else
					{
						_iPolarBearNormal++;
					}
					
					if(_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Idle)
					{
						_bPolarBearIdle = true;
					}
				}
				break;
					
				case eENEMY_TYPE.Elephant:
				{
					if((_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack) || (_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack))
					{
						_iElephantAttack ++;
					}
					
					if(_AnimalData.mHitArea == eENEMY_HIT_AREA.Head)
					{
						_iElephantHead++;	
					}
					else
					{
						_iElephantNormal++;
					}
					
					if(_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Idle)
					{
						_bElephantIdle = true;
					}
				}
				break;
					
				case eENEMY_TYPE.Wolf:
				{
					if((_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack) || (_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack))
					{
						_iWolfAttack ++;
					}
					
					if(_AnimalData.mHitArea == eENEMY_HIT_AREA.Head)
					{
						_iWolfHead++;	
					}
					else
					{
						_iWolfNormal++;
					}
					
					if(_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Idle)
					{
						_bWolfIdle = true;
					}
				}
				break;
					
				case eENEMY_TYPE.Lion:
				{
					if((_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Run_Attack) || (_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Walk_Attack))
					{
						_iLionAttack ++;
					}
					
					if(_AnimalData.mHitArea == eENEMY_HIT_AREA.Head)
					{
						_iLionHead++;	
					}
					else
					{
						_iLionNormal++;
					}
					
					if(_AnimalData.mCharatcer == eCHARACTER_PROPERTY.Idle)
					{
						_bLionIdle = true;
					}
				}
				break;
					
				
			}
		}
		
		if(_iGoatHead != 0)
		{
			// The separator goes before every line except the first, so the text has no trailing
			// newline.
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iGoatAttack==0)
			{
				if(_bGoatIdle)
				{
					_MissionString += "* Kill " + _iGoatHead + " GOAT which is standing IDLE with Head shot.";
				}
				else
				{
					_MissionString += "* Kill " + _iGoatHead + " GOAT which is MOVING around with Head shot.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iGoatHead + " GOAT with Head shot before it attacks you.";
			}
		}
		if(_iGoatNormal != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iGoatAttack==0)
			{
				if(_bGoatIdle)
				{
					_MissionString += "* Kill " + _iGoatNormal + " GOAT which is standing IDLE.";
				}
				else
				{
					_MissionString += "* Kill " + _iGoatNormal + " GOAT which is MOVING around.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iGoatNormal + " GOAT before it attacks you.";
			}
		}
		
		if(_iSheepHead != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iSheepAttack==0)
			{
				if(_bSheepIdle)
				{
					_MissionString += "* Kill " + _iSheepHead + " SHEEP which is standing IDLE with Head shot.";
				}
				else
				{
					_MissionString += "* Kill " + _iSheepHead + " SHEEP which is MOVING around with Head shot.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iSheepHead + " SHEEP with Head shot before it attacks you.";
			}
		}
		if(_iSheepNormal != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iSheepAttack==0)
			{
				if(_bSheepIdle)
				{
					_MissionString += "* Kill " + _iSheepNormal + " SHEEP which is standing IDLE.";
				}
				else
				{
					_MissionString += "* Kill " + _iSheepNormal + " SHEEP which is MOVING around.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iSheepNormal + " SHEEP before it attacks you.";
			}
		}
		
		if(_iDeerHead != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iDeerAttack==0)
			{
				if(_bDeerIdle)
				{
					_MissionString += "* Kill " + _iDeerHead + " DEER which is standing IDLE with Head shot.";
				}
				else
				{
					_MissionString += "* Kill " + _iDeerHead + " DEER which is MOVING around with Head shot.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iDeerHead + " DEER with Head shot before it attacks you.";
			}
		}
		if(_iDeerNormal != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iDeerAttack==0)
			{
				if(_bDeerIdle)
				{
					_MissionString += "* Kill " + _iDeerNormal + " DEER which is standing IDLE.";
				}
				else
				{
					_MissionString += "* Kill " + _iDeerNormal + " DEER which is MOVING around.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iDeerNormal + " DEER before it attacks you.";
			}
		}
		
		if(_iZebraHead != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iZebraAttack==0)
			{
				if(_bZebraIdle)
				{
					_MissionString += "* Kill " + _iZebraHead + " ZEBRA which is standing IDLE with Head shot.";
				}
				else
				{
					_MissionString += "* Kill " + _iZebraHead + " ZEBRA which is MOVING around with Head shot.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iZebraHead + " ZEBRA with Head shot before it attacks you.";
			}
		}
		if(_iZebraNormal != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iZebraAttack==0)
			{
				if(_bZebraIdle)
				{
					_MissionString += "* Kill " + _iZebraNormal + " ZEBRA which is standing IDLE.";
				}
				else
				{
					_MissionString += "* Kill " + _iZebraNormal + " ZEBRA which is MOVING around.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iZebraNormal + " ZEBRA before it attacks you.";
			}
		}
		if(_iElephantHead != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iElephantAttack==0)
			{
				if(_bElephantIdle)
				{
					_MissionString += "* Kill " + _iElephantHead + " ELEPHANT which is standing IDLE with Head shot.";
				}
				else
				{
					_MissionString += "* Kill " + _iElephantHead + " ELEPHANT which is MOVING around with Head shot.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iElephantHead + " ELEPHANT with Head shot before it attacks you.";
			}
		}
		if(_iElephantNormal != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iElephantAttack==0)
			{
				if(_bElephantIdle)
				{
					_MissionString += "* Kill " + _iElephantNormal + " ELEPHANT which is standing IDLE.";
				}
				else
				{
					_MissionString += "* Kill " + _iElephantNormal + " ELEPHANT which is MOVING around.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iElephantNormal + " ELEPHANT before it attacks you.";
			}
		}
		
		if(_iWolfHead != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iWolfAttack==0)
			{
				if(_bWolfIdle)
				{
					_MissionString += "* Kill " + _iWolfHead + " WOLF which is standing IDLE with Head shot.";
				}
				else
				{
					_MissionString += "* Kill " + _iWolfHead + " WOLF which is MOVING around with Head shot.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iWolfHead + " WOLF with Head shot before it attacks you.";
			}
		}
		if(_iWolfNormal != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iWolfAttack==0)
			{
				if(_bWolfIdle)
				{
					_MissionString += "* Kill " + _iWolfNormal + " WOLF which is standing IDLE.";
				}
				else
				{
					_MissionString += "* Kill " + _iWolfNormal + " WOLF which is MOVING around.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iWolfNormal + " WOLF before it attacks you.";
			}
		}
		
		
		if(_iLionHead != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iLionAttack==0)
			{
				if(_bLionIdle)
				{
					_MissionString += "* Kill " + _iLionHead + " LION which is standing IDLE with Head shot.";
				}
				else
				{
					_MissionString += "* Kill " + _iLionHead + " LION which is MOVING around with Head shot.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iLionHead + " LION with Head shot before it attacks you.";
			}
		}
		if(_iLionNormal != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iLionAttack==0)
			{
				if(_bLionIdle)
				{
					_MissionString += "* Kill " + _iLionNormal + " LION which is standing IDLE.";
				}
				else
				{
					_MissionString += "* Kill " + _iLionNormal + " LION which is MOVING around.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iLionNormal + " LION before it attacks you.";
			}
		}
		
		if(_iPolarBearHead != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iPolarBaerAttack==0)
			{
				if(_bPolarBearIdle)
				{
					_MissionString += "* Kill " + _iPolarBearHead + " POLAR BEAR which is standing IDLE with Head shot.";
				}
				else
				{
					_MissionString += "* Kill " + _iPolarBearHead + " POLAR BEAR which is MOVING around with Head shot.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iPolarBearHead + " POLAR BEAR with Head shot before it attacks you.";
			}
		}
		if(_iPolarBearNormal != 0)
		{
			if(_MissionString != string.Empty)
			{
				_MissionString += "\n";	
			}
			if(_iPolarBaerAttack==0)
			{
				if(_bPolarBearIdle)
				{
					_MissionString += "* Kill " + _iPolarBearNormal + " POLAR BEAR which is standing IDLE.";
				}
				else
				{
					_MissionString += "* Kill " + _iPolarBearNormal + " POLAR BEAR which is MOVING around.";
				}
			}
			else
			{
				_MissionString += "* Kill " + _iPolarBearNormal + " POLAR BEAR before it attacks you.";
			}
		}
		
		// The text is empty when no entries remain, or when only types without a case above
		// remain.
		if(_MissionString == string.Empty)
		{
			_MissionString = "All Targets are finished.";	
		}
		Debug.Log(_MissionString);


        #region _*_*_*_* For Forest Time Level Rewards

        // Computed only while the reward is still zero, so after a first call that yields a reward
        // it keeps its starting value even as the list shrinks. For example, 2 head and 3 normal
        // entries give 2*50 + 3*25 = 175.
        if (rewardForForestTheme == 0)
        {
            rewardForForestTheme = ((_iGoatHead + _iSheepHead + _iPolarBearHead + _iLionHead + _iWolfHead + _iZebraHead + _iElephantHead + _iDeerHead) * 50) + ((_iGoatNormal + _iSheepNormal + _iPolarBearNormal + _iLionNormal + _iWolfNormal + _iZebraNormal + _iElephantNormal + _iDeerNormal) * 25);
        }
        #endregion
		
	}
	

	
	
	/// <summary>
	/// Index into _VaroiusColors of the colour last applied; it wraps to 0 at the end.
	/// </summary>
	private int _iPresentColor=0;
	public Color[] _VaroiusColors;
	public Material[] _MaterialsToChangeColor;
	
	/// <summary>
	/// Seconds since the last colour change.
	/// </summary>
	float _fTimer=0;
	
	/// <summary>
	/// Interval between colour changes, in seconds.
	/// </summary>
	float _fTargetTimer=1.0f;
	
	void Update()
	{
		// Only world 1 animates the outline colour.
		if(StaticVariables._iSelectedWorld == 1)
		{
			_fTimer+=Time.deltaTime;
			if(_fTargetTimer<=_fTimer)
			{
				// Reset to zero rather than reduced by the interval, so any time past one second
				// is dropped.
				_fTimer=0;
				_iPresentColor++;
				if(_iPresentColor>=_VaroiusColors.Length)
				{
					_iPresentColor=0;	
				}
				
				for(int i=0;i<_MaterialsToChangeColor.Length;i++)
				{
					// Sets the "_OutlineColor" property on every listed material, so all objects
					// rendered with those materials change together.
					_MaterialsToChangeColor[i].SetColor("_OutlineColor",_VaroiusColors[_iPresentColor]);
				}
				
			}
			
		}
	}
}
