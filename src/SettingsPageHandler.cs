/*
 * Animates a settings page and routes its button clicks by the shared popup state. Entry scales
 * its items up in turn and raises the bottom bar, then sets the state to Settings. Clicks open or
 * close the credits popup only in the matching state. Exit lowers the bar, hides the page and sets
 * the state to Menu.
 */
using UnityEngine;
using System.Collections;

public class SettingsPageHandler : MonoBehaviour {

	public GameObject obj_Credits;

	public GameObject[] obj_Scale;
	public GameObject obj_BottomBar;

	private float _bottomBarPosY;

	void Awake()
	{
		_bottomBarPosY = obj_BottomBar.transform.localPosition.y;
	}

	public void OnButtonClick(string _btnClick)
	{
		if(SoundsHandler.Instance)
			SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);

		// While the state is None, for example during an animation, clicks play the sound but do
		// nothing else.
		if(StaticVariables.mPopUpState == ePOPUP_STATE.Settings)
		{
			if(_btnClick == "Credits" && !obj_Credits.activeSelf)
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				obj_Credits.SetActive(true);
				StartCoroutine(obj_Credits.GetComponent<PopUpAnimation>().OnEntryAnimation(ePOPUP_STATE.Credits,0f));
			}
		}
		else if(StaticVariables.mPopUpState == ePOPUP_STATE.Credits)
		{
			if(_btnClick == "Close")
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(obj_Credits.GetComponent<PopUpAnimation>().OnExitAnimation());
				// The exit coroutine returns at its first wait, so the state is already Settings
				// while the credits panel is still animating out.
				StaticVariables.mPopUpState = ePOPUP_STATE.Settings;
			}
		}
	}

	public IEnumerator OnEntryAnimation(float delayTime = 0f)
	{
		for (int a = 0; a < obj_Scale.Length; a++) 
		{
			 obj_Scale[a].transform.localScale = Vector3.zero;
		}
		
		yield return new WaitForSeconds(delayTime);
		
		for (int i = 0; i < obj_Scale.Length; i++) 
		{
			iTween.ScaleTo(obj_Scale[i], iTween.Hash("scale", Vector3.one, "time",  0.15f,"easetype",iTween.EaseType.easeOutBack));
			// Items start 0.075s apart. With four items, the last begins 0.225s after the delay.
			yield return new WaitForSeconds(0.075f);
		}

		// This rises 100 units above the position taken in Awake. OnExitAnimation moves it back.
		iTween.MoveTo(obj_BottomBar, iTween.Hash("y",_bottomBarPosY + 100f,"time",0.25f,"easetype",iTween.EaseType.easeOutSine,"islocal",true));
		yield return new WaitForSeconds(0.5f);
		StaticVariables.mPopUpState = ePOPUP_STATE.Settings;
	}
	
	public IEnumerator OnExitAnimation()
	{
		iTween.MoveTo(obj_BottomBar, iTween.Hash("y",_bottomBarPosY,"time",0.25f,"easetype",iTween.EaseType.easeOutSine,"islocal",true));
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
		StaticVariables.mPopUpState = ePOPUP_STATE.Menu;
	}

}
