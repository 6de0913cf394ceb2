/// <summary>
/// One star mission of the level: its text and whether it is done.
/// </summary>
[System.Serializable]
public class MissionCompletedStatus
{
	public string str_Mission;
	public bool isCompleted;
}
