/*
 * Plays the entry and exit of a pause page that reports three mission results. OnEntryAnimation
 * resets every piece to hidden, then fades the background in, scales and fades the title, and
 * fades in the completed text and the reward base. It then fills and pops in the three mission
 * rows from StarRewardsManager data, raises the bottom bar and starts its ripple loop. iTween
 * ValueTo tweens drive the Fade* methods by name each frame. OnExitAniamtion lowers the bar, hides
 * the background at once, fades the base and deactivates the page, which stops the ripple loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PausePageAnimationHandler : MonoBehaviour {
		
	public GameObject obj_BgParent;
	public GameObject				obj_Bg;
	public Image					obj_Mission;
	public GameObject				obj_Completed;

	public GameObject particle_MissionEffect;

	public CanvasGroup				obj_Mission1;
	public CanvasGroup				obj_Mission2;
	public CanvasGroup				obj_Mission3;
	
	public CanvasGroup 				obj_Base;

	/// <summary>
	/// Replaced in Awake by the first slider's local y, which is the rest height every slider
	/// shares.
	/// </summary>
	float _yPosBottomBar = -24;

	public GameObject[] _BottomBarSliderAnimation;
	public GameObject obj_BottomBar;
	/// <summary>
	/// Resting local y of the bottom bar. Entry moves the bar 100 units up from here, and exit
	/// returns it here.
	/// </summary>
	float _bottomBarPosY;

	/// <summary>
	/// Caches rest heights before any tween moves them. _BottomBarSliderAnimation must have at
	/// least one element.
	/// </summary>
	void Awake()
	{
		_yPosBottomBar = _BottomBarSliderAnimation[0].transform.localPosition.y;
		_bottomBarPosY = obj_BottomBar.transform.localPosition.y;
	}

	float _fDownBarAnimationTime = 0.2f;

	/// <summary>
	/// Every piece is reset at the start, so a repeated entry replays from scratch. delayTime
	/// delays only the title; the background fade starts at once, so with a delay above 0.35 s the
	/// background is fully shown before the title appears.
	/// </summary>
	public IEnumerator OnEntryAnimation( float delayTime = 0 )
	{
		obj_Mission.color = new Color(1,1,1,0);
		// The title starts at five times its size. The ScaleTo below shrinks it to 1 with a bounce
		// over 0.5 s, while it fades in over 0.35 s.
		obj_Mission.transform.localScale = Vector3.one * 5;
				
		// obj_Completed must have a Text component. Its color is forced to white with zero alpha,
		// which replaces any color set in the editor.
		obj_Completed.GetComponent<Text>().color = new Color(1,1,1,0);
		
		obj_Base.alpha = 0;
				
		obj_Mission1.alpha = 0;
		obj_Mission2.alpha = 0;
		obj_Mission3.alpha = 0;

		obj_BgParent.SetActive(true);

		// obj_BgParent needs a CanvasGroup, which FadeBGParentValue writes each frame.
		iTween.ValueTo(obj_BgParent.gameObject, iTween.Hash("from", 0.0f,
		                                                        "to", 1.0f,
		                                                        "time", 0.35f,
		                                                        "easetype", iTween.EaseType.linear,
		                                                        "onupdate", "FadeBGParentValue",
		                                                        "onupdatetarget", this.gameObject));

		yield return new WaitForSeconds(delayTime);

		// "Mission" Text animation
		
		iTween.ScaleTo(obj_Mission.gameObject, iTween.Hash("scale", Vector3.one, 
		                                                   "time", 0.5f, 
		                                                   "easetype", iTween.EaseType.easeOutBounce));
		iTween.ValueTo(obj_Mission.gameObject, iTween.Hash("from", 0.0f, 
		                                                   "to", 1.0f, 
		                                                   "time", 0.35f, 
		                                                   "easetype", iTween.EaseType.linear, 
		                                                   "onupdate", "FadeMissionValue", 
		                                                   "onupdatetarget", gameObject));

		yield return new WaitForSeconds(0.25f);

		// The particle effect and a 0.25 s background shake of up to 5 units per axis fire 0.25 s
		// into the title's bounce.
		particle_MissionEffect.SetActive(true);
		iTween.ShakePosition(obj_Bg, Vector3.one * 5, 0.25f);

		yield return new WaitForSeconds(0.25f);

		// "Mission Completed" Text animation

		iTween.ValueTo(obj_Completed, iTween.Hash("from", 0.0f,
		                                          "to", 1.0f,
		                                          "time", 1.0f,
		                                          "easetype", iTween.EaseType.linear,
		                                          "onupdate", "FadeFailedValue",
		                                          "onupdatetarget", this.gameObject));

		// The completed text takes 1 s to fade in, but the base starts after only 0.5 s, so the
		// two fades overlap.
		yield return new WaitForSeconds(0.5f);

		// "Reward Base" animation
		
		iTween.ValueTo(obj_Base.gameObject, iTween.Hash("from", 0.0f,
		                                                "to", 1.0f,
		                                                "time", 0.5f,
		                                                "easetype", iTween.EaseType.linear,
		                                                "onupdate", "FadeRewardBaseValue",
		                                                "onupdatetarget", this.gameObject));

		yield return new WaitForSeconds(0.4f);

		// The rows are filled after the base has been fading for 0.4 s but before the rows become
		// visible, so they show data current for this entry.
		SetMissionText();

		// "1st Mission" animation

		obj_Mission1.gameObject.transform.localScale = Vector3.one;
 		// ScaleFrom jumps to 0.3 and animates back to the current scale, so restoring scale 1 on
 		// the line above matters. Exit leaves the rows at scale 0, and without the reset they
 		// would tween back to zero.
 		iTween.ScaleFrom(obj_Mission1.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ValueTo(obj_Mission1.gameObject, iTween.Hash("from", 0.0f,
		                                                    "to", 1.0f,
		                                                    "time", 0.65f,
		                                                    "easetype", iTween.EaseType.linear,
		                                                    "onupdate", "FadeMission1Value",
		                                                    "onupdatetarget", this.gameObject));

		// Rows start 0.35 s apart, and each row's fade lasts 0.65 s.
		yield return new WaitForSeconds(0.35f);

		// "2nd Mission" animation

		obj_Mission2.gameObject.transform.localScale = Vector3.one;
		iTween.ScaleFrom(obj_Mission2.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ValueTo(obj_Mission2.gameObject, iTween.Hash("from", 0.0f,
		                                                    "to", 1.0f,
		                                                    "time", 0.65f,
		                                                    "easetype", iTween.EaseType.linear,
		                                                    "onupdate", "FadeMission2Value",
		                                                    "onupdatetarget", this.gameObject));

		yield return new WaitForSeconds(0.35f);

		// "3rd Mission" animation
		
		obj_Mission3.gameObject.transform.localScale = Vector3.one;
		iTween.ScaleFrom(obj_Mission3.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		iTween.ValueTo(obj_Mission3.gameObject, iTween.Hash("from", 0.0f,
		                                                    "to", 1.0f,
		                                                    "time", 0.65f,
		                                                    "easetype", iTween.EaseType.linear,
		                                                    "onupdate", "FadeMission3Value",
		                                                    "onupdatetarget", this.gameObject));

		// The bar starts rising together with the third row, measured from the cached rest y.
		iTween.MoveTo(obj_BottomBar.gameObject,
		              iTween.Hash("y", _bottomBarPosY + 100.0f,
		                          "time", 0.35f,
		                          "easetype", iTween.EaseType.easeOutSine,
		                          "islocal",true));
		
		yield return new WaitForSeconds(0.35f);

		// The ripple loop starts once the bar has finished its 0.35 s rise.
		StartCoroutine(BottomBarAnimation());

		yield return new WaitForSeconds(0.15f);
		// Set without any check, 2.6 s after delayTime has passed, so any popup state set
		// meanwhile is overwritten.
		StaticVariables.mPopUpState = ePOPUP_STATE.Pause;
	}

	/// <summary>
	/// Called each frame by iTween, and called directly with 0 by the exit coroutine.
	/// </summary>
	void FadeBGParentValue( float val)
	{
		obj_BgParent.GetComponent<CanvasGroup>().alpha = val;
	}
	
	/// <summary>
	/// Forces the title image to white with the given alpha.
	/// </summary>
	void FadeMissionValue( float val)
	{
		obj_Mission.color = new Color(1,1,1,val);
	}
	
	void FadeFailedValue( float val)
	{
		obj_Completed.GetComponent<Text>().color = new Color(1,1,1,val);
	}
	
	void FadeRewardBaseValue( float val)
	{
		obj_Base.alpha = val;
	}
	
	void FadeMission1Value( float val)
	{
		obj_Mission1.alpha = val;
	}
	
	void FadeMission2Value( float val)
	{
		obj_Mission2.alpha = val;
	}
	
	void FadeMission3Value( float val)
	{
		obj_Mission3.alpha = val;
	}

	/// <summary>
	/// Each slider dips 10 units below the shared rest y over 0.2 s and then returns; the next
	/// slider starts 0.1 s into that return. A pass with n sliders takes 0.05 + n × 0.3 + 1.0 s,
	/// for example 1.95 s for three, and then the coroutine restarts. It stops when the page is
	/// deactivated.
	/// </summary>
	IEnumerator BottomBarAnimation()
	{
		yield return new WaitForSeconds(0.05f);

		for( int i = 0; i < _BottomBarSliderAnimation.Length; i++ )
		{
			iTween.MoveTo(_BottomBarSliderAnimation[i],iTween.Hash("y", _yPosBottomBar - 10, "time", _fDownBarAnimationTime, "easetype", iTween.EaseType.easeInOutQuad, "islocal", true));
			yield return new WaitForSeconds(_fDownBarAnimationTime);
			iTween.MoveTo(_BottomBarSliderAnimation[i],iTween.Hash("y", _yPosBottomBar, "time", _fDownBarAnimationTime, "easetype", iTween.EaseType.easeInOutQuad, "islocal", true));

			yield return new WaitForSeconds(_fDownBarAnimationTime * 0.5f);
		}

		yield return new WaitForSeconds(_fDownBarAnimationTime * 5);
		StartCoroutine(BottomBarAnimation());
	}
				
	/// <summary>
	/// Waits dealyTime, 0.05 s by default, before anything moves.
	/// </summary>
	public IEnumerator OnExitAniamtion( float dealyTime = 0.05f )
	{
		yield return new WaitForSeconds(dealyTime);

		iTween.MoveTo(obj_BottomBar.gameObject,
		              iTween.Hash("y", _bottomBarPosY ,
		                          "time", 0.25f,
		                          "easetype", iTween.EaseType.easeInSine,
		                          "islocal",true));
				
		// The background is cut straight to transparent and inactive rather than faded out.
		FadeBGParentValue(0);
		obj_BgParent.SetActive(false);

		// Rows collapse to scale 0 at once. Entry sets them back to 1 before its ScaleFrom.
		obj_Mission1.gameObject.transform.localScale = Vector3.zero;
		obj_Mission2.gameObject.transform.localScale = Vector3.zero;
		obj_Mission3.gameObject.transform.localScale = Vector3.zero;

 		iTween.ValueTo(obj_Base.gameObject, iTween.Hash("from", 1.0f,
		                                                 "to", 0.0f,
		                                                 "time", 0.225f,
		                                                 "easetype", iTween.EaseType.linear,
		                                                 "onupdate", "FadeRewardBaseValue",
		                                                 "onupdatetarget", this.gameObject));

		// The 0.25 s wait covers the bar's 0.25 s return and the base's 0.225 s fade before the
		// page is switched off.
		yield return new WaitForSeconds(0.25f);
		
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Does nothing when StarRewardsManager.Instance is null, leaving whatever the rows last
	/// showed. Otherwise it reads entries 0 to 2 of _MissionCompletedStatus, which must hold at
	/// least three. Each row's child 1 needs a Text for the mission string. Child 0's own two
	/// children are toggled so its first child shows when the mission is completed and its second
	/// when it is not.
	/// </summary>
	void SetMissionText()
	{
		if(StarRewardsManager.Instance == null)
		{
			return;
		}
		obj_Mission1.transform.GetChild(1).GetComponent<Text>().text = StarRewardsManager.Instance._MissionCompletedStatus[0].str_Mission;
		if( StarRewardsManager.Instance._MissionCompletedStatus[0].isCompleted )
		{
			obj_Mission1.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			obj_Mission1.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			obj_Mission1.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
			obj_Mission1.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
		}

		obj_Mission2.transform.GetChild(1).GetComponent<Text>().text = StarRewardsManager.Instance._MissionCompletedStatus[1].str_Mission;
		if( StarRewardsManager.Instance._MissionCompletedStatus[1].isCompleted )
		{
			obj_Mission2.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			obj_Mission2.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			obj_Mission2.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
			obj_Mission2.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
		}

		obj_Mission3.transform.GetChild(1).GetComponent<Text>().text = StarRewardsManager.Instance._MissionCompletedStatus[2].str_Mission;
		if( StarRewardsManager.Instance._MissionCompletedStatus[2].isCompleted )
		{
			obj_Mission3.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			obj_Mission3.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
		}
		else
		{
			obj_Mission3.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
			obj_Mission3.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
		}
	}

}
