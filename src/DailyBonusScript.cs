/*
 * Works out at launch whether the daily bonus can be claimed and tracks the streak of consecutive
 * days in PlayerPrefs. On the first run the bonus is available at day 1. Later runs compare today
 * with the stored date, update the static flag and the count, and always save today's date.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class DailyBonusScript : MonoBehaviour
{

	public static string _dailyBonusStrin = "CheckDailyBonus";
	public static string _dailyBonusDaysCount = "CheckDailyBonusDays";
	public static string _dailyBonusClaimed = "IsDailyBonusClaimed";

	public static bool isDailyBonusAvaliable;

	void Awake()
	{
		if(!PlayerPrefs.HasKey(_dailyBonusStrin))
		{
			isDailyBonusAvaliable = true;
			PlayerPrefs.SetString(_dailyBonusStrin , DateTime.Today.ToString());
			PlayerPrefs.SetInt(_dailyBonusDaysCount , 1);
			PlayerPrefs.SetInt(_dailyBonusClaimed , 0);


		}
		else
		{

			DateTime curDate = DateTime.Today;

			DateTime prevDate = DateTime.Parse(PlayerPrefs.GetString(_dailyBonusStrin));

			TimeSpan sinceLastLaunch = (curDate - prevDate);

			int _curDaysCount = PlayerPrefs.GetInt(_dailyBonusDaysCount);

			// Back exactly one day after claiming continues the streak: claimed on day 3, next day
			// is day 4.
			if(sinceLastLaunch.TotalDays == 1 && PlayerPrefs.GetInt(_dailyBonusClaimed) == 1)
			{
				_curDaysCount += 1;

				isDailyBonusAvaliable = true;
				PlayerPrefs.SetInt(_dailyBonusClaimed , 0);


			}
			else if(sinceLastLaunch.TotalDays <= 0)
			{
				if(PlayerPrefs.GetInt(_dailyBonusClaimed) == 0)
				{
					isDailyBonusAvaliable = true;
				}
				else
				{
					isDailyBonusAvaliable = false;
				}

			}
			else
			{
				// A gap of more than one day, or coming back the next day without having claimed,
				// resets the streak to day 1.
				PlayerPrefs.SetInt(_dailyBonusClaimed , 0);
				_curDaysCount = 1;

				isDailyBonusAvaliable = true;
			}

			PlayerPrefs.SetString(_dailyBonusStrin , curDate.ToString());
			PlayerPrefs.SetInt(_dailyBonusDaysCount , _curDaysCount);


		}

	}
}
