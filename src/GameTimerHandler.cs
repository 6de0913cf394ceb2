using UnityEngine;

public class GameTimerHandler : MonoBehaviour {
	public static GameTimerHandler Instance;

	public int iLevelTime;
	float fLevelTime;

	void Awake()
	{
		Instance = this;
	}

	// Counts only the time played, not popups or pause.
	void Update()
	{
		if (StaticVariables.mPopUpState == ePOPUP_STATE.InGame)
		{
			fLevelTime += Time.deltaTime;
			iLevelTime = (int)fLevelTime;
		}
	}
}
