/*
 * Exercises game rules through xUnit theories whose rows vary one input at a time. Each test seeds
 * saved preferences as "type|key|value" strings, opens a screen through the Game base helpers and
 * acts on it by clicks or by run commands. It then checks PlayerPrefs, StaticVariables fields, the
 * popup state and which objects are shown. The rules covered are daily bonus streaks, energy
 * costs, gun stats and prices, upgrades, stars and unlocks, bullet damage, the robot boss,
 * instruction pages and buttons pressed in the wrong popup state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on, related cases as theory data.</summary>
public class Rules : Game
{
	/// <summary>
	/// Rows trace the streak. (-1,1,3) means yesterday's bonus was claimed, so the streak goes to
	/// 4. Yesterday unclaimed (-1,0) or a three-day gap (-3) resets it to 1. The same day already
	/// claimed (0,1) offers nothing and keeps 3. With no saved data, day 1 is offered.
	/// </summary>
	[Theory]
	[InlineData(null, 0, 0, 1, true)]
	[InlineData(-1, 1, 3, 4, true)]
	[InlineData(-1, 0, 3, 1, true)]
	[InlineData(0, 1, 3, 3, false)]
	[InlineData(0, 0, 3, 3, true)]
	[InlineData(-3, 1, 3, 1, true)]
	public void DailyBonusStreak(int? lastDay, int claimed, int days, int newDays, bool offered)
	{
		// Every row seeds HalfPriceUpgrade=1, so the last assertions expect isHalfPriceUpgrade to
		// stay true only on the rows where no bonus is offered.
		var prefs = new List<string> { "i|FIRST_TIME_DATA|1", "i|HalfPriceUpgrade|1" };
		// A null lastDay writes no bonus keys, which gives a first launch.
		if (lastDay != null) prefs.AddRange(new[] { "s|CheckDailyBonus|" + Day(lastDay.Value), "i|CheckDailyBonusDays|" + days, "i|IsDailyBonusClaimed|" + claimed });
		Launch(prefs.ToArray());
		Assert.Equal(newDays, Pref("CheckDailyBonusDays"));
		// Whatever the stored date was, the launch must leave the check date at Day(0).
		Assert.Equal(Day(0), PlayerPrefs.GetString("CheckDailyBonus"));
		// An offered bonus resets the claimed flag to 0. A refused one keeps it at 1.
		Assert.Equal(offered ? 0 : 1, Pref("IsDailyBonusClaimed"));
		Assert.Equal(!offered, StaticVariables.isHalfPriceUpgrade);
		Reach(offered ? ePOPUP_STATE.DailyBonus : ePOPUP_STATE.Menu);
		// Waits a second before looking for the popup object.
		Wait(1);
		Assert.Equal(offered, Shown("DailyBonusPopUp"));
		// The highlighted "DayNToday" object follows the new streak count, not the old one.
		if (offered) Assert.True(Shown("Day" + newDays + "Today"));
	}

	/// <summary>
	/// Rewards per streak day, starting from 3 energy: day 2 gives +2 and day 3 gives +5. Day 9
	/// matches day 7 and highlights Day7Today through Math.Min, so streaks past seven repeat the
	/// seventh reward.
	/// </summary>
	[Theory]
	[InlineData(1, 1500, 0, "", "", 0)]
	[InlineData(2, 2000, 2, "", "", 0)]
	[InlineData(3, 3500, 5, "", "", 0)]
	[InlineData(4, 0, 0, "HalfPriceUpgrade", "", 0)]
	[InlineData(5, 0, 0, "HalfPricePurchase", "", 0)]
	[InlineData(6, 10000, 0, "UnlimitedLife", "UpdateEnergyTimer_1hrFree", 3600)]
	[InlineData(7, 50000, 0, "UnlimitedLife", "UpdateEnergyTimer_3hrFree", 10800)]
	[InlineData(9, 50000, 0, "UnlimitedLife", "UpdateEnergyTimer_3hrFree", 10800)]
	public void DailyRewardOfEachDay(int day, int coins, int energy, string flag, string timer, int seconds)
	{
		// Today's date with the claimed flag at 0 leaves today's bonus pending, so the bonus popup
		// comes up at once.
		Launch("i|FIRST_TIME_DATA|1", "s|CheckDailyBonus|" + Day(0), "i|CheckDailyBonusDays|" + day, "i|IsDailyBonusClaimed|0", "i|Health|3");
		Reach(ePOPUP_STATE.DailyBonus);
		Assert.True(Shown("Day" + Math.Min(day, 7) + "Today"));
		Click("DailyClaimButton", ePOPUP_STATE.Menu);
		Assert.Equal(coins, Coins);
		Assert.Equal(3 + energy, StaticVariables.iHealth);
		// Only the flag named by the row may be 1. Each of the other two must stay 0.
		foreach (string f in new[] { "HalfPriceUpgrade", "HalfPricePurchase", "UnlimitedLife" })
			Assert.Equal(f == flag ? 1 : 0, Pref(f));
		// The expiry must lie about the given number of seconds from now. The range allows ten
		// seconds early and one late for time spent between the claim and the check.
		if (timer != "")
			Assert.InRange((DateTime.Parse(PlayerPrefs.GetString(timer)) - DateTime.Now).TotalSeconds, seconds - 10, seconds + 1);
	}

	/// <summary>
	/// Rows fix the shown cost and the energy left after Play. The last row has 2 energy against a
	/// cost of 3: nothing is taken, and the health purchase popup shows "2/10".
	/// </summary>
	[Theory]
	[InlineData(1, 1, 10, "1", 9)]
	[InlineData(10, 10, 10, "1", 9)]
	[InlineData(11, 11, 10, "2", 8)]
	[InlineData(35, 36, 10, "1", 9)]
	[InlineData(36, 36, 10, "3", 7)]
	[InlineData(40, 41, 10, "2", 8)]
	[InlineData(36, 36, 2, "3", 2)]
	public void EnergyCostOfLevel(int level, int unlocked, int energy, string cost, int left)
	{
		Guns(level, "i|UnlockedLevel|" + unlocked, "i|Health|" + energy);
		Assert.Equal(cost, Text("PlayEnergyCost"));
		Click("GunPlayButton");
		Assert.Equal(left, StaticVariables.iHealth);
		// Unchanged energy marks the not-enough-energy case. Otherwise the loading scene must
		// follow.
		if (left == energy)
		{
			Reach(ePOPUP_STATE.HealthPurchase);
			Assert.Equal(energy + "/10", Text("EnergyCount"));
			Click("HealthCloseButton", ePOPUP_STATE.GunSelection);
		}
		else Assert.True(Until(() => Engine.LoadedScene == "LoadingScene"));
	}

	/// <summary>
	/// Play is free only when the UnlimitedLife flag is 1 and either timer key holds a time still
	/// in the future. An expired timer (-600) or a zero flag takes one energy from 10.
	/// </summary>
	[Theory]
	[InlineData(1, "UpdateEnergyTimer_1hrFree", 600, 10)]
	[InlineData(1, "UpdateEnergyTimer_3hrFree", 600, 10)]
	[InlineData(1, "UpdateEnergyTimer_1hrFree", -600, 9)]
	[InlineData(0, "UpdateEnergyTimer_3hrFree", 600, 9)]
	public void UnlimitedLifeNeedsFlagAndRunningTimer(int flag, string timer, int seconds, int left)
	{
		// The timer is stored as the DateTime.Now string shifted by the row's seconds.
		Guns(1, "i|UnlimitedLife|" + flag, "s|" + timer + "|" + DateTime.Now.AddSeconds(seconds));
		Click("GunPlayButton");
		Assert.Equal(left, StaticVariables.iHealth);
		Assert.True(Until(() => Engine.LoadedScene == "LoadingScene"));
	}

	// Expected "object=text" pairs: "-" not shown, "off" a button that takes no clicks, i_/f_ a StaticVariables field.
	[Theory]
	[InlineData(1, "Assault_Upgrade_Clip_1=2 Assault_Upgrade_Damage_1=1 Assault_Upgrade_Reloadtime_1=3",
		"ClipSize=40;BulletDamage=25;Accuracy=50 %;ReloadTime=1.75 s ;ClipCost=300;ClipValue=+5;DamageCost=300;AccuracyCost=120;AccuracyValue=+5 %;ReloadCost=320;ReloadValue=-0.25 s;i_Assault_ClipSize=40;i_Assault_BulletDamage=25;i_Assault_Accuracy=50;f_Assault_ReloadTime=1.75")]
	[InlineData(1, "Assault_Upgrade_Clip_1=2 Assault_Upgrade_Damage_1=1 Assault_Upgrade_Reloadtime_1=3 HalfPriceUpgrade=1",
		"ClipCost=150;DamageCost=150;AccuracyCost=60;ReloadCost=160")]
	[InlineData(1, "SelectedAssaultGun=2 UnlockedAssaultGun=11000 Assault_Upgrade_Clip_2=4 Assault_Upgrade_Accuracy_2=4",
		"GunName=Battle Rifle;ClipSize=55;Accuracy=75 %;ClipCost=-;ClipValue=-;ClipDone=Max level;ClipButton=off;AccuracyDone=Max level;AccuracyButton=off;DamageCost=300;DamageButton=on")]
	[InlineData(5, "Sniper_Upgrade_Clip_1=2 Sniper_Upgrade_Silencer_1=1 Sniper_Upgrade_Accuracy_1=1",
		"GunName=Hunting Rifle;BulletDamageLabel=Silencer :;ClipSize=7;BulletDamage=Yes;Accuracy=64 %;ReloadTime=3 s;SniperClipCost=300;SilencerCost=-;SilencerDone=Max level;SniperAccuracyCost=300;SniperReloadCost=80;i_Sniper_ClipSize=7;i_Sniper_Silencer=1")]
	[InlineData(5, "", "BulletDamage=No;SilencerCost=1000;SilencerValue=+1")]
	[InlineData(11, "RPG_Upgrade_Reloadtime_1=1", "GunName=Rocket Launcher;ClipSizeLabel=Reload Time :;ClipSize=3.5 s;AccuracyLabel=;Accuracy=;RPGReloadCost=600;RPGReloadValue=-0.5 s")]
	public void GunStatSumsAndUpgradePrices(int level, string upgrades, string expected)
	{
		// Turns "Assault_Upgrade_Clip_1=2" into "i|Assault_Upgrade_Clip_1|2". Keys starting with
		// "Unlocked" are stored as strings instead. The half-price row expects each cost halved,
		// for example 300 to 150 and 120 to 60.
		Guns(level, upgrades.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(u => (u.StartsWith("Unlocked") ? "s|" : "i|") + u.Replace('=', '|')).ToArray());
		// A pair such as "AccuracyLabel=" splits into an empty expected text.
		foreach (string[] kv in expected.Split(';').Select(p => p.Split('=')))
		{
			// Reads the public static field by reflection and formats it with the invariant
			// culture, so "1.75" keeps its dot under any locale.
			if (kv[0].StartsWith("i_") || kv[0].StartsWith("f_"))
				Assert.Equal(kv[1], Convert.ToString(typeof(StaticVariables).GetField(kv[0]).GetValue(null), System.Globalization.CultureInfo.InvariantCulture));
			else if (kv[1] == "-") Assert.False(Shown(kv[0]), kv[0]);
			else if (kv[1] == "off" || kv[1] == "on") Assert.Equal(kv[1] == "on", Obj(kv[0]).GetComponent<Button>().interactable);
			else Assert.Equal(kv[1], Text(kv[0]));
		}
	}

	/// <summary>
	/// The gun costs 3000, or 1500 at half price. Exactly the price buys it and one coin less fails
	/// with "NO cash" logged. A purchase turns "10000" into "10100", and the popup state stays
	/// GunSelection either way.
	/// </summary>
	[Theory]
	[InlineData(3000, 0, 0, "10100")]
	[InlineData(2999, 0, 2999, "10000")]
	[InlineData(1500, 1, 0, "10100")]
	[InlineData(1499, 1, 1499, "10000")]
	public void BuyGunNeedsThePrice(int coins, int half, int left, string unlocked)
	{
		Guns(1, "i|SelectedAssaultGun|3", "i|TotalCoins|" + coins, "i|HalfPricePurchase|" + half, "i|WatchVideoToUnlock_3|2");
		// 3000 >> 0 is 3000 and 3000 >> 1 is 1500, so the shift gives the full or half price.
		Assert.Equal((3000 >> half).ToString(), Text("GunCost"));
		Assert.Equal("3", Text("VideosToUnlock"));
		Click("BuyButton");
		Assert.Equal(left, Coins);
		Assert.Equal(unlocked, StaticVariables.strUnlockedAssaultGun);
		// The upgrades panel appears only after a successful purchase.
		Assert.Equal(left == 0, Shown("AssaultUpgrades"));
		Assert.Equal(left != 0, Log.ToString().Contains("NO cash"));
		Assert.Equal(ePOPUP_STATE.GunSelection, State);
	}

	/// <summary>
	/// Exact coins raise the stored level by one, and half price turns a 300 damage upgrade into
	/// 150. With too few coins (319 for reload, 149 for sniper accuracy), coins and level stay
	/// unchanged and the state falls to None instead of GunSelection.
	/// </summary>
	[Theory]
	[InlineData(1, "ClipButton", "Assault_Upgrade_Clip_1", 0, 0, 100, 0, 1)]
	[InlineData(1, "DamageButton", "Assault_Upgrade_Damage_1", 1, 0, 300, 0, 2)]
	[InlineData(1, "DamageButton", "Assault_Upgrade_Damage_1", 1, 1, 150, 0, 2)]
	[InlineData(1, "ReloadButton", "Assault_Upgrade_Reloadtime_1", 3, 0, 319, 319, 3)]
	[InlineData(5, "SilencerButton", "Sniper_Upgrade_Silencer_1", 0, 0, 1000, 0, 1)]
	[InlineData(5, "SniperAccuracyButton", "Sniper_Upgrade_Accuracy_1", 0, 0, 149, 149, 0)]
	[InlineData(11, "RPGReloadButton", "RPG_Upgrade_Reloadtime_1", 0, 1, 150, 0, 1)]
	public void UpgradeNeedsThePriceElseShop(int level, string button, string key, int from, int half, int coins, int left, int to)
	{
		Guns(level, "i|" + key + "|" + from, "i|TotalCoins|" + coins, "i|HalfPriceUpgrade|" + half);
		Click(button);
		Assert.Equal(left, Coins);
		Assert.Equal(to, Pref(key));
		Assert.Equal(to > from ? ePOPUP_STATE.GunSelection : ePOPUP_STATE.None, State);
	}

	// Two stars are earned (health and stealth), three with every enemy killed.
	void Complete(int level, bool kill, params string[] prefs)
	{
		// Each enemy counted by createdPlayerCount gets a kill call, so killing them all adds the
		// third star. OnAllAIKilled then finishes the level.
		Play(level, prefs);
		if (kill) for (int i = 0; i < AI_managerScripts.Instance.createdPlayerCount; i++) Run("call StarRewardsManager OnKillEnemy");
		Run("call LevelManager OnAllAIKilled");
		Reach(ePOPUP_STATE.LevelComplete);
	}

	// n stars spread as threes over the levels other than the one played.
	static string[] Stars(int n, int skip) =>
		Enumerable.Range(1, 50).Where(l => l != skip).Take((n + 2) / 3).Select((l, i) => "i|LevelStars_" + l + "|" + Math.Min(3, n - 3 * i))
			.Append("i|TotalStars|" + n).ToArray();

	/// <summary>
	/// With unlocked 15 and 28 stars before the run, the two earned stars reach 30 and level 16
	/// unlocks; 27 stars does not. Level 36 needs 78 before the run. Below 15 no stars are needed.
	/// Replaying level 4 leaves 10 locked, yet level 3 with 28 stars still unlocks 16. Level 50
	/// stays the top.
	/// </summary>
	[Theory]
	[InlineData(15, 15, 28, 16)]
	[InlineData(15, 15, 27, 15)]
	[InlineData(15, 3, 28, 16)]
	[InlineData(35, 35, 78, 36)]
	[InlineData(35, 35, 77, 35)]
	[InlineData(10, 10, 0, 11)]
	[InlineData(10, 4, 0, 10)]
	[InlineData(50, 50, 0, 50)]
	public void NextLevelUnlock(int unlocked, int level, int stars, int after)
	{
		// Stars(28, 15) writes levels 1 to 10, nine with 3 stars and the tenth with 1, since
		// (28+2)/3 is 10 and 28-27 is 1.
		Complete(level, false, Stars(stars, level).Append("i|UnlockedLevel|" + unlocked).ToArray());
		// Without kills the run earns exactly two stars.
		Assert.Equal(stars + 2, Pref("TotalStars"));
		Assert.Equal(after, StaticVariables.iUnlockedLevel);
	}

	[Theory]
	[InlineData(3, false, 3, 5, 0)]
	[InlineData(1, false, 2, 4, 0)]
	[InlineData(2, true, 3, 5, 1)]
	public void LevelStarsKeptAtBest(int stored, bool kill, int best, int total, int threeStarLevels)
	{
		// TotalStars is seeded as level 1's 2 stars plus the stored stars, so it agrees with the
		// per-level keys.
		Complete(2, kill, "i|UnlockedLevel|3", "i|LevelStars_1|2", "i|LevelStars_2|" + stored, "i|TotalStars|" + (2 + stored));
		// A stored 3 survives a two-star replay with the total unchanged at 5. A stored 1 rises to
		// 2 and the total grows by that difference. Reaching three stars adds one to Ach_3Star.
		Assert.Equal(best, Pref("LevelStars_2"));
		Assert.Equal(total, Pref("TotalStars"));
		Assert.Equal(threeStarLevels, Pref("Ach_3Star"));
	}

	/// <summary>
	/// From full health, one bullet takes 1 at level 1, 5 at level 2 and 25 at level 5. Cover takes
	/// damage only while its UI is enabled, and the protected player's tags take the same as the
	/// player.
	/// </summary>
	[Theory]
	[InlineData(1, "Player", true, 99)]
	[InlineData(2, "Player", true, 95)]
	[InlineData(5, "Player", true, 75)]
	[InlineData(2, "Cover", true, 95)]
	[InlineData(2, "Cover", false, 100)]
	[InlineData(6, "ProtectedPlayer", true, 95)]
	[InlineData(6, "ProtectedPlayerBone", true, 95)]
	public void BulletDamageByTagLevelAndGunMode(int level, string target, bool coverUI, float health)
	{
		Play(level);
		Find<CoverScript>().isEnabledUI = coverUI;
		// The bullet is built by hand with a collider and effect objects. Their "(Clone)" copies
		// after the hit show the effects were instantiated.
		GameObject b = new GameObject("EnemyBullet");
		b.AddComponent<BoxCollider>();
		AI_bulletScript s = b.AddComponent<AI_bulletScript>();
		s.CoverHitExplosion = new GameObject("CoverHit");
		s.bloodEffect = new GameObject("Blood");
		b.SendMessage("OnCollisionEnter", new Collision(Obj(target)));
		Assert.Equal(health, target == "Cover" ? Find<CoverScript>().f_CoverCurrentHealth : target == "Player" ? Find<PlayerBehaviour>().fHealth : Find<ProtectPlayerNavmeshHandler>().fHealth);
		Assert.True(Shown(target == "Cover" ? "CoverHit(Clone)" : "Blood(Clone)"));
	}

	/// <summary>
	/// With no gun points or one removed, RobortLifeReduce leaves life at 1500. With two removed it
	/// drops 20. TriggerPress scores 3500 only in that case.
	/// </summary>
	[Theory]
	[InlineData(0, 1500, 0)]
	[InlineData(1, 1500, 0)]
	[InlineData(2, 1480, 3500)]
	public void RobotLosesGunsBeforeHealth(int removed, float life, int score)
	{
		Play(15);
		AI_RobotScript r = Robot();
		r.GunPointList.RemoveRange(0, removed);
		Run("call AI_RobotScript RobortLifeReduce");
		Assert.Equal(life, r.mfCurrrentLife);
		Run("call AI_RobotScript TriggerPress");
		Assert.Equal(score, StaticVariables._iRewardsInLevel);
		Wait(1);
		// The robot stays in the AI list only when it scored nothing.
		Assert.Equal(score == 0, AI_managerScripts.Instance.AI_CharactersList.Contains(r.gameObject));
	}

	[Fact]
	public void RobotDeathScoresLeavesListAfterHalfSecondDestroyedAfterThree()
	{
		Play(15);
		AI_RobotScript r = Robot();
		GameObject g = r.gameObject;
		List<GameObject> list = AI_managerScripts.Instance.AI_CharactersList;
		r.GunPointList.Clear();
		Run("call AI_RobotScript TriggerPress");
		Assert.Equal(3500, StaticVariables._iRewardsInLevel);
		// Removal from the list must happen between 0.44 and 0.54 seconds, and destruction between
		// 2.84 and 3.04 seconds.
		Wait(0.44f);
		Assert.Contains(g, list);
		Wait(0.1f);
		Assert.DoesNotContain(g, list);
		Wait(2.3f);
		// Unity's overloaded == makes a destroyed object compare equal to null, which is what
		// these two checks read.
		Assert.True(g != null);
		Wait(0.2f);
		Assert.True(g == null);
	}

	/// <summary>
	/// Level 1 shows five pages in order. Level 2 shows none and goes straight into play.
	/// </summary>
	[Theory]
	[InlineData(1, "_Shoot _Rotate _Missions _Health _NormalAI")]
	[InlineData(4, "_GreenPoint _PinkPoint _WhiteEyeAI")]
	[InlineData(3, "_Civilians")]
	[InlineData(6, "_ProtectPlayer")]
	[InlineData(7, "_Drone")]
	[InlineData(8, "_TrainJeep")]
	[InlineData(14, "_Truck")]
	[InlineData(15, "_Boss")]
	[InlineData(2, "")]
	public void InstructionPagesPerLevel(int level, string pages)
	{
		Play(level, true);
		InstructionsHandler ih = InGameUIManager.Instance.obj_Instructions.GetComponent<InstructionsHandler>();
		var seen = new List<string>();
		// The cap of nine pages stops the loop if OK never leaves the instructions state.
		while (State == ePOPUP_STATE.Instructions && seen.Count < 9) { seen.Add(ih.InsText.text); Click("OkButton"); }
		// Expected texts are read from the InstructionsHandler fields the row names and compared
		// in order with the pages seen.
		Assert.Equal(pages.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(f => (string)typeof(InstructionsHandler).GetField(f).GetValue(ih)), seen);
		Assert.Equal(ePOPUP_STATE.InGame, State);
		// The Ins_ key for the level is written only when pages were shown.
		Assert.Equal(seen.Count > 0, PlayerPrefs.HasKey("Ins_" + level));
	}

	/// <summary>
	/// Each stage leaves the game in the during state. It then clicks a button from another screen,
	/// which must change neither the state, the shown pages nor the selected level.
	/// </summary>
	[Theory]
	[InlineData("menu entry", ePOPUP_STATE.None, "PlayButton", "LevelSelectionPage", ePOPUP_STATE.Menu)]
	[InlineData("settings", ePOPUP_STATE.Settings, "PlayButton", "LevelSelectionPage", ePOPUP_STATE.Settings)]
	[InlineData("levels entry", ePOPUP_STATE.None, "Level2Button", "GunSelectionPage", ePOPUP_STATE.LevelSelection)]
	[InlineData("gun swap", ePOPUP_STATE.None, "Gun3Button", "AssaultGun3", ePOPUP_STATE.GunSelection)]
	[InlineData("gun instruction", ePOPUP_STATE.GunDisabledInstruction, "Gun3Button", "AssaultGun3", ePOPUP_STATE.GunDisabledInstruction)]
	[InlineData("instructions", ePOPUP_STATE.Instructions, "PauseButton", "PausePage", ePOPUP_STATE.Instructions)]
	public void ButtonIgnoredInOtherStates(string stage, ePOPUP_STATE during, string button, string notShown, ePOPUP_STATE after)
	{
		switch (stage)
		{
			case "menu entry": Launch(Seen); Assert.True(Until(() => Shown("PlayButton"))); break;
			case "settings": Menu(); Click("SettingsButton", ePOPUP_STATE.Settings); break;
			// The Play click starts leaving the menu. After 0.7 seconds the state is still None,
			// and Level2Button is pressed in that gap.
			case "levels entry": Menu("i|UnlockedLevel|3"); Run("click PlayButton"); Wait(0.7f); break;
			case "gun swap": Guns(1); Run("click Gun2Button"); break;
			case "gun instruction": Guns(1); Click("DisabledGunButton", ePOPUP_STATE.GunDisabledInstruction); break;
			case "instructions": Play(1, true); break;
		}
		Assert.Equal(during, State);
		int selected = StaticVariables.iSelectedLevel;
		Run("click " + button);
		// Two seconds give any transition the click could have started time to show.
		Wait(2);
		Assert.Equal(after, State);
		Assert.False(Shown(notShown));
		// An unchanged selected level shows the ignored click had no side effect either.
		Assert.Equal(selected, StaticVariables.iSelectedLevel);
	}
}
