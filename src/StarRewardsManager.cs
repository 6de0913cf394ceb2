using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's three star missions. One object that lives across scene loads.
/// </summary>
public class StarRewardsManager : MonoBehaviour
{
	public static StarRewardsManager Instance;

	public bool isStartCheckingAchievements;

	public List<MissionCompletedStatus> _MissionCompletedStatus = new List<MissionCompletedStatus>();

	public int iKills;
	public int iEnemiesToKill;
	const int iHealthThreshold = 50;

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);

		for (int i = 0; i < 3; i++)
			_MissionCompletedStatus.Add(new MissionCompletedStatus());
		SetUIValues();
	}

	// While a level is played the flags follow health and detection every frame.
	void Update()
	{
		if (isStartCheckingAchievements)
			SetUIValues();
	}

	public void SetUIValues()
	{
		// The wave count resets to 0 when a wave clears, so the highest count seen is kept.
		if (AI_managerScripts.Instance && AI_managerScripts.Instance.createdPlayerCount > iEnemiesToKill)
			iEnemiesToKill = AI_managerScripts.Instance.createdPlayerCount;

		_MissionCompletedStatus[0].str_Mission = iEnemiesToKill > 0 ? "Kill all " + iEnemiesToKill + " enemies" : "Kill all enemies";
		_MissionCompletedStatus[0].isCompleted = iEnemiesToKill > 0 && iKills >= iEnemiesToKill;

		_MissionCompletedStatus[1].str_Mission = "Keep health at " + iHealthThreshold + "% or more";
		_MissionCompletedStatus[1].isCompleted = StaticVariables._iHealthForStars >= iHealthThreshold;

		_MissionCompletedStatus[2].str_Mission = "Stay undetected";
		_MissionCompletedStatus[2].isCompleted = !StaticVariables.isPlayerDetected;
	}

	public void OnKillEnemy()
	{
		iKills++;
		SetUIValues();
	}

	// Called from gun selection before each level.
	public void ResetData()
	{
		iKills = 0;
		iEnemiesToKill = 0;
		StaticVariables.isPlayerDetected = false;
		StaticVariables._iHealthForStars = 100;
		StaticVariables._iRewardsInLevel = 0;
		StaticVariables._iHeadShotsCount = 0;
		StaticVariables._iAccuracyInLevel = 0;
		SetUIValues();
	}
}
