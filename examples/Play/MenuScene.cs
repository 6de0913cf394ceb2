/*
 * Builds the menu scene: a canvas with MenuHandler and HealthPurchaseController on one object, the
 * top bar, the menu page, a strip of 50 levels, gun selection with upgrade buttons and stat
 * tables, settings, and five popups. Clicks go through M to MenuHandler.OnButtonClick and through
 * G to GunSelectionHandler.OnButtonClick, or are bound straight to the settings, daily bonus and
 * achievements handlers. Some handler fields are passed to Set by names built from strings, so
 * those strings have to match the handler's field names. The helpers below build level tiles,
 * theme locks, upgrade buttons, popups, gun stat arrays, the achievement list the level scene also
 * uses, and mission rows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	static void BuildMenu()
	{
		GameObject canvas = Go("Canvas", null);
		GameObject mgo = Go("MenuHandler", canvas);
		MenuHandler mh = mgo.AddComponent<MenuHandler>();
		HealthPurchaseController hpc = mgo.AddComponent<HealthPurchaseController>();
		// M turns a key into a MenuHandler click, so M("Shop") calls mh.OnButtonClick("Shop").
		UnityAction M(string s) => () => mh.OnButtonClick(s);
		// PopUp overwrites this variable on every call, so a popup's children must be added before
		// the next PopUp call.
		GameObject panel;

		// top bar (hidden at y 52, slides in to 0), coin counter, energy / shop / missions buttons
		TopBarScript tb = TopBar(canvas);
		At(tb.gameObject, 0, 52);
		mh.obj_TopBar = tb.gameObject;
		// Btn's result is used as the parent, which makes LifePurchaseIcon a child of
		// HealthButton.
		mh._LifePurchaseBtn = Go("LifePurchaseIcon", Btn("HealthButton", tb, M("Health")));
		mh.obj_LowHealthObj = Go("LowEnergyIcon", tb);
		GameObject shop = Btn("ShopButton", tb, M("Shop"));
		mh._ShopButton = Go("ShopIcon", shop, typeof(Image));
		// StoreImageFade on the shop icon gets the icon's own Image and three sprites to switch
		// between.
		StoreImageFade sif = mh._ShopButton.AddComponent<StoreImageFade>();
		Set(sif, "_ChangeImg", mh._ShopButton.GetComponent<Image>());
		Fill(sif, null, ("_Sprs", 3));
		Go("ShopGlow", shop, typeof(CanvasGroup), typeof(UIGlowScripts));
		Btn("MissionsButton", tb, M("Mission"));
		mh._VideoAdsButton = Go("VideoAdsButton", tb);
		mh._img = Add<Image>("FadeOverlay", canvas);
		mh.obj_ShopPage = Off(Go("ShopPage", canvas, typeof(ShopHandler), typeof(csAnimationPlay)));
		mh.obj_StorePage = Off(Go("StorePage", canvas, typeof(csAnimationPlay)));

		// menu page
		MenuPageAnimationHandler mp = Add<MenuPageAnimationHandler>("MenuPage", canvas);
		mh.obj_MenuPage = mp.gameObject;
		// Makes eight title objects whose handler fields are named by joining strings, from
		// obj_TitleAssault_A to obj_TitleAssault_Eagle.
		foreach (string n in new[] { "A", "S", "S1", "A1", "U", "L", "T", "Eagle" })
			Set(mp, "obj_TitleAssault_" + n, Go("Title" + n, mp, typeof(CanvasGroup)));
		mp.obj_TitleFury = Go("TitleFury", mp, typeof(CanvasGroup));
		mp.obj_TitleMission = Go("TitleMission", mp, typeof(CanvasGroup));
		mp.obj_CampaignBtn = Btn("PlayButton", mp, M("Play"));
		Go("PlayGlow", mp.obj_CampaignBtn, typeof(CanvasGroup), typeof(UIGlowScripts));
		mp.txt_PlayProgression = Txt("PlayProgress", mp);
		mp.img_CampgianImgChange = Add<Image>("CampaignImage", mp);
		mp.obj_BottomBar = At(Go("MenuBottomBar", mp, typeof(csAnimationPlay)), 0, -100);
		mp._BottomBarSliderAnimation = Sliders("MenuSlider", mp.obj_BottomBar);
		Btn("SettingsButton", mp.obj_BottomBar, M("Settings"));
		mh.txt_SignIn = Txt("SignIn", mp.obj_BottomBar, "Sign In");
		mh.btn_UnlockLevels = Go("UnlockLevelsButton", mp.obj_BottomBar, typeof(Image), typeof(Button));
		mh.Btn_UnlockGuns = Go("UnlockGunsButton", mp.obj_BottomBar, typeof(Image), typeof(Button));
		mh.Btn_UnlockAll = Go("UnlockAllButton", mp.obj_BottomBar, typeof(Image), typeof(Button));
		// The two 3D characters are root objects, not children of the canvas.
		mp._3dCharacterGirl = Go("GirlCharacter", null, typeof(RotateObject));
		mp._3dCharacterBoy = Go("BoyCharacter", null, typeof(RotateObject));
		Fill(mp, null, ("spr_CampiganChange", 4));

		// level selection: 50 levels on a scrolling strip, the two theme locks in the gaps
		LevelSelectionAnimationHandler ls = Add<LevelSelectionAnimationHandler>("LevelSelectionPage", canvas);
		mh.obj_LevelSelectionPage = ls.gameObject;
		ls._Title = Go("LevelTitle", ls, typeof(CanvasGroup), typeof(BlinkEffect));
		ls._ThemeName = Add<Image>("ThemeNameBar", ls);
		ls.txt_ThemeName = Txt("ThemeName", ls);
		ls._SliderContent = Go("SliderContent", ls);
		ls._LevelsBG = Go("LevelsBG", ls._SliderContent, typeof(CanvasGroup));
		// The sprite order is the index map that Level relies on: 0 is locked, 1 unlocked, 2
		// assault, 3 sniper, 4 RPG and 5 boss.
		Sprite[] spr = new[] { "LockedLevel", "UnlockedLevel", "AssaultIcon", "SniperIcon", "RPGIcon", "BossIcon" }.Select(Spr).ToArray();
		ls._LevelsDetails = Enumerable.Range(1, 50).Select(i => Level(i, ls._LevelsBG, spr)).ToArray();
		// The lock x values fall into the gaps that Level leaves. 4650 lies between level 15 (x
		// 4300) and level 16 (x 5000), and 11050 lies between level 35 (x 10600) and level 36 (x
		// 11400).
		ls.Obj_Theme2Lock = ThemeLock(2, ls._LevelsBG, 4650, out mh.txt_Theme2StarCount);
		ls.Obj_Theme3Lock = ThemeLock(3, ls._LevelsBG, 11050, out mh.txt_Theme3StarCount);
		ls.obj_BottomBar = At(Go("LevelBottomBar", ls), 0, -100);
		Btn("LevelBackButton", ls.obj_BottomBar, M("Back"));
		mh.btn_LSUnlock = Go("LevelsUnlockButton", ls.obj_BottomBar, typeof(Image), typeof(Button));
		Off(ls.gameObject);

		// gun selection
		GunSelectionHandler gs = Add<GunSelectionHandler>("GunSelectionPage", canvas);
		mh.obj_GunSelectionPage = gs.gameObject;
		// G turns a key into a GunSelectionHandler click, for example G("Buy").
		UnityAction G(string s) => () => gs.OnButtonClick(s);
		gs.obj_BottomBar = At(Go("GunBottomBar", gs), 0, -100);
		Btn("GunBackButton", gs.obj_BottomBar, M("Back"));
		// PlayEnergyCost is a child of GunPlayButton. This Play key goes to MenuHandler, the same
		// as the menu page's Play button.
		mh.txt_PlayButtonHealth = Txt("PlayEnergyCost", Btn("GunPlayButton", gs.obj_BottomBar, M("Play")));
		Btn("FreeCashButton", gs.obj_BottomBar, M("FreeCash"));
		mh.btn_GS_Unlock = Go("GunsUnlockButton", gs.obj_BottomBar, typeof(Image), typeof(Button));
		mh.obj_HealthReduceIndicator = Off(Go("EnergyReduceIndicator", gs.obj_BottomBar, typeof(CanvasGroup)));
		Btn("DisabledGunButton", gs, G("DisabledGun"));
		gs.obj_AssaultGunsUI = Go("AssaultGunsUI", gs);
		gs.obj_SniperGunsUI = Go("SniperGunsUI", gs);
		gs.obj_RPGGunsUI = Go("RPGGunsUI", gs);
		// There are five assault, three sniper and two RPG buttons. These counts match the gun
		// models and the detail arrays below.
		gs.AssaultGunButtons = Enumerable.Range(1, 5).Select(i => Btn("Gun" + i + "Button", gs.obj_AssaultGunsUI, G("Gun" + i)).GetComponent<Image>()).ToArray();
		gs.SniperGunButtons = Enumerable.Range(1, 3).Select(i => Btn("SGun" + i + "Button", gs.obj_SniperGunsUI, G("SGun" + i)).GetComponent<Image>()).ToArray();
		gs.RPGGunButtons = Enumerable.Range(1, 2).Select(i => Btn("RGun" + i + "Button", gs.obj_RPGGunsUI, G("RGun" + i)).GetComponent<Image>()).ToArray();
		gs.AssaultGunParent = Go("AssaultGunModels", gs);
		gs.SniperGunParent = Go("SniperGunModels", gs);
		gs.RPGGunParent = Go("RPGGunModels", gs);
		gs.AssaultGuns = Enumerable.Range(1, 5).Select(i => Go("AssaultGun" + i, gs.AssaultGunParent)).ToArray();
		gs.SniperGuns = Enumerable.Range(1, 3).Select(i => Go("SniperGun" + i, gs.SniperGunParent)).ToArray();
		gs.RPGGuns = Enumerable.Range(1, 2).Select(i => Go("RPGGun" + i, gs.RPGGunParent)).ToArray();
		gs.txt_GunName = Txt("GunName", gs);
		// The names are built by joining strings, so "ClipSize" becomes the fields
		// txt_ClipSize_Details and txt_ClipSize.
		foreach (string n in new[] { "ClipSize", "Accuracy", "BulletDamage", "ReloadTime" })
		{
			Set(gs, "txt_" + n + "_Details", Txt(n + "Label", gs));
			Set(gs, "txt_" + n, Txt(n, gs));
		}
		gs.obj_Locked = Go("GunLocked", gs);
		gs.txt_GunCost = Txt("GunCost", gs.obj_Locked);
		gs.txt_WatchVideoCount = Txt("VideosToUnlock", gs.obj_Locked);
		Btn("BuyButton", gs.obj_Locked, G("Buy"));
		Btn("WatchVideoButton", gs.obj_Locked, G("WatchVideo"));
		gs.obj_UnLocked = Go("GunUnlocked", gs);
		gs.obj_UnLocked_Assault = Go("AssaultUpgrades", gs.obj_UnLocked);
		gs.obj_UnLocked_Sniper = Go("SniperUpgrades", gs.obj_UnLocked);
		gs.obj_UnLocked_RPG = Go("RPGUpgrades", gs.obj_UnLocked);
		// Upgrade takes the object name, a click key, a stat and a suffix. For example,
		// ("SniperClip", "ClipSize", "_Sniper") fills txt_ClipSizeUpgradeVal_Sniper. The sniper's
		// Silencer row uses the Damage key, and all three gun types share the four keys.
		Upgrade(gs, gs.obj_UnLocked_Assault, "Clip", G("Clip"), "ClipSize", "");
		Upgrade(gs, gs.obj_UnLocked_Assault, "Accuracy", G("Accuracy"), "Accuracy", "");
		Upgrade(gs, gs.obj_UnLocked_Assault, "Damage", G("Damage"), "BulletDamage", "");
		Upgrade(gs, gs.obj_UnLocked_Assault, "Reload", G("ReloadTime"), "ReloadTime", "");
		Upgrade(gs, gs.obj_UnLocked_Sniper, "SniperClip", G("Clip"), "ClipSize", "_Sniper");
		Upgrade(gs, gs.obj_UnLocked_Sniper, "SniperAccuracy", G("Accuracy"), "Accuracy", "_Sniper");
		Upgrade(gs, gs.obj_UnLocked_Sniper, "Silencer", G("Damage"), "Silencer", "_Sniper");
		Upgrade(gs, gs.obj_UnLocked_Sniper, "SniperReload", G("ReloadTime"), "ReloadTime", "_Sniper");
		Upgrade(gs, gs.obj_UnLocked_RPG, "RPGReload", G("ReloadTime"), "ReloadTime", "_RPG");
		gs.obj_GunIns = PopUp("GunInstructionPopUp", gs, out panel);
		gs.Text_GunIns = Txt("GunInstruction", panel);
		Btn("GunInsCloseButton", panel, G("Close"));
		// The Gun arguments are name, cost, clip, damage, accuracy, reload and a cost multiplier
		// k. For the Battle Rifle the clip table is {35,5,5,5,5} and its upgrade costs are
		// Costs(200), which is {0,200,400,600,800}.
		gs.AssaultGunDetails = new[] {
			Gun("Carbine", 0, 30, 20, 50, 2.5f, 1), Gun("Battle Rifle", 1500, 35, 25, 55, 2.25f, 2), Gun("Assault Rifle", 3000, 40, 30, 60, 2f, 3),
			Gun("Tactical Rifle", 5000, 45, 35, 65, 1.75f, 4), Gun("Machine Gun", 8000, 60, 40, 55, 3f, 5) };
		gs.SniperGunDetails = new[] { Sniper("Hunting Rifle", 0, 5, 60, 3f, 1), Sniper("Marksman Rifle", 2500, 7, 70, 2.75f, 2), Sniper("Heavy Sniper", 6000, 10, 80, 2.5f, 3) };
		// RPG tables are written inline: reload starts at 4 or 3.5 and then has four steps.
		// Upgrade costs are Costs(300) = {0,300,600,900,1200} and Costs(500).
		gs.RPGGunDetails = new[] {
			new RPG_GunDetails_UI { str_GunName = "Rocket Launcher", i_GunCost = 0, i_Reloadtime = new[] { 4f, 0.5f, 0.5f, 0.5f, 0.5f }, i_Reloadtime_UpgradeCost = Costs(300) },
			new RPG_GunDetails_UI { str_GunName = "Twin Rocket Launcher", i_GunCost = 5000, i_Reloadtime = new[] { 3.5f, 0.25f, 0.25f, 0.25f, 0.25f }, i_Reloadtime_UpgradeCost = Costs(500) } };
		Off(gs.gameObject);

		// settings and credits
		SettingsPageHandler sp = Add<SettingsPageHandler>("SettingsPage", canvas);
		mh.obj_SettingsPage = sp.gameObject;
		sp.obj_BottomBar = At(Go("SettingsBottomBar", sp), 0, -100);
		GameObject snd = Btn("SoundButton", sp, M("Sound"));
		mh._soundBtn = snd.GetComponent<Image>();
		mh._SoundSte = Txt("SoundText", snd);
		// obj_Scale holds the sound and credits buttons. Credits and Close go straight to
		// SettingsPageHandler, not to MenuHandler.
		sp.obj_Scale = new[] { snd, Btn("CreditsButton", sp, () => sp.OnButtonClick("Credits")) };
		Btn("SettingsBackButton", sp.obj_BottomBar, M("Back"));
		sp.obj_Credits = PopUp("CreditsPopUp", sp, out panel);
		Txt("CreditsText", panel, "Design, code and art: the game team.");
		Btn("CreditsCloseButton", panel, () => sp.OnButtonClick("Close"));
		Off(sp.gameObject);

		// the five popups
		mh.obj_FirstTimePopUp = PopUp("FirstTimePopUp", canvas, out panel);
		Txt("FirstTimeText", panel, "Welcome, soldier! Here are 1000 coins to start.");
		Btn("FirstTimeCloseButton", panel, M("Close"));

		mh.obj_DailyBonusPopUp = PopUp("DailyBonusPopUp", canvas, out panel);
		DailyBonusUIHandler db = mh.obj_DailyBonusPopUp.AddComponent<DailyBonusUIHandler>();
		// There are seven reward texts, and Day i reads rewards[i - 1].
		string[] rewards = { "1500 coins", "2000 coins, 2 energy", "3500 coins, 5 energy", "Half price upgrades", "Half price guns", "10000 coins, 1 hour free energy", "50000 coins, 3 hours free energy" };
		db._TodayButton = Enumerable.Range(1, 7).Select(i =>
		{
			Image day = Add<Image>("Day" + i, panel);
			Txt("Day" + i + "Today", day, "Today");
			Txt("Day" + i + "Reward", day, rewards[i - 1]);
			return day;
		}).ToArray();
		db._ClaimBonusTimer = Txt("ClaimTimer", panel);
		// Claim and close are bound as method groups on the DailyBonusUIHandler added to the
		// popup.
		Btn("DailyClaimButton", panel, db.OnClaimClick);
		Btn("DailyCloseButton", panel, db.OnCloseClick);

		mh.obj_MissionsPopUp = PopUp("MissionsPopUp", canvas, out panel);
		// The AchievmentsHandler goes on the MenuHandler's own object, and its list comes from
		// Achievements below.
		AchievmentsHandler ah = mh.gameObject.AddComponent<AchievmentsHandler>();
		ah._Achievements = Achievements();
		// The 25 rows match the 25 entries that Achievements returns. Each row claims with its
		// 1-based number.
		ah._Rows = Enumerable.Range(1, 25).Select(i => MissionRow(i, panel, ah)).ToArray();
		Btn("MissionsCloseButton", panel, M("Close"));

		mh.obj_HealthPurchasePopUp = PopUp("HealthPurchasePopUp", canvas, out panel);
		hpc.txt_EnergyCount = Txt("EnergyCount", panel);
		Btn("HealthCloseButton", panel, M("Close"));

		mh.obj_FreeCash = PopUp("FreeCashPopUp", canvas, out panel);
		mh.btn_Twitter = Go("FollowButton", panel, typeof(Image), typeof(Button));
		mh.btn_fb = Go("LikeButton", panel, typeof(Image), typeof(Button));
		mh.btn_Youtube = Go("SubscribeButton", panel, typeof(Image), typeof(Button));
		mh.btn_Insta = Go("InstaButton", panel, typeof(Image), typeof(Button));
		mh.btn_insta = Go("InstaFollowButton", panel, typeof(Image), typeof(Button));
		Btn("FreeCashCloseButton", panel, M("Close"));
		Fill(mh);
	}

	static LevelDetails Level(int i, GameObject bg, Sprite[] s)
	{
		string n = "Level" + i;
		// x = 100 + (i - 1) * 300, plus 400 after level 15 and another 400 after level 35. That
		// puts level 1 at 100, level 16 at 5000, level 36 at 11400 and level 50 at 15600.
		LevelDetails d = At(Go(n, bg), 100 + (i - 1) * 300 + (i > 15 ? 400 : 0) + (i > 35 ? 400 : 0), 0).AddComponent<LevelDetails>();
		GameObject b = Go(n + "Button", d, typeof(Image), typeof(Button), typeof(LevelsButtonClick));
		Txt(n + "Name", b);
		d._ButtonImg = b.GetComponent<Image>();
		d._UnlockedObj = Go(n + "Unlocked", d);
		d._txtLevelNo = Txt(n + "No", d._UnlockedObj);
		d.Star1 = Add<Image>(n + "Star1", d._UnlockedObj);
		d.Star2 = Add<Image>(n + "Star2", d._UnlockedObj);
		d.Star3 = Add<Image>(n + "Star3", d._UnlockedObj);
		// All three star images share one sprite, which is loaded here.
		d.Star1.sprite = d.Star2.sprite = d.Star3.sprite = Spr("Star");
		Add<Image>(n + "Mode", d._UnlockedObj);
		// The locked state object is a Text labelled "Locked".
		d._LockedObj = Txt(n + "Lock", d, "Locked").gameObject;
		// Sprites are taken by fixed index, so s needs the six entries in the order BuildMenu
		// gives them.
		d._LockedImg = s[0]; d._UnlockedImg = s[1]; d.AssaultImg = s[2]; d.SniperImg = s[3]; d.RPGImg = s[4]; d.BossImg = s[5];
		return d;
	}

	static GameObject ThemeLock(int theme, GameObject bg, float x, out Text stars)
	{
		// The lock has an Image and an icon, and its star-count text is handed to the caller
		// through stars.
		GameObject l = At(Go("Theme" + theme + "Lock", bg, typeof(Image)), x, 0);
		Go("Theme" + theme + "LockIcon", l);
		stars = Txt("Theme" + theme + "StarCount", l);
		return l;
	}

	// An upgrade button (Button + Image) holding its value, cost and done texts.
	static void Upgrade(GunSelectionHandler gs, GameObject parent, string name, UnityAction a, string stat, string suffix)
	{
		// The three texts live under the button and are stored in fields named "txt_" + stat +
		// UpgradeVal, UpgradeCost or UpgradeComplete, followed by the suffix.
		GameObject b = Btn(name + "Button", parent, a);
		Set(gs, "txt_" + stat + "UpgradeVal" + suffix, Txt(name + "Value", b));
		Set(gs, "txt_" + stat + "UpgradeCost" + suffix, Txt(name + "Cost", b));
		Set(gs, "txt_" + stat + "UpgradeComplete" + suffix, Txt(name + "Done", b, "Max level"));
	}

	static GameObject PopUp(string name, UnityEngine.Object parent, out GameObject panel)
	{
		// The popup root holds PopUpAnimation with a fade, a panel passed y -800, two eagles and a
		// banner. The panel object is stored in obj_MoveCenterObject and also returned through
		// panel.
		GameObject p = Off(Go(name, parent));
		PopUpAnimation pa = p.AddComponent<PopUpAnimation>();
		pa.obj_FadeObj = Go(name + "Fade", p, typeof(CanvasGroup));
		panel = pa.obj_MoveCenterObject = At(Go(name + "Panel", p), 0, -800);
		pa.obj_Eagle_Left = Go(name + "EagleLeft", panel);
		pa.obj_Eagle_Right = Go(name + "EagleRight", panel);
		pa.obj_ScalingObj = Go(name + "Banner", panel);
		return p;
	}

	/// <summary>
	/// Steps(b, s) is a base value followed by four equal steps, so Steps(30, 5) = {30,5,5,5,5}.
	/// Costs(c) = {0,c,2c,3c,4c}, which makes index 0 free.
	/// </summary>
	static int[] Steps(int b, int s) => new[] { b, s, s, s, s };
	static int[] Costs(int c) => new[] { 0, c, 2 * c, 3 * c, 4 * c };

	/// <summary>
	/// k scales every upgrade cost. For the Machine Gun (k = 5) the damage costs are Costs(750) =
	/// {0,750,1500,2250,3000}, and the reload table is rel followed by four 0.25 steps.
	/// </summary>
	static GunDetails_UI Gun(string n, int cost, int clip, int dmg, int acc, float rel, int k) => new GunDetails_UI
	{
		str_GunName = n, i_GunCost = cost,
		i_ClipSize = Steps(clip, 5), i_ClipSize_UpgradeCost = Costs(100 * k),
		i_BulletDamage = Steps(dmg, 5), i_BulletDamage_UpgradeCost = Costs(150 * k),
		i_Accuracy = Steps(acc, 5), i_Accuracy_UpgradeCost = Costs(120 * k),
		i_Reloadtime = new[] { rel, 0.25f, 0.25f, 0.25f, 0.25f }, i_Reloadtime_UpgradeCost = Costs(80 * k)
	};

	/// <summary>
	/// The sniper clip steps by 1 and accuracy by 4. The silencer is a two-entry table, {0,1}, with
	/// costs {0,1000k}.
	/// </summary>
	static Sniper_GunDetails_UI Sniper(string n, int cost, int clip, int acc, float rel, int k) => new Sniper_GunDetails_UI
	{
		str_GunName = n, i_GunCost = cost,
		i_ClipSize = Steps(clip, 1), i_ClipSize_UpgradeCost = Costs(100 * k),
		i_Silencer = new[] { 0, 1 }, i_Silencer_UpgradeCost = new[] { 0, 1000 * k },
		i_Accuracy = Steps(acc, 4), i_Accuracy_UpgradeCost = Costs(150 * k),
		i_Reloadtime = new[] { rel, 0.25f, 0.25f, 0.25f, 0.25f }, i_Reloadtime_UpgradeCost = Costs(80 * k)
	};

	// 25 achievements: unlock levels, collect stars, three-star levels.
	internal static AchievementDetails[] Achievements()
	{
		// The lists hold 9, 8 and 8 goals, 25 in all, which matches the 25 mission rows.
		int[][] goals = { new[] { 2, 5, 10, 15, 20, 25, 30, 40, 50 }, new[] { 5, 10, 20, 30, 45, 60, 80, 100 }, new[] { 1, 3, 5, 10, 15, 20, 30, 50 } };
		string[] title = { "Unlock level {0}", "Collect {0} stars", "Three-star levels: {0}" };
		// GoalType is the list index t. Cash is 250 * (position + 1), and every third goal (i = 2,
		// 5, 8) also gives 2 health. "Collect 20 stars" is t = 1, i = 2, so it gives 750 cash and
		// 2 health.
		return Enumerable.Range(0, 3).SelectMany(t => goals[t].Select((v, i) => new AchievementDetails
		{
			Title = string.Format(title[t], v), Description = t == 0 ? "Reach level " + v + "." : t == 1 ? "Earn " + v + " stars in total." : "Finish " + v + " level(s) with all three stars.",
			CashReward = 250 * (i + 1), HealthReward = i % 3 == 2 ? 2 : 0, GoalType = t, GoalValue = v
		})).ToArray();
	}

	static MissionDetails MissionRow(int i, GameObject parent, AchievmentsHandler ah)
	{
		string n = "Mission" + i;
		MissionDetails m = Add<MissionDetails>(n, parent);
		m.txt_Title = Txt(n + "Title", m);
		m.txt_Des = Txt(n + "Text", m);
		m.txt_RewardsCoin = Txt(n + "Coins", m);
		m.RewardsLife = Go(n + "EnergyReward", m);
		m.txt_RewardsLife = Txt(n + "Energy", m.RewardsLife);
		// i is this call's parameter, so each row's claim calls OnClaimClick with its own number
		// from 1 to 25.
		m.btn_Claim = Btn(n + "Claim", m, () => ah.OnClaimClick(i));
		Txt(n + "ClaimLabel", m.btn_Claim, "Claim");
		m.btn_ClaimDisable = Txt(n + "NotReached", m, "Not reached").gameObject;
		m.Btn_Claimed = Txt(n + "Claimed", m, "Claimed").gameObject;
		return m;
	}
}
