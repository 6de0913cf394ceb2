using System.Collections;
using UnityEngine;

/// <summary>
/// Shared enemy movement: after delay seconds, steps t toward each point in turn at speed units a
/// second, one step a frame. Like the robot, it holds still while the game is not in play.
/// </summary>
public static class PathMover
{
    public static IEnumerator Walk(Transform t, float delay, float speed, params Transform[] points)
    {
        yield return new WaitForSeconds(delay);

        foreach (Transform point in points)
        {
            while (t && t.position != point.position)
            {
                if (StaticVariables.mPopUpState == ePOPUP_STATE.InGame)
                {
                    t.position = Vector3.MoveTowards(t.position, point.position, speed * Time.deltaTime);
                }
                yield return null;
            }
        }
    }
}
