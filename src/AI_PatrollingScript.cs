using System.Collections;
using UnityEngine;

/// <summary>
/// Patrolling soldier: after mfPatrollingDelay, walks back and forth between its two points.
/// </summary>
public class AI_PatrollingScript : MonoBehaviour
{
    public Transform mtStartPos;
    public Transform mtEndPos;
    public float mfPatrollingDelay;

    // Start runs after AI_managerScripts has set the fields
    void Start()
    {
        StartCoroutine(Patrol());
    }

    IEnumerator Patrol()
    {
        yield return new WaitForSeconds(mfPatrollingDelay);

        while (true)
        {
            yield return PathMover.Walk(transform, 0, 2f, mtEndPos, mtStartPos);
        }
    }
}
