using UnityEngine;
using UnityEngine.UI;

public class BackButtonScript :MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		// Keeps this object alive across scene loads, so it outlives the scene that created it.
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnBackButtonClick()
	{
	}
	
}
