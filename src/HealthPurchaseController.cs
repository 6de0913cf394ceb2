using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Energy check on Play and the energy purchase popup. Sits on MenuHandler's object.
/// </summary>
public class HealthPurchaseController : MonoBehaviour
{
	public Text txt_EnergyCount;

	// Same rule as the Play button text in MenuHandler.ShowGunSelection.
	int GetEnergyCost()
	{
		if (StaticVariables.iSelectedLevel <= 10)
			return 1;
		bool isReplay = StaticVariables.iUnlockedLevel > StaticVariables.iSelectedLevel;
		if (StaticVariables.iSelectedLevel <= 35)
			return isReplay ? 1 : 2;
		return isReplay ? 2 : 3;
	}

	// Expiry times are stored by DailyBonusUIHandler as DateTime text.
	bool IsTimerRunning(string key)
	{
		return PlayerPrefs.HasKey(key) && DateTime.Parse(PlayerPrefs.GetString(key)) > DateTime.Now;
	}

	public bool onPlayFromCharacterSelection()
	{
		if (StaticVariables.isUnlimitedLife && (IsTimerRunning("UpdateEnergyTimer_1hrFree") || IsTimerRunning("UpdateEnergyTimer_3hrFree")))
			return true;

		int cost = GetEnergyCost();
		if (StaticVariables.iHealth >= cost)
		{
			StaticVariables.iHealth -= cost;
			return true;
		}
		return false;
	}

	public void OnOpeningEnergyPurchasePopUp()
	{
		txt_EnergyCount.text = "" + StaticVariables.iHealth + "/10";
	}
}
