using UnityEngine;

/// <summary>
/// Sits on an always active object of the menu and of each level. Status key str_AchievementStatus + id: none = not reached,
/// 1 = claimable, 2 = claimed.
/// </summary>
public class AchievmentsHandler : MonoBehaviour
{
	public static AchievmentsHandler Instance;

	public AchievementDetails[] _Achievements;
	public MissionDetails[] _Rows = new MissionDetails[0];

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		CheckForAchievements();
	}

	public void CheckForAchievements()
	{
		for (int i = 0; i < _Achievements.Length; i++)
		{
			AchievementDetails a = _Achievements[i];
			int val;
			if (a.GoalType == 0)
				val = StaticVariables.iUnlockedLevel;
			else if (a.GoalType == 1)
				val = PlayerPrefs.GetInt(StaticVariables.str_TotalStarsData);
			else
				val = PlayerPrefs.GetInt("Ach_3Star");

			if (val >= a.GoalValue && !PlayerPrefs.HasKey(StaticVariables.str_AchievementStatus + (i + 1)))
			{
				PlayerPrefs.SetInt(StaticVariables.str_AchievementStatus + (i + 1), 1);
				StaticVariables.iCompletedAchievements++;
			}
		}
		// The missions popup's rows, where this scene has them, always show the current status.
		for (int i = 0; i < _Rows.Length; i++)
			_Rows[i].SetData(_Achievements[i], i + 1);
	}

	// Wired to each row's Claim button with the row's id.
	public void OnClaimClick(int id)
	{
		if (PlayerPrefs.GetInt(StaticVariables.str_AchievementStatus + id) != 1)
			return;

		StaticVariables.iTotalCoins += _Achievements[id - 1].CashReward;
		StaticVariables.iHealth += _Achievements[id - 1].HealthReward;
		PlayerPrefs.SetInt(StaticVariables.str_AchievementStatus + id, 2);
		CheckForAchievements();

		if (MenuHandler.Instance)
			MenuHandler.Instance.UpdateTopBarScript();
	}
}
