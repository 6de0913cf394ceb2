using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Truck or jeep: after f_StartDelay, drives through m_TargetList in order.
/// </summary>
public class JeepMovement_Script : MonoBehaviour
{
    public List<Transform> m_TargetList = new List<Transform>();
    public float f_StartDelay;

    // Start runs after AI_managerScripts has set the fields
    void Start()
    {
        StartCoroutine(PathMover.Walk(transform, f_StartDelay, 8f, m_TargetList.ToArray()));
    }
}
