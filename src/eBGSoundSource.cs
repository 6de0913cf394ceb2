/// <summary>
/// SoundsHandler indexes _BGSounds with this, so the order must follow that array.
/// </summary>
public enum eBGSoundSource
{
	Menu,
	Selection,
	Theme1,
	Theme2,
	Theme3,
	NOSound
}
