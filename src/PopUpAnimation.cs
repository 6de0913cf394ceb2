/*
 * Plays the show and hide animations of a popup panel with iTween and records which popup is open
 * once it is shown. OnEntryAnimation fades the panel in, drops the centre piece to y 0, then
 * slides two side pieces outward and widens a scaling piece before setting the shared popup state.
 * OnExitAnimation plays these steps in reverse and then deactivates the panel. Both are
 * coroutines, so the caller must run them with StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PopUpAnimation : MonoBehaviour
{

	public GameObject obj_FadeObj,obj_MoveCenterObject,obj_Eagle_Left,obj_Eagle_Right,obj_ScalingObj;	

	/// <summary>
	/// Taken in Awake before any tween moves the piece, so the exit animation can return it to its
	/// resting y.
	/// </summary>
	private float yPosStart;

	/// <summary>
	/// The side pieces move to minus this value and plus this value on local x.
	/// </summary>
	public float xEagleMovePos = 230;

	void Awake()
	{
		yPosStart = obj_MoveCenterObject.transform.localPosition.y;
	}


	public IEnumerator OnEntryAnimation(ePOPUP_STATE  mState,float delayTime = 0f)
	{
		obj_FadeObj.GetComponent<CanvasGroup>().alpha = 0f;
		// Alpha is zeroed before the delay so the panel does not flash at full opacity while
		// waiting.
		yield return new WaitForSeconds(delayTime);

		if(MenuHandler.Instance)
		{
			MenuHandler.Instance.SlideTopBarOut();
			MenuHandler.Instance.VideoAdsButtonVisibility(false);
		}

		// iTween calls OnValueChangeFillAmount by name, so renaming that method stops the fade.
		iTween.ValueTo(obj_FadeObj, iTween.Hash("from",0f,"to",1f,"time",0.15f,"easetype",iTween.EaseType.easeOutSine,
														"onupdate","OnValueChangeFillAmount","onupdatetarget",gameObject));
		iTween.MoveTo(obj_MoveCenterObject, iTween.Hash("y",0,"time",0.5f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		// 0.55s lets the 0.5s easeOutBack drop settle before the side pieces open.
		yield return new WaitForSeconds(0.55f);
		iTween.MoveTo(obj_Eagle_Left, iTween.Hash("x",-xEagleMovePos,"time",0.1f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		iTween.MoveTo(obj_Eagle_Right, iTween.Hash("x",xEagleMovePos,"time",0.1f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));

		iTween.ScaleTo(obj_ScalingObj , iTween.Hash ("x", 1, "time",  0.1f,"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		yield return new WaitForSeconds(0.15f);
		// The state is set about 0.7s plus delayTime after the start, so input that checks it
		// waits for the animation.
		StaticVariables.mPopUpState = mState;

	}
	public void OnValueChangeFillAmount(float val)
	{
		obj_FadeObj.GetComponent<CanvasGroup>().alpha = val;
	}

	public IEnumerator OnExitAnimation(float delayTime = 0f)
	{
		yield return new WaitForSeconds(delayTime);
		iTween.MoveTo(obj_Eagle_Left, iTween.Hash("x",0,"time",0.15f,"easetype",iTween.EaseType.easeInBack,"islocal",true));
		iTween.MoveTo(obj_Eagle_Right, iTween.Hash("x",0,"time",0.15f,"easetype",iTween.EaseType.easeInBack,"islocal",true));
		iTween.ScaleTo(obj_ScalingObj , iTween.Hash ("x", 0, "time",  0.15f,"easetype",iTween.EaseType.easeInBack,"islocal",true));

		yield return new WaitForSeconds(0.2f);
		// Exit takes 0.2 + 0.4 + 0.15 = 0.75s plus delayTime before the panel is deactivated.
		iTween.MoveTo(obj_MoveCenterObject, iTween.Hash("y",yPosStart,"time",0.4f,"easetype",iTween.EaseType.easeInBack,"islocal",true));

		if(MenuHandler.Instance)
		{
			MenuHandler.Instance.SlideTopBarIn();
			MenuHandler.Instance.VideoAdsButtonVisibility(true);
		}
		
		yield return new WaitForSeconds(0.4f);
		iTween.ValueTo(obj_FadeObj, iTween.Hash("from",1f,"to",0f,"time",0.15f,"easetype",iTween.EaseType.easeInSine,
														"onupdate","OnValueChangeFillAmount","onupdatetarget",gameObject));
		yield return new WaitForSeconds(0.15f);
		gameObject.SetActive(false);
	}

}
