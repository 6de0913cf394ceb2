using UnityEngine;

/// <summary>
/// The Update is empty, so this component has no effect.
/// </summary>
public class csAnimationPlay : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
}
