/// <summary>
/// Cover behaviour a soldier is spawned with; AI_managerScripts passes it through to AI_BehaviuorScript.
/// </summary>
public enum AICoverState
{
    None,
    Cover,
    NoCover
}
