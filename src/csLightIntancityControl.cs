/*
 * Dims a light to zero at Down per second after Delay seconds.
 */
using UnityEngine;

public class csLightIntancityControl : MonoBehaviour {
	
	public Light _light;
	float _time;
	public float Delay = 0.5f;
	public float Down = 1.0f;
	
	void Update()
	{
		_time += Time.deltaTime;
		
		if(_time > Delay)
		{
			if(_light.intensity > 0)
			{
				// For example, with intensity 2, Delay 0.5 and Down 1, the light reaches 0 at
				// about 2.5s.
				_light.intensity -= Time.deltaTime * Down;
			}
			
			if(_light.intensity <= 0)
			{
				_light.intensity = 0;
			}
		}
	}
}
