/// <summary>
/// Six effect sound names: button, level end, impacts, horn, drone, running, hacking.
/// </summary>
public enum eEffectSoundSource
{
	Button,
	LevelComplete,
	LevelFail,
	Impact_Cover,
	Impact_Enemy,
	Impact_Metal,
	Impact_Player,
	TrainHorn,
	Drone,
	Running,
	ComputerHack
}
