/*
 * Builds a level scene at run time: the camera, an in-game canvas with its HUD, the pause, fail
 * and complete pages, the instructions and the resume popup, and then the game manager, player,
 * cover wall and enemy spawn list. Each button wired here goes through the local function U to
 * InGameUIManager.OnButtonClick with a string key. UI and page-handler fields are filled in as
 * their objects are made, so the handlers hold their references as soon as BuildLevel returns. The
 * spawn entries are picked from the selected level number and laid out by the local function S,
 * using prefabs from a new Prefabs instance. StarRow, StatRow, TopBar and Sliders build shared
 * rows, and the menu builder uses TopBar and Sliders as well.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;
using WorldWarII;

public static partial class Scenes
{
	// The six level scenes share this builder; the spawns follow StaticVariables.iSelectedLevel.
	static void BuildLevel()
	{
		// The level is read once, at build time. The protected partner and the spawn branches
		// further down both test this copy, so changing the static value later has no effect on
		// this scene.
		int lv = StaticVariables.iSelectedLevel;
		Go("Main Camera", null, typeof(Camera)).tag = "MainCamera";
		GameObject canvas = Go("Canvas", null);
		InGameUIManager ui = Add<InGameUIManager>("InGameUI", canvas);
		// U captures ui and turns a key into a click action, so U("Pause") calls
		// ui.OnButtonClick("Pause"). The key strings are the only link between a button and its
		// handling.
		UnityAction U(string s) => () => ui.OnButtonClick(s);

		// HUD
		ui.obj_HUD = Go("HUD", canvas);
		Btn("PauseButton", ui.obj_HUD, U("Pause"));
		ui.obj_MainPlayerHealthBar = Add<Image>("PlayerHealthBar", ui.obj_HUD);
		ui.obj_MainPlayImage = Add<Image>("PlayerPortrait", ui.obj_HUD);
		ui.obj_MainPlayerHeart = Go("PlayerHeart", ui.obj_HUD);
		ui.obj_ProtectedPlayerHUD = Off(Go("ProtectedPlayerHUD", ui.obj_HUD));
		ui.obj_ProtectedPlayerHealthBar = Add<Image>("ProtectedPlayerHealthBar", ui.obj_ProtectedPlayerHUD);
		ui.obj_ProtectedPlayerHeart = Go("ProtectedPlayerHeart", ui.obj_ProtectedPlayerHUD);
		ui.obj_HeadShotUI = Go("HeadShotUI", ui.obj_HUD, typeof(CanvasGroup));
		ui.obj_AlertUI = Go("AlertUI", ui.obj_HUD, typeof(CanvasGroup));
		ui.obj_Reload = Go("ReloadUI", ui.obj_HUD, typeof(CanvasGroup));
		// These three overlays start invisible through a CanvasGroup alpha of 0 rather than by
		// being turned off, so their objects stay in the hierarchy from the start.
		foreach (GameObject g in new[] { ui.obj_HeadShotUI, ui.obj_AlertUI, ui.obj_Reload }) g.GetComponent<CanvasGroup>().alpha = 0;
		ui.Txt_Reload = Txt("Reload", ui.obj_Reload);
		UpdateMissionString ms = Add<UpdateMissionString>("StarMissions", ui.obj_HUD);
		// Each star mission gets a text and a tick object, all parented under the
		// UpdateMissionString object, in the order 1, 2, 3.
		ms.txt_Mission1Str = Txt("StarMission1", ms); ms.Tick1 = Go("StarMission1Tick", ms);
		ms.txt_Mission2Str = Txt("StarMission2", ms); ms.Tick2 = Go("StarMission2Tick", ms);
		ms.txt_Mission3Str = Txt("StarMission3", ms); ms.Tick3 = Go("StarMission3Tick", ms);

		// top bar, shown over the result and pause pages
		ui.obj_TopBar = Off(TopBar(canvas).gameObject);
		ui.obj_TopCinematicBG = At(Go("TopCinematicBar", canvas), 0, 400);
		ui.obj_BottomCinematicBG = At(Go("BottomCinematicBar", canvas), 0, -400);

		// pause page
		PausePageAnimationHandler pp = Add<PausePageAnimationHandler>("PausePage", canvas);
		// InGameUIManager and PausePageAnimationHandler point at the same GameObject, so either of
		// them can show or hide the page.
		ui.obj_PausePage = pp.gameObject;
		pp.obj_BgParent = Go("PauseBG", pp, typeof(CanvasGroup));
		pp.obj_Bg = Go("PauseBGImage", pp.obj_BgParent);
		pp.obj_Mission = Add<Image>("PauseHeader", pp);
		pp.obj_Completed = Txt("PauseTitle", pp, "PAUSED").gameObject;
		pp.particle_MissionEffect = Off(Go("PauseParticles", pp));
		pp.obj_Base = Add<CanvasGroup>("PauseBase", pp);
		// Each mission row has the child layout noted above StarRow, with icons first and text
		// second.
		pp.obj_Mission1 = StarRow("PauseMission1", pp.obj_Base);
		pp.obj_Mission2 = StarRow("PauseMission2", pp.obj_Base);
		pp.obj_Mission3 = StarRow("PauseMission3", pp.obj_Base);
		pp.obj_BottomBar = At(Go("PauseBottomBar", pp), 0, -100);
		// The pause bar gets four slider objects, PauseSlider1 to PauseSlider4.
		pp._BottomBarSliderAnimation = Sliders("PauseSlider", pp.obj_BottomBar);
		Btn("ResumeButton", pp.obj_BottomBar, U("Resume"));
		Btn("RetryButton", pp.obj_BottomBar, U("Retry"));
		Btn("HomeButton", pp.obj_BottomBar, U("Home"));
		GameObject snd = Btn("SoundsButton", pp.obj_BottomBar, U("Sounds"));
		// The sound button's Image and label text go to InGameUIManager, which lets it show the
		// sound state on the pause page.
		ui._soundBtn = snd.GetComponent<Image>();
		ui._SoundSte = Txt("SoundText", snd);
		Off(pp.gameObject);

		// level failed page
		LevelFailedAnimationHandler lf = Add<LevelFailedAnimationHandler>("LevelFailedPage", canvas);
		ui.obj_LevelFailed = lf.gameObject;
		lf.obj_BgParent = Off(Go("FailBG", lf, typeof(CanvasGroup)));
		lf.obj_Bg = Go("FailBGImage", lf.obj_BgParent);
		lf.obj_Mission = Add<Image>("FailHeader", lf);
		lf.obj_Failed = Txt("FailTitle", lf, "MISSION FAILED").gameObject;
		lf.particle_MissionEffect = Off(Go("FailParticles", lf));
		lf.txt_FailedReason = Txt("FailReason", lf);
		lf.obj_Base = Add<CanvasGroup>("FailBase", lf);
		// StatRow writes the value Text straight into the handler's field through its out
		// parameter, and each value starts as "0".
		lf.obj_Time = StatRow("FailTime", lf.obj_Base, "Time :", out lf.txt_TimeVal);
		lf.obj_HeadShots = StatRow("FailHeadShots", lf.obj_Base, "Head Shots :", out lf.txt_HeadShotsVal);
		lf.obj_Accuracy = StatRow("FailAccuracy", lf.obj_Base, "Accuracy :", out lf.txt_AccuracyVal);
		lf.obj_Rewards = StatRow("FailRewards", lf.obj_Base, "Rewards :", out lf.txt_RewardsVal);
		lf.btn_Home = Btn("HomeButton", lf, U("Home"));
		lf.btn_Retry = Btn("RetryButton", lf, U("Retry"));
		// This button gets an Image and a Button but no click listener in this builder.
		lf.btn_MoreGames = Go("MoreGamesButton", lf, typeof(Image), typeof(Button));
		Off(lf.gameObject);

		// level completed page
		LevelCompletedAnimationHandler lc = Add<LevelCompletedAnimationHandler>("LevelCompletedPage", canvas);
		ui.obj_LevelCompleted = lc.gameObject;
		lc.obj_BgParent = Off(Go("CompleteBG", lc, typeof(CanvasGroup)));
		lc.obj_Bg = Go("CompleteBGImage", lc.obj_BgParent);
		lc.obj_Mission = Add<Image>("CompleteHeader", lc);
		lc.obj_Completed = Txt("CompleteTitle", lc, "MISSION COMPLETED").gameObject;
		lc.particle_MissionEffect = Off(Go("CompleteParticles", lc));
		// Three star objects, Star1 to Star3, each get a "*" text child named StarNEarned. The
		// array order follows the numbers 1 to 3.
		lc._Stars = Enumerable.Range(1, 3).Select(i => { GameObject s = Off(Go("Star" + i, lc)); Off(Txt("Star" + i + "Earned", s, "*").gameObject); return s; }).ToArray();
		lc.obj_Base = Add<CanvasGroup>("CompleteBase", lc);
		// Unlike the fail page, which puts its rows directly under its base, the complete page
		// nests every row in CompletePages, and obj_BaseToMove points at that inner object.
		lc.obj_BaseToMove = Go("CompletePages", lc.obj_Base);
		lc.obj_Mission1 = StarRow("CompleteMission1", lc.obj_BaseToMove);
		lc.obj_Mission2 = StarRow("CompleteMission2", lc.obj_BaseToMove);
		lc.obj_Mission3 = StarRow("CompleteMission3", lc.obj_BaseToMove);
		lc.obj_Time = StatRow("CompleteTime", lc.obj_BaseToMove, "Time :", out lc.txt_TimeVal);
		lc.obj_HeadShots = StatRow("CompleteHeadShots", lc.obj_BaseToMove, "Head Shots :", out lc.txt_HeadShotsVal);
		lc.obj_Accuracy = StatRow("CompleteAccuracy", lc.obj_BaseToMove, "Accuracy :", out lc.txt_AccuracyVal);
		lc.obj_Rewards = StatRow("CompleteRewards", lc.obj_BaseToMove, "Rewards :", out lc.txt_RewardsVal);
		lc.obj_BottomBar = At(Go("CompleteBottomBar", lc), 0, -100);
		lc._BottomBarSliderAnimation = Sliders("CompleteSlider", lc.obj_BottomBar);
		lc.btn_Home = Btn("HomeButton", lc, U("Home"));
		lc.btn_Next = Btn("NextButton", lc, U("Next"));
		lc.btn_Retry = Btn("RetryButton", lc, U("Retry"));
		// Each of the six result-page buttons gets its own CanvasGroup. The loop comes after both
		// pages because it reads buttons from both handlers.
		foreach (GameObject b in new[] { lf.btn_Home, lf.btn_Retry, lf.btn_MoreGames, lc.btn_Home, lc.btn_Next, lc.btn_Retry }) b.AddComponent<CanvasGroup>();
		// the rewarded video's callback calls InGameUIManager.On2XRewards; no button handler here
		ui.btn_2xReward = lc.btn_DoubleReward = Go("DoubleRewardButton", lc, typeof(Image));
		ui._shareDes = Txt("ShareText", lc, "Share your win with friends!");
		ui._RateDes = Txt("RateText", lc, "Enjoying the game? Rate us!");
		Off(lc.gameObject);

		// instructions
		InstructionsHandler ih = Add<InstructionsHandler>("Instructions", canvas);
		// The instructions root carries a CanvasGroup alongside InstructionsHandler.
		ih.gameObject.AddComponent<CanvasGroup>();
		ui.obj_Instructions = ih.gameObject;
		// One text for each instruction topic the handler can show. The texts are set here, not in
		// the scene data.
		ih._Shoot = "Tap the fire button to shoot.";
		ih._Rotate = "Drag on the screen to look around.";
		ih._Missions = "Complete the three missions at the top to earn stars.";
		ih._Health = "Watch your health bar; take cover to stay alive.";
		ih._NormalAI = "Enemy soldiers take cover and shoot back. Take them down.";
		ih._Drone = "Drones fly in fast. Shoot them before they reach you.";
		ih._WhiteEyeAI = "White-eyed enemies spot you quickly. Stay hidden.";
		ih._GreenPoint = "Green points mark where you can move.";
		ih._PinkPoint = "Pink points mark targets to reach.";
		ih._Civilians = "Do not shoot the civilians.";
		ih._Truck = "Stop the truck before it escapes.";
		ih._Helicopter = "Shoot the helicopter down.";
		ih._TrainJeep = "Jeeps chase the train. Destroy them.";
		ih._Boss = "Shoot off the robot's guns first, then destroy it.";
		ih._ProtectPlayer = "Protect your partner. If they die, the mission fails.";
		ih.obj_Fade = Go("InstructionFade", ih);
		ih.obj_BasicIns = Go("BasicInstruction", ih);
		ih.BasicInsTex = Txt("BasicInstructionText", ih.obj_BasicIns);
		ih.obj_PickRepresentation = Go("PickInstruction", ih);
		ih.InsText = Txt("InstructionText", ih.obj_PickRepresentation);
		ih.InsImg = Add<Image>("InstructionImage", ih.obj_PickRepresentation);
		Btn("OkButton", ih, U("Ok"));
		Fill(ih);
		Off(ih.gameObject);

		ui.obj_ResumeLevel = Off(Go("ResumePopUp", canvas));
		Txt("ResumeText", ui.obj_ResumeLevel, "You were spotted!");
		Btn("CancelButton", ui.obj_ResumeLevel, U("Cancel"));
		Fill(ui, null, ("spr_Players", 2));

		// game managers, player, cover, spawns
		GameObject gm = Go("GameManager", null, typeof(AI_managerScripts), typeof(GamePlayManager), typeof(GameTimerHandler));
		// This is the same 25-entry achievement list that the menu scene builds.
		gm.AddComponent<AchievmentsHandler>()._Achievements = Achievements();
		// The AI character list starts empty rather than null.
		gm.GetComponent<AI_managerScripts>().AI_CharactersList = new List<GameObject>();
		LevelManager lm = gm.AddComponent<LevelManager>();
		// LevelData is its own root object. LevelManager reaches it only through scr_LvlData.
		LevelData ld = Add<LevelData>("LevelData", null);
		lm.scr_LvlData = ld;
		ld.obj_player = Go("Player", null, typeof(PlayerBehaviour));
		ld.obj_player.tag = "Player";
		At(Go("PlayerLookAt", ld.obj_player), 0, 1.6f);
		// Only level 6 gets a protected partner, tagged PlayerProtect and with a child tagged
		// Bone. The protected-player HUD objects are built for every level.
		if (lv == 6)
		{
			GameObject protectedPlayer = At(Go("ProtectedPlayer", null, typeof(ProtectPlayerNavmeshHandler)), 2, 0);
			protectedPlayer.tag = "PlayerProtect";
			Go("ProtectedPlayerBone", protectedPlayer).tag = "Bone";
		}
		// The cover wall sits at z 3 and has a child tagged Cover. isEnabledUI is switched on
		// here.
		CoverScript cover = Add<CoverScript>("CoverWall", null);
		cover.isEnabledUI = true;
		cover.transform.position = new Vector3(0, 0, 3);
		Go("Cover", cover).tag = "Cover";

		// Every level build makes a new Prefabs instance, so each build creates its prefab objects
		// again.
		Prefabs p = new Prefabs();
		lm.BodyGurad_AI_Prefab = p.Bodyguard;
		GameObject points = Go("SpawnPoints", null);
		// S adds one AISpawnData. The index k is 1-based and comes from the current count, so
		// spawn objects are numbered in call order. The start point is at x = k * 6 - 15 and z 24,
		// which gives x -9 for k = 1 and x 3 for k = 3.
		void S(string fn, GameObject prefab, int level, float delay, AICoverState cs = AICoverState.Cover)
		{
			int k = ld._AISpawns.Count + 1;
			Transform st = Go("Start" + k, points).transform;
			st.position = new Vector3(k * 6 - 15, 0, 24);
			Transform end = Go("Path" + k, points).transform;
			// The three path points step x by -3, 0 and +3 around the start x, with z at 18, 16
			// and 14. For k = 2 the base x is -3, so the points are (-6,0,18), (-3,0,16) and
			// (0,0,14).
			for (int i = 0; i < 3; i++) Go("Path" + k + "Point" + (i + 1), end).transform.position = new Vector3(k * 6 - 15 + (i - 1) * 3, 0, 18 - i * 2);
			// Only CreateAIFunction entries swap EndPoint for a cover point at z 12. The Path
			// object and its points are still built, but this entry does not refer to them.
			if (fn == "CreateAIFunction") { end = Go("CoverPoint" + k, points).transform; end.position = new Vector3(k * 6 - 15, 0, 12); }
			ld._AISpawns.Add(new AISpawnData { str_CreateFunction = fn, AIPrefab = prefab, StartPoint = st, EndPoint = end, AILevel = level, Delay = delay, CoverState = cs });
		}
		// Integer division raises the AI level once per ten levels: levels 1 to 9 give 1, levels
		// 10 to 19 give 2, and level 50 gives 6. The boss robot ignores this and uses level 3.
		int lvl = 1 + lv / 10;
		// The branches are tested in order, so a level that appears in several lists takes the
		// first match. The order is the boss list, level 7, the train list, 14, the RPG list, the
		// stealth list, 20, 29 and 45. Any other level gets three soldiers, and only the middle
		// one has NoCover. The fourth argument is the spawn delay: on level 7 the drones come at 1
		// and 3 and the soldier at 0.
		if (StaticVariables._iBossLevels.Contains(lv)) S("CreateAIBossRobot", p.Robot, 3, 1);
		else if (lv == 7) { S("CreateDroneAIFunction", p.Drone, lvl, 1); S("CreateDroneAIFunction", p.Drone, lvl, 3); S("CreateAIFunction", p.Soldier, lvl, 0); }
		else if (StaticVariables._iTrain.Contains(lv)) { S("CreateJeepTrain", p.Jeep, lvl, 1); S("CreateJeepTrain", p.Jeep, lvl, 4); }
		else if (lv == 14) { S("CreateTruck", p.Truck, lvl, 2); S("CreateAIFunction", p.Soldier, lvl, 0); }
		else if (StaticVariables._iRPGLevels.Contains(lv)) { S("CreateJeep", p.Jeep, lvl, 1); S("CreateJeepMoveShoot", p.Jeep, lvl, 3); S("CreateAIHelicopter", p.Chopper, lvl, 5); }
		else if (StaticVariables._iStealthLevels.Contains(lv)) { S("CreatePatrollingAI", p.Patrol, lvl, 1); S("CreatePatrollingAI", p.Patrol, lvl, 2); }
		else if (lv == 20) { S("CreateAIBossHuman", p.HumanBoss, lvl, 2); S("CreateAIFunction", p.Soldier, lvl, 0); }
		else if (lv == 29) S("CreateAIBodyGuard", p.GuardedBoss, lvl, 2);
		else if (lv == 45) S("CreateAIHelicopterBoss", p.FlightBoss, lvl, 2);
		else for (int i = 0; i < 3; i++) S("CreateAIFunction", p.Soldier, lvl, 0, i == 1 ? AICoverState.NoCover : AICoverState.Cover);
	}

	// A mission row: child 0 holds the done (0) and not done (1) icons, child 1 the mission text.
	static CanvasGroup StarRow(string name, UnityEngine.Object parent)
	{
		// The creation order fixes the child indexes: Done comes before NotDone under the icons,
		// and the icons come before the text. Reordering these lines changes which child is which.
		CanvasGroup r = Add<CanvasGroup>(name + "Row", parent);
		GameObject icons = Go(name + "Icons", r);
		Txt(name + "Done", icons, "Done");
		Txt(name + "NotDone", icons, "Not done");
		Txt(name, r);
		return r;
	}

	// A result row: child 0 its label, child 1 its value.
	static CanvasGroup StatRow(string name, UnityEngine.Object parent, string label, out Text val)
	{
		// The label comes from the caller, and the value text starts as "0" until the page fills
		// it in.
		CanvasGroup r = Add<CanvasGroup>(name + "Row", parent);
		Txt(name + "Label", r, label);
		val = Txt(name, r, "0");
		return r;
	}

	// The top bar with its texts and the coin counter, in the menu and in each level.
	static TopBarScript TopBar(GameObject canvas)
	{
		// The coin text is parented to the top bar itself, not to the Coins object that holds
		// UpdateCoinCount.
		TopBarScript tb = Add<TopBarScript>("TopBar", canvas);
		tb.txt_StarCount = Txt("StarCount", tb);
		tb.txt_MissionCount = Txt("MissionCount", tb);
		tb.text_AvaliableHealth = Txt("EnergyAvailable", tb);
		tb.obj_HighlightMission = Go("MissionClaimHighlight", tb);
		Add<UpdateCoinCount>("Coins", tb)._CoinText = Txt("CoinCount", tb);
		return tb;
	}

	/// <summary>
	/// Makes four slider objects, name1 to name4. At is given x = i * 100 and y -24 for each, so
	/// the x values are 100, 200, 300 and 400.
	/// </summary>
	static GameObject[] Sliders(string name, GameObject bar) => Enumerable.Range(1, 4).Select(i => At(Go(name + i, bar), i * 100, -24)).ToArray();

	// The enemy and effect prefabs a level uses, held outside the scene.
	class Prefabs
	{
		/// <summary>
		/// Built once per Prefabs instance by the constructor. The level builder reads Robot,
		/// Soldier, Drone and the other enemies, while Bullet, Spark and Explosion are used inside
		/// the constructor to set up the robot.
		/// </summary>
		public GameObject Robot, Bullet, Spark, Explosion, Soldier, Drone, Patrol, Truck, Jeep, HumanBoss, Chopper, FlightBoss, GuardedBoss, Bodyguard;

		/// <summary>
		/// Adds component T to the object Engine.Prefab returns and hands back the component, so
		/// callers take .gameObject when they need the object.
		/// </summary>
		static T P<T>(string name) where T : Component => Engine.Prefab(name).AddComponent<T>();

		/// <summary>
		/// Adds the requested component types, then a csLightIntancityControl with a new Light at
		/// intensity 2 and the given Delay. For example, BulletSpark gets a delay of 0.1 and
		/// Explosion 0.5.
		/// </summary>
		static GameObject Effect(string name, float delay, params System.Type[] comps)
		{
			GameObject e = Engine.Prefab(name);
			foreach (System.Type t in comps) e.AddComponent(t);
			csLightIntancityControl li = e.AddComponent<csLightIntancityControl>();
			li._light = e.AddComponent<Light>();
			li._light.intensity = 2;
			li.Delay = delay;
			return e;
		}

		/// <summary>
		/// The order matters here: Spark, Explosion and the cover-hit effect come before the
		/// bullet, and the bullet comes before the robot. The robot and bullet setup reads those
		/// fields, which would still be null if the order changed.
		/// </summary>
		public Prefabs()
		{
			Spark = Effect("BulletSpark", 0.1f, typeof(ParticleSystem));
			Explosion = Effect("Explosion", 0.5f, typeof(ParticleSystem));
			// Explosion gets a csPrefebMake pointing at Debris with DeadTime 0.5. The cover-hit
			// effect below gets Dust with DeadTime 0.3.
			csPrefebMake mk = Explosion.AddComponent<csPrefebMake>();
			mk.MakePrefeb = Engine.Prefab("Debris").transform;
			mk.DeadTime = 0.5f;
			GameObject hit = Effect("CoverHitEffect", 0.1f, typeof(ParticleSystem));
			csPrefebMake dust = hit.AddComponent<csPrefebMake>();
			dust.MakePrefeb = Engine.Prefab("Dust").transform;
			dust.DeadTime = 0.3f;

			AI_bulletScript b = P<AI_bulletScript>("EnemyBullet");
			// The enemy bullet has a Rigidbody with gravity off and a BoxCollider. Its hit and
			// blood effects are set next.
			b.gameObject.AddComponent<Rigidbody>().useGravity = false;
			b.gameObject.AddComponent<BoxCollider>();
			b.CoverHitExplosion = hit;
			b.bloodEffect = Engine.Prefab("BloodEffect");
			b.bloodEffect.AddComponent<ParticleSystem>();
			Bullet = b.gameObject;

			AI_RobotScript r = P<AI_RobotScript>("RobotBoss");
			Robot = r.gameObject;
			Robot.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
			Robot.AddComponent<Animator>();
			// The two gun points are passed x values of -1 and 1, each with 2.5.
			r.GunPoint = new[] { At(Go("GunPointLeft", r), -1, 2.5f).transform, At(Go("GunPointRight", r), 1, 2.5f).transform };
			r.GunPointList = new List<Transform>();
			// The robot gets four parts, each with a kinematic Rigidbody.
			r.RobotParts = Enumerable.Range(1, 4).Select(i => { GameObject g = Go("RobotPart" + i, r); g.AddComponent<Rigidbody>().isKinematic = true; return g; }).ToArray();
			r.LifeBar_Canvas = Go("RobotLifeBarCanvas", r);
			r.ImLifeBar = Add<Image>("RobotLifeBar", r.LifeBar_Canvas);
			r._goBulletPrefab = Bullet;
			r._bulletSpark = Spark;
			r._DroneExplossion = Explosion;
			r.pmfBulletSpeed = 2000;
			r.miShootingFreaquency = 3;
			r.mfCurrrentLife = 1500;
			Fill(r);

			AI_BehaviuorScript s = P<AI_BehaviuorScript>("Soldier");
			s.txt_AILevel = Txt("SoldierLevel", s);
			Soldier = s.gameObject;
			Drone = P<DroneScript>("Drone").gameObject;
			Patrol = P<AI_PatrollingScript>("PatrollingSoldier").gameObject;
			Truck = P<JeepMovement_Script>("Truck").gameObject;
			Jeep = P<JeepMovement_Script>("Jeep").gameObject;
			// Truck and Jeep use the same movement script, but only the Jeep gets a JeepGunner
			// child with AI_JeepArmy.
			Add<AI_JeepArmy>("JeepGunner", Jeep);
			HumanBoss = P<AI_BossScript>("HumanBoss").gameObject;
			Chopper = P<ChopperScript>("Helicopter").gameObject;
			FlightBoss = P<testFlight>("FlightBoss").gameObject;
			GuardedBoss = P<BossGuardScript>("GuardedBoss").gameObject;
			Bodyguard = P<AI_BodyguardScript>("Bodyguard").gameObject;
		}
	}
}
