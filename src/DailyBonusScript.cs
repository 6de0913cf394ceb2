/*
 * Tracks a consecutive-day streak in PlayerPrefs when the object wakes. It decides whether today's
 * bonus can be claimed, and it clears the three temporary bonus flags in StaticVariables whenever
 * a new claim opens. DailyBonusUIHandler reads the streak count and claimed flag it writes.
 */
using UnityEngine;
using System;

public class DailyBonusScript : MonoBehaviour {

	public static bool isDailyBonusAvaliable;

	/// <summary>
	/// Keys for the stored last-visit date, the streak day count, and a claimed flag holding 0 or
	/// 1.
	/// </summary>
	public static string _dailyBonusStrin = "CheckDailyBonus";
	public static string _dailyBonusDaysCount = "CheckDailyBonusDays";
	public static string _dailyBonusClaimed = "IsDailyBonusClaimed";

	// Use this for initialization
	void Awake () {

		if( !PlayerPrefs.HasKey(_dailyBonusStrin))
		{
			StaticVariables.isHalfPricePurchase = false;
			StaticVariables.isHalfPriceUpgrade = false;
			StaticVariables.isUnlimitedLife = false;
			
			isDailyBonusAvaliable = true;
			PlayerPrefs.SetString(_dailyBonusStrin, DateTime.Today.ToString ());
			PlayerPrefs.SetInt(_dailyBonusDaysCount, 1);
			PlayerPrefs.SetInt(_dailyBonusClaimed, 0);
		}
		else
		{
			DateTime today = DateTime.Today;
			DateTime oldDate = DateTime.Parse(PlayerPrefs.GetString(_dailyBonusStrin));
			TimeSpan tsDate = today - oldDate;
			
			int countDays = PlayerPrefs.GetInt(_dailyBonusDaysCount);
			
			// Exactly one day has passed and yesterday was claimed, so the streak grows (a stored
			// 3 becomes 4) and the claimed flag clears.
			if (tsDate.TotalDays == 1 && PlayerPrefs.GetInt (_dailyBonusClaimed) == 1)
			{
				StaticVariables.isHalfPricePurchase = false;
				StaticVariables.isHalfPriceUpgrade = false;
				StaticVariables.isUnlimitedLife = false;

				countDays+=1;
				isDailyBonusAvaliable = true;
				PlayerPrefs.SetInt(_dailyBonusClaimed, 0);
			}
			else if(tsDate.TotalDays <= 0)
			{
				if(PlayerPrefs.GetInt (_dailyBonusClaimed) == 0)
				{
					StaticVariables.isHalfPricePurchase = false;
					StaticVariables.isHalfPriceUpgrade = false;
					StaticVariables.isUnlimitedLife = false;
					
					isDailyBonusAvaliable = true;
				}
				else
				{
					isDailyBonusAvaliable = false;
				}
			}
			else
			{
				PlayerPrefs.SetInt(_dailyBonusClaimed, 0);
				countDays =1;

				StaticVariables.isHalfPricePurchase = false;
				StaticVariables.isHalfPriceUpgrade = false;
				StaticVariables.isUnlimitedLife = false;
				
				isDailyBonusAvaliable = true;
			}
			
			// Written on every launch, so the next comparison measures from the latest visit.
			PlayerPrefs.SetString(_dailyBonusStrin, today.ToString ());
			PlayerPrefs.SetInt(_dailyBonusDaysCount, countDays);
		}
	}
}
