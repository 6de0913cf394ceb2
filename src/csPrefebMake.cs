/*
 * Spawns a child instance of a prefab at start. When DeadTime is above zero, it schedules that
 * instance's removal and spawns a replacement once it is gone.
 */
using UnityEngine;

public class csPrefebMake : MonoBehaviour {
	
	public Transform MakePrefeb;
	private Transform _MakePrefeb;
	public float DeadTime = 0;
	
	// Use this for initialization
	void Start () {
		_MakePrefeb = Instantiate(MakePrefeb, this.transform.position, Quaternion.identity);
		_MakePrefeb.transform.parent = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// With DeadTime zero or less, the first instance is kept and never replaced.
		if(DeadTime <= 0)
			return;
		
		if(_MakePrefeb)
		{
			Destroy(_MakePrefeb.gameObject , DeadTime);
		}
		else if(!_MakePrefeb)
		{
			// The replacement is parented to this object at its current position, like the first
			// instance.
			_MakePrefeb = Instantiate(MakePrefeb, this.transform.position, Quaternion.identity);
			_MakePrefeb.transform.parent = this.transform;
		}
	}
}
