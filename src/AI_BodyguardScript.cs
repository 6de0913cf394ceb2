using UnityEngine;

/// <summary>
/// Bodyguard of BossGuardScript: walks from StartPOs (where it is spawned) to EndPOs. SideLeft is its side in the pair.
/// </summary>
public class AI_BodyguardScript : MonoBehaviour
{
    public bool SideLeft;
    public Transform StartPOs;
    public Transform EndPOs;

    // Start runs after AI_managerScripts has set the fields
    void Start()
    {
        StartCoroutine(PathMover.Walk(transform, 0, 2f, EndPOs));
    }
}
