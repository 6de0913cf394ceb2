using UnityEngine;

/// <summary>
/// Helicopter: after fDelayToStart, flies from mtStartPos to mtEndpos.
/// </summary>
public class ChopperScript : MonoBehaviour
{
    public Transform mtStartPos;
    public Transform mtEndpos;
    public float fDelayToStart;
    public float m_fLife;

    // Start runs after AI_managerScripts has set the fields
    void Start()
    {
        StartCoroutine(PathMover.Walk(transform, fDelayToStart, 6f, mtStartPos, mtEndpos));
    }
}
