using UnityEngine;

/// <summary>
/// Gunner riding a jeep (the jeep prefab's first child); it moves with the jeep.
/// </summary>
public class AI_JeepArmy : MonoBehaviour
{
    public int mi_AILevel;
    public float mfLifeTIme;

    //Life is 100 per level, e.g. level 3 gives 300
    public void SetAiConfigurationFunction()
    {
        mfLifeTIme = 100 * mi_AILevel;
    }
}
