/// <summary>
/// One assault gun on the selection screen. Each stat array is the base value at 0, then one entry
/// per upgrade level; the matching *_UpgradeCost holds that level's price.
/// </summary>
[System.Serializable]
public class GunDetails_UI
{
	public string str_GunName;
	public int i_GunCost;
	public int[] i_ClipSize;
	public int[] i_ClipSize_UpgradeCost;
	public int[] i_BulletDamage;
	public int[] i_BulletDamage_UpgradeCost;
	public int[] i_Accuracy;
	public int[] i_Accuracy_UpgradeCost;
	public float[] i_Reloadtime;
	public int[] i_Reloadtime_UpgradeCost;
}
