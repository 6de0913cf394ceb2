using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Human boss: after fDelayToStart, walks the points of BossPath in order.
/// </summary>
public class AI_BossScript : MonoBehaviour
{
    public List<Transform> BossPath = new List<Transform>();
    public float fDelayToStart;
    public float mfLifeTIme;

    // Start runs after AI_managerScripts has set the fields
    void Start()
    {
        StartCoroutine(PathMover.Walk(transform, fDelayToStart, 2f, BossPath.ToArray()));
    }
}
