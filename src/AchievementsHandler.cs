using UnityEngine;

/// <summary>
/// Checks an achievement's condition against the saved progress and, when it is met, submits it
/// through ExternalInterfaceHandler. The achievement's id is its eACHIEVEMENTS_STATE value.
/// </summary>
public class AchievementsHandler : MonoBehaviour	
{	
		public static AchievementsHandler Instance
		{
			get
			{		
				// Created lazily on first access and kept across scene loads, like
				// ExternalInterfaceHandler, so no scene has to hold one.
				if (mInstance == null)
				{			
					GameObject obj = new GameObject();
					obj.name = "AchievementsHandler";
					DontDestroyOnLoad(obj);
					obj.AddComponent<AchievementsHandler>();
					mInstance = obj.GetComponent<AchievementsHandler>();
				}
				return mInstance;
			}
		}
		
		private static AchievementsHandler mInstance = null;

		public void CheckForAchievement(eACHIEVEMENTS_STATE mAchievementState)
		{
			bool isAchieved = false;
			
			switch (mAchievementState)
			{
			case eACHIEVEMENTS_STATE.Complete3Levels:
				isAchieved = GetCompletedLevelsCount() >= 3;
				break;
			case eACHIEVEMENTS_STATE.Complete10Levels:
				isAchieved = GetCompletedLevelsCount() >= 10;
				break;
			case eACHIEVEMENTS_STATE.Get_200Stars:
				isAchieved = PlayerPrefs.GetInt(StaticVariables._sTotalStarsInGame) >= 200;
				break;
			case eACHIEVEMENTS_STATE.World1_AllLevels_3Stars:
				isAchieved = IsAllLevelsWith3Stars(1);
				break;
			case eACHIEVEMENTS_STATE.World2_AllLevels_3Stars:
				isAchieved = IsAllLevelsWith3Stars(2);
				break;
			case eACHIEVEMENTS_STATE.World3_AllLevels_3Stars:
				isAchieved = IsAllLevelsWith3Stars(3);
				break;
			case eACHIEVEMENTS_STATE.UnlockAllBows:
				isAchieved = IsAllUnlockedInEveryWorld(StaticVariables._sTotalUnlockedBowPerWorld);
				break;
			case eACHIEVEMENTS_STATE.UnlockAllArrows:
				isAchieved = IsAllUnlockedInEveryWorld(StaticVariables._sTotalUnlockedArrowPerWorld);
				break;
			case eACHIEVEMENTS_STATE.UnlockWorld2:
				isAchieved = PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount) >= 2;
				break;
			case eACHIEVEMENTS_STATE.UnlockWorld3:
				isAchieved = PlayerPrefs.GetInt(StaticVariables._sUnlockedWorldCount) >= 3;
				break;
			}
			
			if (isAchieved)
			{
				ExternalInterfaceHandler.Instance.OnPGSRelatedCalls(eBUTTON_CALL_STATE.SubmitAchievement, (int)mAchievementState);
			}
		}
		
		/// <summary>
		/// A level counts as completed once it has saved stars, in any world.
		/// </summary>
		int GetCompletedLevelsCount()
		{
			int _iCount = 0;
			for (int w = 1; w <= StaticVariables._iTotalWorlds; w++)
			{
				for (int i = 1; i <= StaticVariables._iTotalLevels; i++)
				{
					if (PlayerPrefs.GetInt(StaticVariables._sStarsForLevels + w + "_" + i) > 0)
					{
						_iCount++;
					}
				}
			}
			return _iCount;
		}
		
		bool IsAllLevelsWith3Stars(int world)
		{
			for (int i = 1; i <= StaticVariables._iTotalLevels; i++)
			{
				if (PlayerPrefs.GetInt(StaticVariables._sStarsForLevels + world + "_" + i) < 3)
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Ownership keys hold one digit per item, so 1111 means all four are owned in that world.
		/// </summary>
		bool IsAllUnlockedInEveryWorld(string _sKeyPrefix)
		{
			for (int w = 1; w <= StaticVariables._iTotalWorlds; w++)
			{
				if (PlayerPrefs.GetInt(_sKeyPrefix + w) != 1111)
				{
					return false;
				}
			}
			return true;
		}
}
