/*
 * xUnit tests that drive the game through splash, menu, popups, level and gun selection, loading
 * and in-game play, asserting on popup state, shown objects, texts, prefs and static variables.
 * Each test starts through the Game helpers from prefs lines that seed coins, unlocked levels,
 * stars and seen instructions. It then issues click and call commands through Run and advances
 * simulated time with Wait, Until or single Engine.Frame calls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job the game offers, through the scenes as examples/Play joins them.</summary>
public class Jobs : Game
{
	/// <summary>
	/// The splash holds for between 0.9 and 1.1 seconds of simulated time before MenuScene loads,
	/// and the GameServices object with its BackButtonScript is still active after the scene
	/// change.
	/// </summary>
	[Fact]
	public void SplashGoesToMenuAfterOneSecond_ServicesSurvive()
	{
		Launch();
		Assert.Equal("Splash", Engine.LoadedScene);
		Wait(0.9f);
		Assert.Equal("Splash", Engine.LoadedScene);
		Wait(0.2f);
		Assert.Equal("MenuScene", Engine.LoadedScene);
		Assert.False(Shown("Splash"));
		Assert.NotNull(Obj("GameServices").GetComponent<BackButtonScript>());
	}

	/// <summary>
	/// With an empty prefs file the first-time popup opens with 0 coins, and closing it pays 1000.
	/// Relaunch reuses the same file, so the second start reaches the daily bonus instead, and the
	/// total stays at 1000.
	/// </summary>
	[Fact]
	public void FirstTimeCloseGivesThousandCoinsOnce()
	{
		Launch();
		Reach(ePOPUP_STATE.FirstTimePopUp);
		Assert.Equal(0, Coins);
		Click("FirstTimeCloseButton", ePOPUP_STATE.Menu);
		Assert.Equal(1000, Coins);
		Assert.Contains("Congratulations! Welcome Bonus 1000 Coins added..", Log.ToString());
		Assert.False(Shown("FirstTimePopUp"));
		Relaunch();
		Reach(ePOPUP_STATE.DailyBonus);
		Assert.False(Shown("FirstTimePopUp"));
		Assert.Equal(1000, Coins);
	}

	/// <summary>
	/// Seeded with yesterday's date and a streak of 2, the launch raises CheckDailyBonusDays to 3
	/// and marks only day 3 as today. Claiming takes coins from 100 to 3600 (3500 added) and health
	/// from 3 to 8, and stores IsDailyBonusClaimed as 1.
	/// </summary>
	[Fact]
	public void DailyBonusStreakMarksTodayAndClaimPays()
	{
		Launch("i|FIRST_TIME_DATA|1", "s|CheckDailyBonus|" + Day(-1), "i|CheckDailyBonusDays|2", "i|IsDailyBonusClaimed|1", "i|TotalCoins|100", "i|Health|3");
		Reach(ePOPUP_STATE.DailyBonus);
		Assert.Equal(3, Pref("CheckDailyBonusDays"));
		Assert.True(Shown("Day3Today") && Img("Day3").enabled);
		Assert.False(Shown("Day2Today") || Shown("Day4Today"));
		Click("DailyClaimButton", ePOPUP_STATE.Menu);
		Assert.Equal(3600, Coins);
		Assert.Equal(8, StaticVariables.iHealth);
		Assert.Equal(1, Pref("IsDailyBonusClaimed"));
		Assert.Contains("Congratulations! Daily Bonus added..", Log.ToString());
	}

	/// <summary>
	/// The missions and health popups opened from settings both return to Settings when closed. The
	/// health popup shows a full 10/10 energy, and one second after closing neither popup is
	/// active.
	/// </summary>
	[Fact]
	public void MenuNavigationReturnsToThePageItCameFrom()
	{
		Menu();
		Click("PlayButton", ePOPUP_STATE.LevelSelection);
		Assert.True(Shown("LevelSelectionPage"));
		Click("LevelBackButton", ePOPUP_STATE.Menu);
		Assert.False(Shown("LevelSelectionPage"));
		Click("SettingsButton", ePOPUP_STATE.Settings);
		Click("MissionsButton", ePOPUP_STATE.Missions);
		Click("MissionsCloseButton", ePOPUP_STATE.Settings);
		Click("HealthButton", ePOPUP_STATE.HealthPurchase);
		Assert.Equal("10/10", Text("EnergyCount"));
		Click("HealthCloseButton", ePOPUP_STATE.Settings);
		Wait(1);
		Assert.False(Shown("HealthPurchasePopUp") || Shown("MissionsPopUp"));
		Click("SettingsBackButton", ePOPUP_STATE.Menu);
		Assert.False(Shown("SettingsPage"));
	}

	/// <summary>
	/// The first sound click turns sound off (status 0, listener volume 0, off sprite); the second
	/// turns it back on and saves SoundStatus 1. Credits closes straight back to Settings. A click
	/// 0.3 s later does not leave the popup shown after a further second, while the click after
	/// that does open it.
	/// </summary>
	[Fact]
	public void SoundToggleAndCredits()
	{
		Menu();
		Click("SettingsButton", ePOPUP_STATE.Settings);
		Assert.Equal("Sound On", Text("SoundText"));
		Click("SoundButton");
		Assert.Equal(0, StaticVariables.iSoundStatus);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("Sound Off", Text("SoundText"));
		Assert.Equal("_soundOff", Img("SoundButton").sprite.name);
		Click("SoundButton");
		Assert.Equal(1, Pref("SoundStatus"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("_SoundOn", Img("SoundButton").sprite.name);
		Click("CreditsButton", ePOPUP_STATE.Credits);
		Assert.True(Shown("CreditsText"));
		Click("CreditsCloseButton");
		Assert.Equal(ePOPUP_STATE.Settings, State);
		Wait(0.3f);
		Click("CreditsButton");
		Wait(1);
		Assert.False(Shown("CreditsPopUp"));
		Click("CreditsButton", ePOPUP_STATE.Credits);
		Assert.True(Shown("CreditsText"));
	}

	/// <summary>
	/// Seeded with levels up to 16 unlocked and 4 stars in total. Level 16's number text reads 1,
	/// and the mode icons of levels 1, 5, 11 and 15 are assault, sniper, RPG and boss. Level 2,
	/// with one star, shows its first star white and its second at half white. Theme 3 asks for 76
	/// more stars while 4 are held, so it needs 80 in all.
	/// </summary>
	[Fact]
	public void LevelButtonsShowLockStarsModeAndNumber()
	{
		Levels("i|UnlockedLevel|16", "i|LevelStars_1|3", "i|LevelStars_2|1", "i|TotalStars|4");
		Assert.Equal("Outpost", Text("Level1Name"));
		Assert.Equal("1", Text("Level16No"));
		Assert.Equal("Locked", Text("Level17Lock"));
		Assert.False(Shown("Level17Unlocked") || Obj("Level17Button").GetComponent<Button>().interactable);
		Assert.Equal("LockedLevel", Img("Level17Button").sprite.name);
		Assert.Equal(new[] { "AssaultIcon", "SniperIcon", "RPGIcon", "BossIcon" }, new[] { 1, 5, 11, 15 }.Select(i => Img("Level" + i + "Mode").sprite.name));
		Assert.Equal(Color.white, Img("Level1Star3").color);
		Assert.Equal(Color.white, Img("Level2Star1").color);
		Assert.Equal(Color.white * 0.5f, Img("Level2Star2").color);
		Assert.False(Shown("Theme2LockIcon"));
		Assert.Equal(Color.red, Img("Theme3Lock").color);
		Assert.Equal("* Get 76 more Stars To Unlock Dock Area Theme.", Text("Theme3StarCount"));
		Assert.Equal("Arabic City", Text("ThemeName"));
		// Moving SliderContent to x -11000 changes the theme name to Dock Area within 0.04 s of
		// frames.
		Obj("SliderContent").transform.localPosition = new Vector3(-11000, 0, 0);
		Wait(0.04f);
		Assert.Equal("Dock Area", Text("ThemeName"));
		Click("Level16Button", ePOPUP_STATE.GunSelection);
		Assert.Equal(16, StaticVariables.iSelectedLevel);
		Assert.False(Shown("LevelSelectionPage"));
	}

	/// <summary>
	/// With 5000 coins on level 1 only the assault gun list is shown. Clicking Gun2 passes through
	/// state None before GunSelection returns. Buying the gun costs 1500 (5000 to 3500) and makes
	/// the assault unlock string read 11000. The clip upgrade costs 200 (3500 to 3300) and raises
	/// the clip size to 40.
	/// </summary>
	[Fact]
	public void GunSelectionPickBuyUpgradeAndInstruction()
	{
		Guns(1, "i|TotalCoins|5000");
		Assert.True(Shown("AssaultGunsUI"));
		Assert.False(Shown("SniperGunsUI") || Shown("RPGGunsUI"));
		Assert.Equal("Carbine", Text("GunName"));
		Assert.Equal("1", Text("PlayEnergyCost"));
		Click("Gun2Button");
		Assert.Equal(ePOPUP_STATE.None, State);
		Reach(ePOPUP_STATE.GunSelection);
		Assert.True(Shown("AssaultGun2") && !Shown("AssaultGun1"));
		Assert.Equal("Battle Rifle", Text("GunName"));
		Assert.Equal("1500", Text("GunCost"));
		Assert.Equal("3", Text("VideosToUnlock"));
		Click("BuyButton");
		Assert.Equal(3500, Coins);
		Assert.Equal("11000", StaticVariables.strUnlockedAssaultGun);
		Assert.Contains("Weapon Bought Successfully", Log.ToString());
		Assert.True(Shown("AssaultUpgrades") && !Shown("GunLocked"));
		Assert.Equal("200", Text("ClipCost"));
		Click("ClipButton");
		Assert.Equal(3300, Coins);
		Assert.Equal("40", Text("ClipSize"));
		Assert.Equal(1, Pref("Assault_Upgrade_Clip_2"));
		Assert.Equal(40, StaticVariables.i_Assault_ClipSize);
		// The disabled gun button opens the gun instruction popup. As with credits, closing
		// returns to GunSelection at once, and a click 0.3 s later leaves no popup shown after a
		// second.
		Click("DisabledGunButton", ePOPUP_STATE.GunDisabledInstruction);
		Assert.StartsWith("Selected Mission is based on Assault Gun", Text("GunInstruction"));
		Click("GunInsCloseButton");
		Assert.Equal(ePOPUP_STATE.GunSelection, State);
		Wait(0.3f);
		Click("DisabledGunButton");
		Wait(1);
		Assert.False(Shown("GunInstructionPopUp"));
		Assert.Equal(ePOPUP_STATE.GunSelection, State);
	}

	/// <summary>
	/// Pressing play takes one energy (10 to 9) before LoadingScene appears. Frames are then
	/// stepped one at a time, capped at 500, recording the percent text, which starts at "0 %" and
	/// ends at "100 %" before the level scene takes over.
	/// </summary>
	[Fact]
	public void PlayTakesEnergyThenLoadingThenLevel()
	{
		Guns(1, "i|Ins_1|1");
		Click("GunPlayButton");
		Assert.Equal(9, StaticVariables.iHealth);
		Assert.True(Until(() => Engine.LoadedScene == "LoadingScene"));
		Assert.Equal("Slum city_Baking", StaticVariables.sSceneToBeLoaded);
		Text pct = Obj("LoadingPercent").GetComponent<Text>();
		var seen = new List<string>();
		while (Engine.LoadedScene == "LoadingScene" && seen.Count < 500) { Engine.Frame(); seen.Add(pct.text); }
		Assert.Equal("0 %", seen[0]);
		Assert.Equal("100 %", seen.Last());
		Assert.Equal("Slum city_Baking", Engine.LoadedScene);
		Reach(ePOPUP_STATE.InGame);
		Assert.True(Shown("HUD"));
	}

	/// <summary>
	/// Level 5 loads the sniper scene. After the head-shot and alert UIs are triggered, the
	/// head-shot group has started fading by 1.2 s while the alert is still at full alpha, and both
	/// reach 0 by 1.6 s.
	/// </summary>
	[Fact]
	public void InGameReloadHeadShotHealthPauseDeathHome()
	{
		Play(5);
		Assert.Equal("Slum city Sniper_Baking", Engine.LoadedScene);
		Run("call InGameUIManager OnReloadStart");
		Wait(0.5f);
		Assert.Equal("Rel", Text("Reload"));
		Run("call InGameUIManager OnHeadShotUI");
		Run("call InGameUIManager OnAlertUI");
		CanvasGroup head = Obj("HeadShotUI").GetComponent<CanvasGroup>(), alert = Obj("AlertUI").GetComponent<CanvasGroup>();
		Assert.Equal((1f, 1f), (head.alpha, alert.alpha));
		Wait(1.2f);
		Assert.True(head.alpha < 1f && alert.alpha == 1f);
		Wait(0.4f);
		Assert.Equal((0f, 0f), (head.alpha, alert.alpha));
		// Damage of 50 halves the health bar fill and leaves 50 for star scoring. Pausing hides
		// the HUD and lists the mission, and the sound toggle in the pause menu mutes the
		// listener.
		Run("call PlayerBehaviour Damage 50");
		Assert.Equal(0.5f, Img("PlayerHealthBar").fillAmount);
		Assert.Equal(50, StaticVariables._iHealthForStars);
		Click("PauseButton", ePOPUP_STATE.Pause);
		Assert.False(Shown("HUD"));
		Assert.Equal("Kill all 3 enemies", Text("PauseMission1"));
		Click("SoundsButton");
		Assert.Equal("Sound Off", Text("SoundText"));
		Assert.Equal(0f, AudioListener.volume);
		Click("ResumeButton", ePOPUP_STATE.InGame);
		Assert.True(Shown("HUD"));
		// The second 50 damage uses up the rest of the health, so the level fails with the
		// low-health reason. Home then returns to the menu page with both selection pages hidden.
		Run("call PlayerBehaviour Damage 50");
		Reach(ePOPUP_STATE.LevelFail);
		Assert.Equal("Player died due to low health!!", Text("FailReason"));
		Click("HomeButton");
		Assert.True(Until(() => Engine.LoadedScene == "MenuScene" && State == ePOPUP_STATE.Menu));
		Assert.True(Shown("MenuPage") && !Shown("LevelSelectionPage") && !Shown("GunSelectionPage"));
	}

	/// <summary>
	/// Three kills and a score of 400 on level 2, starting with 100 coins, give 3 stars, unlock
	/// level 3 and pay 400 (100 to 500). iLevelTime is the same 0.5 s after completion as before
	/// it, so the level timer has stopped.
	/// </summary>
	[Fact]
	public void LevelCompleteSavesStarsUnlocksPaysAndDoubles()
	{
		Play(2, "i|TotalCoins|100");
		for (int i = 0; i < 3; i++) Run("call StarRewardsManager OnKillEnemy");
		Run("call InGameUIManager UpdateScoreForLevel 400");
		Wait(2);
		int played = GameTimerHandler.Instance.iLevelTime;
		Run("call LevelManager OnAllAIKilled");
		Reach(ePOPUP_STATE.LevelComplete);
		Wait(0.5f);
		Assert.Equal(played, GameTimerHandler.Instance.iLevelTime);
		Assert.Equal(3, Pref("LevelStars_2"));
		Assert.Equal(3, Pref("TotalStars"));
		Assert.Equal(3, StaticVariables.iUnlockedLevel);
		Assert.True(Shown("Star3Earned"));
		Assert.Equal("400", Text("CompleteRewards"));
		Assert.Equal(500, Coins);
		Assert.Equal(1, Pref("Ach_3Star"));
		Assert.Equal(1, Pref("AchievementStatus_18"));
		// The double reward adds another 400 (500 to 900) and hides its button. Next returns to
		// level selection with level 3 shown as unlocked.
		Run("call InGameUIManager On2XRewards");
		Assert.Equal(900, Coins);
		Assert.False(Shown("DoubleRewardButton"));
		Click("NextButton");
		Assert.True(Until(() => Engine.LoadedScene == "MenuScene" && State == ePOPUP_STATE.LevelSelection));
		Assert.True(Shown("Level3Unlocked"));
	}

	/// <summary>
	/// Each row gives the level, whether to fail by detection, the expected reason and label, and
	/// the coin range after a score of 300. Where the range is a single value, the extra reward
	/// cell reads 0; otherwise it shows the coins above 300, so level 11 paying 600 would show 300.
	/// Retry returns to gun selection for the same level.
	/// </summary>
	[Theory]
	[InlineData(5, false, "Player died due to low health!!", "Head Shots :", 150, 150)]
	[InlineData(11, false, "Player died due to low health!!", "RPG Rewards :", 450, 799)]
	[InlineData(9, true, "You were detected!!", "Stealth Rewards :", 400, 599)]
	public void LevelFailedReasonAndRewards(int level, bool detected, string reason, string row, int min, int max)
	{
		Play(level);
		Run("call InGameUIManager UpdateScoreForLevel 300");
		// Detection comes from opening the resume popup and cancelling it; the other rows fail
		// through 100 damage.
		if (detected)
		{
			Run("call InGameUIManager ShowResumeLevelPopUp");
			Click("CancelButton");
		}
		else Run("call PlayerBehaviour Damage 100");
		Reach(ePOPUP_STATE.LevelFail);
		Assert.Equal(reason, Text("FailReason"));
		Assert.Equal(row, Text("FailHeadShotsLabel"));
		Assert.InRange(Coins, min, max);
		Assert.Equal((min == max ? 0 : Coins - 300).ToString(), Text("FailHeadShots"));
		Assert.Equal(Coins.ToString(), Text("FailRewards"));
		Click("RetryButton");
		Assert.True(Until(() => Engine.LoadedScene == "MenuScene" && State == ePOPUP_STATE.GunSelection));
		Assert.Equal(level, StaticVariables.iSelectedLevel);
	}

	/// <summary>
	/// Each row lists, in order, the names of the enemies the level creates. The level is not
	/// complete 0.5 s after start. Destroying every listed enemy and clearing the list completes it
	/// within 0.1 s and brings the created count to 0.
	/// </summary>
	[Theory]
	[InlineData(2, "AI_Soldier0 AI_Soldier1 AI_Soldier2")]
	[InlineData(7, "Drone0 Drone1 AI_Soldier2")]
	[InlineData(8, "AIJeep_0 AIJeep_1")]
	[InlineData(9, "AIPatrolling_0 AIPatrolling_1")]
	[InlineData(11, "AIJeep_0 AIJeep_1 AIPlayer_Helicopter_2")]
	[InlineData(14, "AITruck_0 AI_Soldier1")]
	[InlineData(15, "AIPlayer_Boss_Robot_0")]
	[InlineData(20, "AIPlayer_Boss_Human_0 AI_Soldier1")]
	[InlineData(29, "AIPlayer_Boss_BodyGuard_0")]
	[InlineData(45, "AIPlayer_Boss_Helicopter_0")]
	public void SpawnsEachEnemyAndClearedWaveCompletesLevel(int level, string names)
	{
		Play(level);
		List<GameObject> list = AI_managerScripts.Instance.AI_CharactersList;
		Assert.Equal(names, string.Join(" ", list.Select(g => g.name)));
		Assert.Equal(list.Count, AI_managerScripts.Instance.createdPlayerCount);
		Assert.All(list, g => Assert.True(Shown(g.name)));
		// On level 29 the single boss also holds 4 guards.
		if (level == 29) Assert.Equal(4, Obj(names).GetComponent<BossGuardScript>().myGuards.Count);
		Wait(0.5f);
		Assert.False(Shown("LevelCompletedPage"));
		foreach (GameObject g in list) Object.Destroy(g);
		list.Clear();
		Wait(0.1f);
		Assert.True(Shown("LevelCompletedPage"));
		Assert.Equal(0, AI_managerScripts.Instance.createdPlayerCount);
	}

	/// <summary>
	/// Level 15 spawns the robot with 1500 life and two gun points. Within 15 s it has moved, its
	/// agent's destination matches one of its path points, and a volley of two bullets is in
	/// flight.
	/// </summary>
	[Fact]
	public void RobotWalksFiresLosesGunsThenHealthAndDies()
	{
		Play(15);
		AI_RobotScript r = Robot();
		Vector3 start = r.transform.position;
		Assert.Equal(1500f, r.mfLifeTIme);
		Assert.Equal(2, r.GunPointList.Count);
		Assert.True(Until(() => Shown("EnemyBullet(Clone)"), 15), "no volley");
		Assert.NotEqual(start, r.transform.position);
		Assert.Contains(r.RobotPath, p => Vector3.Distance(p.position, r.GetComponent<UnityEngine.AI.NavMeshAgent>().destination) < 0.01f);
		Assert.Equal(2, Object.FindObjectsOfType<AI_bulletScript>().Length);
		HashSet<AI_bulletScript> fired = new HashSet<AI_bulletScript>();
		// 1000 waits of 0.02 s cover 20 s, and 20 / 0.9 is just over 22, which the bound of 23
		// volleys allows for. The HashSet counts each bullet only once across the samples.
		for (int i = 0; i < 1000; i++) { Wait(0.02f); fired.UnionWith(Object.FindObjectsOfType<AI_bulletScript>()); }
		Assert.InRange(fired.Count, 2, 2 * 23); // one firing loop: a volley of two at most every 0.9 s
		// With the gun point list emptied, one hit lowers mfCurrrentLife by the assault bullet
		// damage, and the bar fill becomes the remaining fraction of 1500.
		r.GunPointList.Clear();
		Run("call AI_RobotScript RobortLifeReduce");
		Assert.Equal(1500f - StaticVariables.i_Assault_BulletDamage, r.mfCurrrentLife);
		Assert.Equal(r.mfCurrrentLife / 1500f, r.ImLifeBar.fillAmount);
		// At life 1 the next hit kills the robot, bringing 3500 rewards, one more kill, an
		// explosion, the removal of the life bar canvas and a non-kinematic Rigidbody on every
		// part.
		r.mfCurrrentLife = 1;
		int kills = StarRewardsManager.Instance.iKills;
		Run("call AI_RobotScript RobortLifeReduce");
		Assert.Equal(3500, StaticVariables._iRewardsInLevel);
		Assert.Equal(kills + 1, StarRewardsManager.Instance.iKills);
		Assert.True(Shown("Explosion(Clone)"));
		Assert.False(Shown("RobotLifeBarCanvas"));
		Assert.All(r.RobotParts, p => Assert.False(p.GetComponent<Rigidbody>().isKinematic));
		// Further hits and TriggerPress after death add no reward and no kill, and the agent stays
		// stopped. 0.5 s later the enemy list is empty and the level completes.
		Run("call AI_RobotScript RobortLifeReduce");
		Run("call AI_RobotScript TriggerPress");
		Wait(0.1f);
		Assert.Equal(3500, StaticVariables._iRewardsInLevel);
		Assert.Equal(kills + 1, StarRewardsManager.Instance.iKills);
		Assert.True(r.GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
		Wait(0.5f);
		Assert.Empty(AI_managerScripts.Instance.AI_CharactersList);
		Assert.True(Shown("LevelCompletedPage"));
	}

	/// <summary>
	/// A bullet copied from the robot's prefab and sent a collision with Player leaves the player
	/// at 95 health, plays the player-hit clip and spawns blood. The bullet then compares equal to
	/// null, as destroyed Unity objects do, and its collider is disabled. Against Cover it leaves
	/// the cover at 95 with its own clip and effect, and both effects are gone 1.1 s later.
	/// </summary>
	[Fact]
	public void EnemyBulletHitsPlayerAndCoverWithSoundAndEffect()
	{
		Play(15);
		List<AudioClip> shots = Audio("_EffectsSoundssource").PlayedOneShots;
		GameObject prefab = Robot()._goBulletPrefab;
		GameObject b = Object.Instantiate(prefab);
		BoxCollider box = b.GetComponent<BoxCollider>();
		b.SendMessage("OnCollisionEnter", new Collision(Obj("Player")));
		Assert.Equal(95f, Find<PlayerBehaviour>().fHealth);
		Assert.Equal("_HitPlayer", shots.Last().name);
		Assert.True(Shown("BloodEffect(Clone)"));
		Assert.True(b == null && !box.enabled);
		b = Object.Instantiate(prefab);
		b.SendMessage("OnCollisionEnter", new Collision(Obj("Cover")));
		Assert.Equal(95f, Find<CoverScript>().f_CoverCurrentHealth);
		Assert.Equal("_HitCover", shots.Last().name);
		Assert.True(Shown("CoverHitEffect(Clone)"));
		Wait(1.1f);
		Assert.False(Shown("BloodEffect(Clone)") || Shown("CoverHitEffect(Clone)"));
	}

	/// <summary>
	/// Menu music is playing and has reached volume 0.5 after 3.1 s, and level selection switches
	/// to selection music with a button clip on click. In the level, an effect requested during the
	/// instructions plays nothing. Five OK clicks lead to InGame, after which effects play and the
	/// running loop plays on a looping source until it is stopped.
	/// </summary>
	[Fact]
	public void MusicPerSceneEffectsOnlyInGameAndLoops()
	{
		Menu();
		AudioSource bg = Audio("_BGSoundsource");
		Assert.Equal("MenuMusic", bg.clip.name);
		Assert.True(bg.isPlaying);
		Wait(3.1f);
		Assert.Equal(0.5f, bg.volume, 3);
		Click("PlayButton", ePOPUP_STATE.LevelSelection);
		Assert.Equal("SelectionMusic", bg.clip.name);
		List<AudioClip> shots = Audio("_EffectsSoundssource").PlayedOneShots;
		Assert.Equal("_ButtonSound", shots.Last().name);
		Click("Level1Button", ePOPUP_STATE.GunSelection);
		Click("GunPlayButton");
		Assert.True(Until(() => Engine.LoadedScene == "Slum city_Baking"));
		Assert.Equal("Theme1Music", bg.clip.name);
		Reach(ePOPUP_STATE.Instructions);
		int n = shots.Count;
		Run("call SoundsHandler OnPlayEffect Impact_Cover");
		Assert.Equal(n, shots.Count);
		Click("OkButton"); Click("OkButton"); Click("OkButton"); Click("OkButton"); Click("OkButton");
		Assert.Equal(ePOPUP_STATE.InGame, State);
		Run("call SoundsHandler OnPlayEffect Impact_Cover");
		Assert.Equal("_HitCover", shots.Last().name);
		AudioSource loop = Audio("_LoopEffects");
		Run("call SoundsHandler OnPlayLoopEffect Running");
		Assert.True(loop.isPlaying && loop.loop);
		Assert.Equal("_CharRunning", loop.clip.name);
		Run("call SoundsHandler StopLoopEffects");
		Assert.False(loop.isPlaying);
	}

	/// <summary>
	/// On level 2, missions 2 and 3 are ticked from the start and mission 1 after three kills. The
	/// pause top bar, read 2.1 s after pausing, shows 12 stars, 9/10 energy after the play cost, 4
	/// of 25 missions and 100 coins, with the claim highlight on.
	/// </summary>
	[Fact]
	public void MissionStringsTopBarAndAchievementClaim()
	{
		Play(2, "i|UnlockedLevel|5", "i|TotalStars|12", "i|TotalCoins|100");
		Wait(0.1f);
		Assert.Equal("Kill all 3 enemies", Text("StarMission1"));
		Assert.False(Shown("StarMission1Tick"));
		Assert.True(Shown("StarMission2Tick") && Shown("StarMission3Tick"));
		for (int i = 0; i < 3; i++) Run("call StarRewardsManager OnKillEnemy");
		Wait(0.1f);
		Assert.True(Shown("StarMission1Tick"));
		Click("PauseButton", ePOPUP_STATE.Pause);
		Wait(2.1f);
		Assert.Equal("12", Text("StarCount"));
		Assert.Equal("9/10", Text("EnergyAvailable"));
		Assert.Equal("4/25", Text("MissionCount"));
		Assert.Equal("100", Text("CoinCount"));
		Assert.True(Shown("MissionClaimHighlight"));
		Click("HomeButton");
		Assert.True(Until(() => Engine.LoadedScene == "MenuScene" && State == ePOPUP_STATE.Menu));
		Click("MissionsButton", ePOPUP_STATE.Missions);
		Assert.Equal("Unlock level 2", Text("Mission1Title"));
		Assert.Equal("250", Text("Mission1Coins"));
		Assert.True(Shown("Mission1Claim") && Shown("Mission3NotReached") && Shown("Mission3EnergyReward"));
		Assert.False(Shown("Mission1EnergyReward"));
		// Claiming mission 2 adds 500 (100 to 600), stores AchievementStatus_2 as 2 and swaps the
		// claim button for the claimed mark; the coin counter catches up within 0.1 s.
		Click("Mission2Claim");
		Assert.Equal(600, Coins);
		Assert.Equal(2, Pref("AchievementStatus_2"));
		Assert.True(Shown("Mission2Claimed") && !Shown("Mission2Claim"));
		Wait(0.1f);
		Assert.Equal("600", Text("CoinCount"));
	}

	/// <summary>
	/// Heading around the y axis in degrees, measured from +z toward +x, so a forward vector of (1,
	/// 0, 0) gives 90.
	/// </summary>
	static float Yaw(Transform t) => (float)System.Math.Atan2(t.forward.x, t.forward.z) * Mathf.Rad2Deg;
	/// <summary>
	/// The first transform named n among those GetComponentsInChildren returns for g, or null when
	/// none matches.
	/// </summary>
	static Transform Child(GameObject g, string n) => g.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == n);

	/// <summary>
	/// On the menu, the girl character turns by -25 degrees over one second. Over 450 frames the
	/// play glow's alpha swings from below 0.05 to above 0.95, and the shop icon's sprite sequence
	/// includes _Sprs3 followed by _Sprs1.
	/// </summary>
	[Fact]
	public void SmallEffectsRotateGlowStoreFadeLightAndDebris()
	{
		Menu("i|UnlockedLevel|15", "i|Ins_15|1");
		Transform girl = Obj("GirlCharacter").transform;
		float y0 = Yaw(girl);
		Wait(1);
		Assert.Equal(-25f, Yaw(girl) - y0, 1);
		CanvasGroup glow = Obj("PlayGlow").GetComponent<CanvasGroup>();
		Image shop = Img("ShopIcon");
		var alpha = new List<float>();
		var sprites = new List<string>();
		for (int i = 0; i < 450; i++)
		{
			Engine.Frame();
			alpha.Add(glow.alpha);
			string s = shop.sprite ? shop.sprite.name : "";
			if (sprites.LastOrDefault() != s) sprites.Add(s);
		}
		Assert.True(alpha.Min() < 0.05f && alpha.Max() > 0.95f);
		Assert.Contains("_Sprs3 _Sprs1", string.Join(" ", sprites));
		Click("PlayButton", ePOPUP_STATE.LevelSelection);
		Click("Level15Button", ePOPUP_STATE.GunSelection);
		Click("GunPlayButton", ePOPUP_STATE.InGame);
		// A drone explosion copied from the robot: its light reads 2 at 0.1 s, about 1.5 at 1.0 s
		// and 0 by 2.6 s. By 1.0 s the first debris copy is gone while another debris copy is
		// present.
		GameObject ex = Object.Instantiate(Robot()._DroneExplossion);
		Light light = ex.GetComponent<Light>();
		Wait(0.1f);
		Transform debris = Child(ex, "Debris(Clone)");
		Assert.NotNull(debris);
		Assert.Equal(2f, light.intensity);
		Wait(0.9f);
		Assert.InRange(light.intensity, 1.4f, 1.6f);
		Assert.True(debris == null);
		Assert.NotNull(Child(ex, "Debris(Clone)"));
		Wait(1.6f);
		Assert.Equal(0f, light.intensity);
	}
}
