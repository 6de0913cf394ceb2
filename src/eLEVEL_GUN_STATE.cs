/// <summary>
/// Six named gun states: None, All, Assault, Sniper, RPG and STEALTH.
/// </summary>
public enum eLEVEL_GUN_STATE
{
	None,
	All,
	Assault,
	Sniper,
	RPG,
	STEALTH
}
