/*
 * Shows the current day of a seven-day streak and grants that day's reward when claim is pressed.
 * It reads the streak count and claimed flag that DailyBonusScript stored in PlayerPrefs. It then
 * adds coins or health, or sets bonus flags in StaticVariables, and marks the bonus claimed.
 * Finally it asks MenuHandler to refresh the top bar and close the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DailyBonusUIHandler : MonoBehaviour {

	public Image[] _TodayButton;
	public Text _ClaimBonusTimer;
	
	private DateTime _today;
	private DateTime _NextClaimDay;
	// Use this for initialization
	void Start () {

		_today = DateTime.Today;
		
		_NextClaimDay = DateTime.Today.AddHours(24.0);
		
		setDataBasedOnSelected();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void setDataBasedOnSelected()
	{
		int day = PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount);
		
		// Streaks longer than seven days keep showing the day-7 slot.
		if (day > 7)
		{
			day = 7;
		}
		
		// Hides every marker first, so only the current day's image and its first child end up
		// visible.
		for(int i=0; i<_TodayButton.Length;i++)
		{
			_TodayButton[i].enabled = false;
			_TodayButton[i].transform.GetChild(0).gameObject.SetActive(false);
		}
		
		// Turns the 1-based day into an array index, so day 3 lights _TodayButton[2]. A missing
		// key reads 0 and is held at index 0.
		day=day-1;
		
		if(day<0)
			day=0;
		
		if(DailyBonusScript.isDailyBonusAvaliable && PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed) == 0)
		{
			_TodayButton[day].enabled = true;
			_TodayButton[day].transform.GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			_TodayButton[day].enabled = true;
			_TodayButton[day].transform.GetChild(0).gameObject.SetActive(true);
		}
	}
	
	public void OnClaimClick()
	{
		CheckDailyBonus();
	}
	
	private void CheckDailyBonus()
	{
		int coins = StaticVariables.iTotalCoins;
		int day = PlayerPrefs.GetInt(DailyBonusScript._dailyBonusDaysCount);
		// Streaks past seven keep paying the day-7 reward.
		if (day > 7)
		{
			day = 7;
		}
		
		switch(day)
		{
		case 1:
			coins+=1500;
			break;
		case 2:
			coins+=2000;
			StaticVariables.iHealth+=2;
			break;
		case 3:
			coins+=3500;
			StaticVariables.iHealth+=5;
			break;
		// Days 4 and 5 add no coins. They only set discount flags, which DailyBonusScript clears
		// when the next claim opens.
		case 4:
			StaticVariables.isHalfPriceUpgrade = true;
			break;
		case 5:
			StaticVariables.isHalfPricePurchase = true;
			break;
		case 6:
			Debug.Log("6TH DAY");
			StaticVariables.isUnlimitedLife = true;
			// Stores an end time one hour ahead. Day 7 stores one three hours ahead under its own
			// key.
			PlayerPrefs.SetString("UpdateEnergyTimer_1hrFree", DateTime.Now.AddSeconds(3600).ToString());
			coins+=10000;
			break;
		case 7:
			Debug.Log("7TH DAY");
			StaticVariables.isUnlimitedLife = true;
			PlayerPrefs.SetString("UpdateEnergyTimer_3hrFree", DateTime.Now.AddSeconds(10800).ToString());
			coins+=50000;
			break;
		}
		
		StaticVariables.iTotalCoins = coins;
		// A stored 1 lets DailyBonusScript extend the streak on the next day's launch instead of
		// resetting it.
		PlayerPrefs.SetInt(DailyBonusScript._dailyBonusClaimed, 1);
		OnCloseClick();
	}
	
	public void OnCloseClick()
	{
		MenuHandler.Instance.UpdateTopBarScript();
		MenuHandler.Instance.OnButtonClick("Close");
	}
}
