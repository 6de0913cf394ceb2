using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Soldier. AI_managerScripts sets its level and cover state, then starts DelayOnAlert.
/// </summary>
public class AI_BehaviuorScript : MonoBehaviour
{
    public int mi_AILevel;
    public Text txt_AILevel;
    public AICoverState _Maicoverstate;

    //After the alert delay, runs to the cover point
    public IEnumerator DelayOnAlert(float delay, Transform cover)
    {
        return PathMover.Walk(transform, delay, 3f, cover);
    }
}
