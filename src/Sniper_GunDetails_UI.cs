/// <summary>
/// One sniper gun on the selection screen, laid out as GunDetails_UI with the silencer in place of
/// bullet damage.
/// </summary>
[System.Serializable]
public class Sniper_GunDetails_UI
{
	public string str_GunName;
	public int i_GunCost;
	public int[] i_ClipSize;
	public int[] i_ClipSize_UpgradeCost;
	public int[] i_Silencer;
	public int[] i_Silencer_UpgradeCost;
	public int[] i_Accuracy;
	public int[] i_Accuracy_UpgradeCost;
	public float[] i_Reloadtime;
	public int[] i_Reloadtime_UpgradeCost;
}
