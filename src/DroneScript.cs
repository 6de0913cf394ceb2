using System.Collections;
using UnityEngine;

/// <summary>
/// Drone. AI_managerScripts sets its level, life and route, then starts DelayOnAlert.
/// </summary>
public class DroneScript : MonoBehaviour
{
    public int mi_AILevel;
    public float mfLifeTIme;
    public Transform mtStartPos;
    public Transform mtEndpos;

    //After the delay, flies from the start point to the end point
    public IEnumerator DelayOnAlert(float delay)
    {
        return PathMover.Walk(transform, delay, 5f, mtStartPos, mtEndpos);
    }
}
