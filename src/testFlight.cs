using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flight boss. AI_managerScripts sets FLightPath and life, then starts NextPontCheck.
/// </summary>
public class testFlight : MonoBehaviour
{
    public List<Transform> FLightPath = new List<Transform>();
    public float mfLifeTIme;

    //After the delay, flies to each point of FLightPath in turn
    public IEnumerator NextPontCheck(float delay)
    {
        return PathMover.Walk(transform, delay, 6f, FLightPath.ToArray());
    }
}
