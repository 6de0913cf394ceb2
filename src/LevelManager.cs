/*
 * Starts a level: picks the gun mode from the selected level's number, spawns each enemy listed in
 * the scene's LevelData through AI_managerScripts, turns on star-mission checking and slides the
 * top cinematic out. When the wave clears, OnAllAIKilled stops play and shows the level complete
 * page.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public static LevelManager Instance;

	public eLEVEL_GUN_STATE mLevelState;
	public LevelData scr_LvlData;
	public GameObject BodyGurad_AI_Prefab;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// Stealth is tested first, so the earliest matching list wins. A level in none of the
		// three lists, such as 8 or 15, plays as Assault.
		if (StaticVariables._iStealthLevels.Contains(StaticVariables.iSelectedLevel))
			mLevelState = eLEVEL_GUN_STATE.STEALTH;
		else if (StaticVariables._iSniperLevels.Contains(StaticVariables.iSelectedLevel))
			mLevelState = eLEVEL_GUN_STATE.Sniper;
		else if (StaticVariables._iRPGLevels.Contains(StaticVariables.iSelectedLevel))
			mLevelState = eLEVEL_GUN_STATE.RPG;
		else
			mLevelState = eLEVEL_GUN_STATE.Assault;

		foreach (AISpawnData ai in scr_LvlData._AISpawns)
		{
			SpawnAI(ai);
		}
		// With no StarRewardsManager present the flag is skipped. Once it is set, that manager's
		// Update refreshes the mission flags every frame.
		if (StarRewardsManager.Instance)
		{
			StarRewardsManager.Instance.isStartCheckingAchievements = true;
		}
		InGameUIManager.Instance.SlideTopCinematicOut();
	}

	void SpawnAI(AISpawnData ai)
	{
		AI_managerScripts mgr = AI_managerScripts.Instance;
		// Names must match exactly, so an unknown str_CreateFunction spawns nothing and raises no
		// error. Delay and AILevel are passed in each method's own order, so they swap places
		// between cases.
		switch (ai.str_CreateFunction)
		{
			case "CreateAIFunction": mgr.CreateAIFunction(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.AILevel, ai.CoverState); break;
			case "CreateDroneAIFunction": mgr.CreateDroneAIFunction(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.AILevel, ai.Delay); break;
			case "CreatePatrollingAI": mgr.CreatePatrollingAI(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.Delay); break;
			case "CreateTruck": mgr.CreateTruck(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.Delay); break;
			case "CreateJeep": mgr.CreateJeep(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.Delay); break;
			case "CreateJeepMoveShoot": mgr.CreateJeepMoveShoot(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.Delay, ai.AILevel); break;
			case "CreateJeepTrain": mgr.CreateJeepTrain(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.Delay, ai.AILevel); break;
			case "CreateAIBossRobot": mgr.CreateAIBossRobot(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.Delay, ai.AILevel); break;
			case "CreateAIBossHuman": mgr.CreateAIBossHuman(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.Delay, ai.AILevel); break;
			case "CreateAIHelicopter": mgr.CreateAIHelicopter(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.Delay, ai.AILevel); break;
			case "CreateAIHelicopterBoss": mgr.CreateAIHelicopterBoss(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.Delay, ai.AILevel); break;
			case "CreateAIBodyGuard": mgr.CreateAIBodyGuard(ai.AIPrefab, ai.StartPoint, ai.EndPoint, ai.Delay, ai.AILevel); break;
		}
	}

	/// <summary>
	/// Called by AI_managerScripts when the wave clears. Play stops (state None, as before the
	/// failed page) until the level complete page's animation sets LevelComplete.
	/// </summary>
	public void OnAllAIKilled()
	{
		StaticVariables.mPopUpState = ePOPUP_STATE.None;
		InGameUIManager.Instance.ShowLevelCompletePage();
	}
}
