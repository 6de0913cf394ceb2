using UnityEngine;

public class RotateObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 25 degrees per second about local Y, independent of frame rate.
		transform.Rotate (Vector3.up *- 25.0F * Time.deltaTime);
	}
}
