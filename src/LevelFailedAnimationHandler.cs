/*
 * Plays the level failed screen as one timed coroutine and settles the level's numbers while it
 * runs. OnEntryAnimation resets each element to hidden, then fades, scales, shakes and counts up
 * the parts in a fixed order, separated by WaitForSeconds pauses. Each iTween tween reports its
 * value back by name to one of the private callbacks at the bottom, which write an alpha, a colour
 * or a formatted number. During the sequence the level rewards are adjusted and added to the total
 * coins. StaticVariables.mPopUpState stays None until the final step sets it to LevelFail.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Level failed animation handler.
/// 
/// This class handles all the animation , sound effect and data of level failed screen 
/// </summary>
public class LevelFailedAnimationHandler : MonoBehaviour {

    public GameObject 	        obj_BgParent;
    
    public GameObject           obj_Bg;
    public Image                obj_Mission;
	public GameObject 	        obj_Failed;
    public GameObject           particle_MissionEffect;
	
	public CanvasGroup          obj_Base;
    public CanvasGroup          obj_Time;
    public CanvasGroup          obj_HeadShots;
	public CanvasGroup          obj_Accuracy;
	public CanvasGroup          obj_Rewards;
	
	public Text                 txt_TimeVal;
	public Text                 txt_HeadShotsVal;
	public Text                 txt_AccuracyVal;
	public Text                 txt_RewardsVal;
	
	public GameObject           btn_Retry;
	public GameObject           btn_Home;
	public GameObject 	        btn_MoreGames;
	
	private float 	           	posY;

    public Text txt_FailedReason;

	#region 1. Mono Methods

    private void Awake()
    {
        // The retry button's starting local y is captured once, before any tween moves it. All
        // three buttons later slide to this same value minus 104, e.g. posY 0 puts every button at
        // -104.
        posY = btn_Retry.transform.localPosition.y;

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.StopLoopEffects();
        }
    }

	#endregion

	#region 2. Entry / Exit Animation

	public IEnumerator OnEntryAnimation(float delayTime = 0)
	{
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.FadeVolumeOfBG(true);
        }


        // The popup state stays None for the whole sequence and only becomes LevelFail in the last
        // step, so any check for LevelFail waits until the animation has finished.
        StaticVariables.mPopUpState = ePOPUP_STATE.None;

		// Start values for the tweens below: the mission image is transparent and five times
		// larger, so the later scale to one and the fade appear together as a bouncing drop-in.
		obj_Mission.color = new Color(1,1,1,0);
		obj_Mission.transform.localScale = Vector3.one * 5;
		
        obj_Failed.GetComponent<Text>().color = new Color(1, 1, 1, 0);

		obj_Base.alpha = 0;
		obj_Time.alpha = 0;
		txt_TimeVal.text = "0";

        if (txt_FailedReason)
        {
            // Concatenating with string.Empty turns a null reason into an empty text instead of
            // passing null to the label.
            txt_FailedReason.text = string.Empty + StaticVariables.str_LevelFailedReason;
        }

        obj_BgParent.SetActive(true);
        // The onupdate name is looked up as a method on this gameObject, so renaming a callback
        // such as FadeBGParentValue means changing the string here too.
        iTween.ValueTo(obj_BgParent.gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.25f, "easetype", iTween.EaseType.linear, "onupdate", "FadeBGParentValue", "onupdatetarget", gameObject));

        // The background fades in before this wait, so delayTime only holds back the mission
        // banner and everything after it.
        yield return new WaitForSeconds(delayTime);

		iTween.ScaleTo(obj_Mission.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.35f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ValueTo(obj_Mission.gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.25f, "easetype", iTween.EaseType.linear, "onupdate", "FadeMissionValue", "onupdatetarget", gameObject));

		yield return new WaitForSeconds(0.15f);

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelFail);
        }

        particle_MissionEffect.SetActive(true);

		iTween.ShakePosition(obj_Bg, Vector3.one * 5, 0.25f);

		yield return new WaitForSeconds(0.20f);

		iTween.ValueTo(obj_Failed, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FadeFailedValue", "onupdatetarget", gameObject));
		
		yield return new WaitForSeconds(0.35f);

        iTween.ValueTo(obj_Base.gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.35f, "easetype", iTween.EaseType.linear, "onupdate", "FadeRewardBaseValue", "onupdatetarget", gameObject));

		
		yield return new WaitForSeconds(0.25f);

        Camera.main.gameObject.SetActive(false);
		
		iTween.ScaleFrom(obj_Time.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ValueTo(obj_Time.gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.45f, "easetype", iTween.EaseType.linear, "onupdate", "FadeTimeValue", "onupdatetarget", gameObject));
		
		yield return new WaitForSeconds(0.25f);

        // Counts the level time up from 0 over half a second, and TextTimeValue formats each step
        // as minutes and seconds.
        iTween.ValueTo(txt_TimeVal.gameObject, iTween.Hash("from", 0, "to", GameTimerHandler.Instance.iLevelTime, "time", 0.50f, "easetype", iTween.EaseType.linear, "onupdate", "TextTimeValue", "onupdatetarget", gameObject));
		
		yield return new WaitForSeconds(0.15f);

		int count = 0;
		// On a stealth level the row shows a random 100 to 299 stealth bonus, and with an RPG a random
		// 150 to 499 bonus, both added to the level rewards. Otherwise the row shows head shots
		// and the rewards are halved, e.g. 250 becomes 125.
		if (LevelManager.Instance.mLevelState == eLEVEL_GUN_STATE.STEALTH)
        {
            obj_HeadShots.transform.GetChild(0).GetComponent<Text>().text = "Stealth Rewards :";

            count = UnityEngine.Random.Range(100, 300);
            StaticVariables._iRewardsInLevel += count;
        }
        else if (LevelManager.Instance.mLevelState == eLEVEL_GUN_STATE.RPG)
        {
            obj_HeadShots.transform.GetChild(0).GetComponent<Text>().text = "RPG Rewards :";

            count = UnityEngine.Random.Range(150, 500);
            StaticVariables._iRewardsInLevel += count;
        }
        else
        {
            obj_HeadShots.transform.GetChild(0).GetComponent<Text>().text = "Head Shots :";
            count = StaticVariables._iHeadShotsCount;
            // Integer division drops an odd remainder, e.g. 251 becomes 125.
            StaticVariables._iRewardsInLevel /= 2;
        }

        iTween.ScaleFrom(obj_HeadShots.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ValueTo(obj_HeadShots.gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.45f, "easetype", iTween.EaseType.linear, "onupdate", "FadeHeadShotsValue", "onupdatetarget", gameObject));
		
		yield return new WaitForSeconds(0.25f);

        // count is whichever value the branch above chose: a stealth or RPG bonus, or the head
        // shot count.
        iTween.ValueTo(txt_HeadShotsVal.gameObject, iTween.Hash("from", 0, "to", count, "time", 0.50f, "easetype", iTween.EaseType.linear, "onupdate", "TextHeadShotsValue", "onupdatetarget", gameObject));
		
		yield return new WaitForSeconds(0.15f);

        iTween.ScaleFrom(obj_Accuracy.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.35f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ValueTo(txt_AccuracyVal.gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.45f, "easetype", iTween.EaseType.linear, "onupdate", "FadeAccuracyValue", "onupdatetarget", gameObject));
		
		yield return new WaitForSeconds(0.25f);

        // Counts accuracy from 0 to the level value, and TextAccuracyValue adds the percent sign.
        iTween.ValueTo(txt_AccuracyVal.gameObject, iTween.Hash("from", 0, "to", StaticVariables._iAccuracyInLevel, "time", 0.50f, "easetype", iTween.EaseType.linear, "onupdate", "TextAccuracyValue", "onupdatetarget", gameObject));
		
		yield return new WaitForSeconds(0.15f);

        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Selection);
        }

        // The coins are added only after the branch above has added a bonus or halved the rewards,
        // so the total receives the adjusted amount, the same figure the rewards row then counts
        // up to.
        StaticVariables.iTotalCoins += StaticVariables._iRewardsInLevel;
		
		iTween.ScaleFrom(obj_Rewards.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.35f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ValueTo(obj_Rewards.gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.45f, "easetype", iTween.EaseType.linear, "onupdate", "FadeRewardsValue", "onupdatetarget", gameObject));
		
		yield return new WaitForSeconds(0.35f);

        iTween.ValueTo(txt_RewardsVal.gameObject, iTween.Hash("from", 0, "to", StaticVariables._iRewardsInLevel, "time", 0.50f, "easetype", iTween.EaseType.linear, "onupdate", "TextRewardsValue", "onupdatetarget", gameObject));

		yield return new WaitForSeconds(0.15f);
		

		// Home, retry and more games slide in 0.075 s apart, each tween moving only local y.
		iTween.MoveTo(btn_Home, iTween.Hash("y", posY - 104, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.ValueTo(btn_Home.gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.2f, "easetype", iTween.EaseType.linear, "onupdate", "FadeHomeBtnValue", "onupdatetarget", gameObject));
	
		yield return new WaitForSeconds(0.075f);
		
		iTween.MoveTo(btn_Retry, iTween.Hash("y", posY - 104, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ValueTo(btn_Retry.gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.2f, "easetype", iTween.EaseType.linear, "onupdate", "FadeRetryButtonValue", "onupdatetarget", gameObject));
	
		yield return new WaitForSeconds(0.075f);

        iTween.MoveTo(btn_MoreGames, iTween.Hash("y", posY - 104, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ValueTo(btn_MoreGames.gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.2f, "easetype", iTween.EaseType.linear, "onupdate", "FadeMoreGamesBtnValue", "onupdatetarget", gameObject));
		yield return new WaitForSeconds(0.075f);

        // Last step of the sequence: the failed state is set only after every row and button has
        // started its tween.
        StaticVariables.mPopUpState = ePOPUP_STATE.LevelFail;
	}
	#endregion
	
	#region 3. On Value Change Set Val Methods
    /// <summary>
    /// The callbacks below are reached only through the onupdate names in the tweens; each receives
    /// the current tween value.
    /// </summary>
    private void FadeBGParentValue(float val)
    {
        obj_BgParent.GetComponent<CanvasGroup>().alpha = val;
    }

	private void FadeMissionValue(float val)
	{
		obj_Mission.color = new Color(1,1,1, val);
	}
	
	private void FadeFailedValue(float val)
	{
        obj_Failed.GetComponent<Text>().color = new Color(1, 1, 1, val);
	}
    
    private void FadeRewardBaseValue(float val)
    {
        obj_Base.alpha = val;
    }
	
	private void FadeTimeValue(float val)
	{
		obj_Time.alpha = val;
	}
	
	/// <summary>
	/// val is whole seconds. Example: 125 gives m = 2 and s = 5, shown as "2:05" because of the
	/// "00" format.
	/// </summary>
	private void TextTimeValue(int val)
	{
		int s = Mathf.FloorToInt(val % 60f);
		int m = Mathf.FloorToInt(val / 60f);
        txt_TimeVal.text = string.Empty + m + ":" + s.ToString("00");
	}
	
	private void FadeHeadShotsValue(float val)
	{
		obj_HeadShots.alpha = val;
	}	
	
	private void TextHeadShotsValue(int val)
	{
        txt_HeadShotsVal.text = string.Empty + val;
	}
	
	private void FadeAccuracyValue(float val)
	{
		obj_Accuracy.alpha = val;
	}	
	
	private void TextAccuracyValue(int val)
	{
        txt_AccuracyVal.text = string.Empty + val + "%";
	}
	
	private void FadeRewardsValue(float val)
	{
		obj_Rewards.alpha = val;
	}	
	
	private void TextRewardsValue(int val)
	{
        txt_RewardsVal.text = string.Empty + val;
	}
	
	private void FadeHomeBtnValue(float val)
	{
		btn_Home.GetComponent<CanvasGroup>().alpha = val;
	}	
	
	private void FadeRetryButtonValue(float val)
	{
		btn_Retry.GetComponent<CanvasGroup>().alpha = val;
	}
	private void FadeMoreGamesBtnValue(float val)
	{
		btn_MoreGames.GetComponent<CanvasGroup>().alpha = val;
	}
	#endregion
   
}
