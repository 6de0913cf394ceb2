/*
 * Cycles an Image through sprites on a loop. It fades the image down, swaps the sprite, then fades
 * it back up. The loop restarts each time the object is enabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class StoreImageFade : MonoBehaviour {

	[SerializeField]
	private Image _ChangeImg;

	[SerializeField] private Sprite[] _Sprs;

	[SerializeField] private float delayTime;

	/// <summary>
	/// The first swap shows sprite 1. With three sprites the order is 1, 2, 0, 1, and so on.
	/// </summary>
	int spriteVal = 1;

	void OnEnable()
	{
		StartCoroutine(ChangeImg());
	}

	IEnumerator ChangeImg()
	{
		iTween.ValueTo(gameObject,iTween.Hash("from",1f,"to",0.1f,"time",2f + delayTime,"onupdate","FadeValues","onupdatetarget",gameObject));
		yield return new WaitForSeconds(2.1f + delayTime);
		_ChangeImg.sprite = _Sprs[spriteVal];
		spriteVal++;
		if(spriteVal >= _Sprs.Length)
		{
			spriteVal = 0;
		}
		iTween.ValueTo(gameObject,iTween.Hash("from",0.1f,"to",1f,"time",1.5f + delayTime,"onupdate","FadeValues","onupdatetarget",gameObject ,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1.75f + delayTime);
		// With delayTime 0, one cycle lasts 2.1 + 1.75 = 3.85s.
		StartCoroutine(ChangeImg());
	}

	public void FadeValues(float val)
	{
		_ChangeImg.color = new Color(1f,1f,1f,val);

	}
}
