using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour
{
	// After the delay the CanvasGroup blinks three times and is left visible.
	public IEnumerator Blink(float delay)
	{
		CanvasGroup cg = GetComponent<CanvasGroup>();
		yield return new WaitForSeconds(delay);
		for (int i = 0; i < 3; i++)
		{
			cg.alpha = 0;
			yield return new WaitForSeconds(0.1f);
			cg.alpha = 1;
			yield return new WaitForSeconds(0.1f);
		}
	}
}
