using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Boss escorted by bodyguards: after fDelayToStart, walks the points of _myPath in order.
/// AI_managerScripts adds the four guards it spawns to myGuards.
/// </summary>
public class BossGuardScript : MonoBehaviour
{
    public List<Transform> _myPath = new List<Transform>();
    public float fDelayToStart;
    public List<GameObject> myGuards = new List<GameObject>();

    // Start runs after AI_managerScripts has set the fields
    void Start()
    {
        StartCoroutine(PathMover.Walk(transform, fDelayToStart, 2f, _myPath.ToArray()));
    }
}
