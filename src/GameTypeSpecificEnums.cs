using UnityEngine;

[System.Serializable]
	public class LevelDatas  
	{
		
	[HideInInspector] public string levelNumber; 
	public GameObject _TargetLevelObject; //target object for level
	public Transform _AreaParent;
	public Transform  _StartPosition; // Start position of Targets
	public Transform[]  _TargetPositions; //Actual Transform of targets. please note  In Prefab these postion should be set as child of _TargetLevelObject	
		
	public GameObject[] _allProps; //object which should besetaside when each lelvel is being created..	

	/// <summary>
	/// Each entry is the target count of one set; sets are enabled one after another as the current
	/// set is cleared.
	/// </summary>
	public int[] _iTargetInEachProbs; //targets in each pack of targets
		
	public int TimeForLevelinSec;
	public int TotalScore;
	public bool isTargetBasedGame = true;
	
	[Header ("Forest Level Datas")]
	public ForestLevelsData _ForestLevelData;
} 

	
	[System.Serializable]
	public class ForestLevelsData  
	{
		public AnimalsLevelData[] _AnimalsLevelData;	
	}
	
	[System.Serializable]
	public class AnimalsLevelData  
	{
		public eENEMY_TYPE mEnemyType;
		public eCHARACTER_PROPERTY mCharatcer;
		public eENEMY_HIT_AREA mHitArea = eENEMY_HIT_AREA.Normal;
	}
