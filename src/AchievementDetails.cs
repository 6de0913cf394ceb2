/// <summary>
/// One achievement. It is reached when the saved value of GoalType (0 unlocked level, 1 total
/// stars, 2 three-star levels) is at least GoalValue.
/// </summary>
[System.Serializable]
public class AchievementDetails
{
	public string Title;
	public string Description;
	public int CashReward;
	public int HealthReward;
	public int GoalType;
	public int GoalValue;
}
