using UnityEngine;

/// <summary>
/// One spawn of a level. str_CreateFunction names the AI_managerScripts Create* method to call.
/// EndPoint is the cover point for CreateAIFunction, else the end point or the path parent.
/// </summary>
[System.Serializable]
public class AISpawnData {
	public string str_CreateFunction;
	public GameObject AIPrefab;
	public Transform StartPoint;
	public Transform EndPoint;
	public int AILevel;
	public float Delay;
	public AICoverState CoverState;
}
