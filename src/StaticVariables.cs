/*
 * Shared game values in one static class. Each property reads or writes PlayerPrefs on every
 * access, so a set is stored at once with no cached copy. The plain fields last only for the
 * session, and Scenes.Launch puts back the values it captured at the first launch. The constants
 * name PlayerPrefs keys, and the int lists sort level numbers by mode and by scene.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Game-wide values. The properties over PlayerPrefs are kept across launches; the plain fields
/// last for the session only.
/// </summary>
public static class StaticVariables
{
	// Kept across launches. A missing key gives the first-launch value.
	public static int iTotalCoins { get { return PlayerPrefs.GetInt("TotalCoins", 0); } set { PlayerPrefs.SetInt("TotalCoins", value); } }
	/// <summary>
	/// This is the energy spent to start a level. A new save starts with 10, matching the "/10"
	/// that HealthPurchaseController shows.
	/// </summary>
	public static int iHealth { get { return PlayerPrefs.GetInt("Health", 10); } set { PlayerPrefs.SetInt("Health", value); } }
	/// <summary>
	/// A new save starts at 1. HealthPurchaseController treats a selected level below this value as
	/// a replay, which costs less energy.
	/// </summary>
	public static int iUnlockedLevel { get { return PlayerPrefs.GetInt("UnlockedLevel", 1); } set { PlayerPrefs.SetInt("UnlockedLevel", value); } }
	/// <summary>
	/// Each default holds one character per gun, with 1 only in the first place: five for assault,
	/// three for sniper and two for RPG.
	/// </summary>
	public static string strUnlockedAssaultGun { get { return PlayerPrefs.GetString("UnlockedAssaultGun", "10000"); } set { PlayerPrefs.SetString("UnlockedAssaultGun", value); } }
	public static string strUnlockedSniperGun { get { return PlayerPrefs.GetString("UnlockedSniperGun", "100"); } set { PlayerPrefs.SetString("UnlockedSniperGun", value); } }
	public static string strUnlockedRPGGun { get { return PlayerPrefs.GetString("UnlockedRPGGun", "10"); } set { PlayerPrefs.SetString("UnlockedRPGGun", value); } }
	public static int iSelectedAssaultGun { get { return PlayerPrefs.GetInt("SelectedAssaultGun", 1); } set { PlayerPrefs.SetInt("SelectedAssaultGun", value); } }
	public static int iSelectedSniperGun { get { return PlayerPrefs.GetInt("SelectedSniperGun", 1); } set { PlayerPrefs.SetInt("SelectedSniperGun", value); } }
	public static int iSelectedRPGGun { get { return PlayerPrefs.GetInt("SelectedRPGGun", 1); } set { PlayerPrefs.SetInt("SelectedRPGGun", value); } }
	public static int iSoundStatus { get { return PlayerPrefs.GetInt("SoundStatus", 1); } set { PlayerPrefs.SetInt("SoundStatus", value); } }
	/// <summary>
	/// AchievmentsHandler adds one when an achievement first becomes claimable. The status key it
	/// writes at the same time stops a second count.
	/// </summary>
	public static int iCompletedAchievements { get { return PlayerPrefs.GetInt("CompletedAchievements", 0); } set { PlayerPrefs.SetInt("CompletedAchievements", value); } }
	/// <summary>
	/// These flags are stored as 1 or 0, and any other stored value reads as false.
	/// </summary>
	public static bool isHalfPricePurchase { get { return PlayerPrefs.GetInt("HalfPricePurchase", 0) == 1; } set { PlayerPrefs.SetInt("HalfPricePurchase", value ? 1 : 0); } }
	public static bool isHalfPriceUpgrade { get { return PlayerPrefs.GetInt("HalfPriceUpgrade", 0) == 1; } set { PlayerPrefs.SetInt("HalfPriceUpgrade", value ? 1 : 0); } }
	/// <summary>
	/// HealthPurchaseController skips the energy cost only when this is set and one of the two free
	/// timers has not yet expired.
	/// </summary>
	public static bool isUnlimitedLife { get { return PlayerPrefs.GetInt("UnlimitedLife", 0) == 1; } set { PlayerPrefs.SetInt("UnlimitedLife", value ? 1 : 0); } }

	// PlayerPrefs key names; most get a gun, level or achievement number appended.
	public const string str_WatchVideoToUnlock = "WatchVideoToUnlock_";
	public const string assault_Upgrade_Clip = "Assault_Upgrade_Clip_";
	public const string assault_Upgrade_Accuracy = "Assault_Upgrade_Accuracy_";
	public const string assault_Upgrade_DamageVal = "Assault_Upgrade_Damage_";
	public const string assault_Upgrade_Reloadtime = "Assault_Upgrade_Reloadtime_";
	public const string sniper_Upgrade_Clip = "Sniper_Upgrade_Clip_";
	public const string sniper_Upgrade_Accuracy = "Sniper_Upgrade_Accuracy_";
	public const string sniper_Upgrade_Silencer = "Sniper_Upgrade_Silencer_";
	public const string sniper_Upgrade_Reloadtime = "Sniper_Upgrade_Reloadtime_";
	public const string RPG_Upgrade_Reloadtime = "RPG_Upgrade_Reloadtime_";
	public const string str_LevelStarsData = "LevelStars_";
	public const string str_TotalStarsData = "TotalStars";
	/// <summary>
	/// AchievmentsHandler appends the 1-based achievement index, so the third achievement uses
	/// AchievementStatus_3.
	/// </summary>
	public const string str_AchievementStatus = "AchievementStatus_";
	public const string FreeCash_Follow = "FreeCash_Follow";
	public const string FreeCash_Like = "FreeCash_Like";
	public const string FreeCash_Insta = "FreeCash_Insta";
	public const string FreeCash_Subscribe = "FreeCash_Subscribe";

	// Levels: theme 1 is 1-15, theme 2 16-35, theme 3 36-50.
	public static int i_TotalLevels = 50;
	public static int i_StarsToUnlockTheme2 = 30;
	public static int i_StarsToUnlockTheme3 = 80;

	public static string[] _StrLevelNames = {
		"Outpost", "Back Alley", "Market", "Rooftops", "Overwatch", "Escort", "Skyline", "Desert Rail", "Shadows", "Long Shot",
		"Heavy Fire", "Warehouse", "Silent Step", "Convoy", "Iron Giant", "Sandstorm", "Bazaar", "Old Gate", "Night Walk", "Minaret",
		"Crosshair", "Courtyard", "Palace Road", "Breach", "Dust Bowl", "Citadel", "Ghost", "Oasis", "Fortress", "Eagle Eye",
		"Ambush", "Demolition", "Stronghold", "Last Stand", "Steel Titan", "Harbor", "Cranes", "Cargo Bay", "Low Tide", "Pier",
		"Containers", "Lighthouse", "Dry Dock", "Blast Zone", "Freighter", "Fog Bank", "Shipyard", "Meltdown", "Breakwater", "Final Siege"
	};

	// Each level is in exactly one mode list.
	public static List<int> _iAssualtLevels = new List<int> { 1, 2, 3, 4, 6, 7, 12, 14, 16, 17, 18, 20, 22, 23, 25, 26, 28, 29, 31, 33, 34, 36, 37, 38, 40, 41, 43, 45, 47, 49 };
	public static List<int> _iTrainLevels = new List<int> { 8 };
	/// <summary>
	/// LevelManager reads only the stealth, sniper and RPG lists, so train and boss levels get the
	/// Assault gun state there.
	/// </summary>
	public static List<int> _iStealthLevels = new List<int> { 9, 13, 19, 27, 39, 46 };
	public static List<int> _iSniperLevels = new List<int> { 5, 10, 21, 30, 42 };
	public static List<int> _iRPGLevels = new List<int> { 11, 24, 32, 44, 48 };
	public static List<int> _iBossLevels = new List<int> { 15, 35, 50 };

	// Each level is in exactly one scene list, within its own theme.
	public static List<int> _iTheme1Scene1 = new List<int> { 1, 2, 3, 7, 11, 14, 15 };
	public static List<int> _iTheme1Scene2 = new List<int> { 4, 6, 9, 12, 13 };
	public static List<int> _iTheme1Scene3 = new List<int> { 5, 10 };
	public static List<int> _iTrain = new List<int> { 8 };
	/// <summary>
	/// Theme 2 and theme 3 each use one scene for all their levels, 16-35 and 36-50, against four
	/// lists for theme 1.
	/// </summary>
	public static List<int> _iTheme2Scene1 = new List<int> { 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35 };
	public static List<int> _iTheme3Scene1 = new List<int> { 36, 37, 38, 39, 40, 41, 42, 43, 44, 45, 46, 47, 48, 49, 50 };

	// For the session only.
	public static ePOPUP_STATE mPopUpState = ePOPUP_STATE.None;
	public static eLEVEL_GUN_STATE mGunSelectedState = eLEVEL_GUN_STATE.None;
	/// <summary>
	/// Level numbers are 1-based. HealthPurchaseController charges 1 energy up to level 10, and
	/// LevelManager looks this number up in the mode lists.
	/// </summary>
	public static int iSelectedLevel = 1;
	public static string sSceneToBeLoaded = string.Empty;
	public static bool IsLoadGunSelection;
	public static bool IsLoadLevelSelection;
	/// <summary>
	/// Written just before a failure is reported: GamePlayManager and ProtectPlayerNavmeshHandler
	/// set it, then call OnLevelFailed.
	/// </summary>
	public static string str_LevelFailedReason = string.Empty;
	/// <summary>
	/// StarRewardsManager's third mission counts as complete only while this stays false. ResetData
	/// clears it before each level.
	/// </summary>
	public static bool isPlayerDetected;
	public static bool sv_levelProtect;
	/// <summary>
	/// ResetData sets this back to 100. The second star mission needs 50 or more.
	/// </summary>
	public static int _iHealthForStars = 100;
	public static int _iRewardsInLevel;
	public static int _iHeadShotsCount;
	public static int _iAccuracyInLevel;
	public static int i_Assault_ClipSize;
	public static int i_Assault_BulletDamage;
	public static int i_Assault_Accuracy;
	public static float f_Assault_ReloadTime;
	public static int i_Sniper_ClipSize;
	public static int i_Sniper_Silencer;
}
