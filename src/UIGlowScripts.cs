/*
 * Pulses a CanvasGroup alpha between 0 and 1 every 3s in each direction.
 */
using UnityEngine;

public class UIGlowScripts : MonoBehaviour {

	float alphaVal;
	CanvasGroup _group;
	float delayTime = 1f;



	void Awake()
	{
		// The start delay ranges from 1.5s to 3s, so separate instances pulse out of step.
		delayTime = delayTime + Random.Range(0.5f , 2f);
		_group = GetComponent<CanvasGroup>();
		iTween.ValueTo(gameObject , iTween.Hash("from" , 0 ,"to" , 1f , "time" , 3f , "looptype" , iTween.LoopType.pingPong , "easetype" , iTween.EaseType.linear , "onupdate" , "UpdateAlpha" , "onupdatetarget" , gameObject , "delay" , delayTime));
	}

	public void UpdateAlpha(float val)
	{
		_group.alpha = val;
	}
}
