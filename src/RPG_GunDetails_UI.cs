/// <summary>
/// One RPG on the selection screen: only its reload time can be upgraded.
/// </summary>
[System.Serializable]
public class RPG_GunDetails_UI
{
	public string str_GunName;
	public int i_GunCost;
	public float[] i_Reloadtime;
	public int[] i_Reloadtime_UpgradeCost;
}
