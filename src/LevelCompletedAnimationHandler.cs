/*
 * Plays the level-complete screen as one timed coroutine and saves the level's result along the
 * way. OnEntryAnimation first calls SetMissionText. That call fills the three mission rows, counts
 * completed missions into starCount, saves a better star score, recomputes the total and advances
 * the unlocked level. The rest of the sequence chains iTween tweens whose onupdate callbacks, the
 * small Fade and Text methods, write each alpha or counter as the tween runs. It credits the
 * level's rewards to the coin total, and UpdateRewards can later credit them a second time and
 * roll the shown figure to double.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LevelCompletedAnimationHandler : MonoBehaviour
{
    public GameObject obj_BgParent;
    public GameObject obj_Bg;
    public Image obj_Mission;
    public GameObject obj_Completed;
    public GameObject particle_MissionEffect;

    public CanvasGroup obj_Mission1;
    public CanvasGroup obj_Mission2;
    public CanvasGroup obj_Mission3;

    public CanvasGroup obj_Base;
    public GameObject obj_BaseToMove;

    public CanvasGroup obj_Time;
    public CanvasGroup obj_HeadShots;
    public CanvasGroup obj_Accuracy;
    public CanvasGroup obj_Rewards;

    public Text txt_TimeVal;
    public Text txt_HeadShotsVal;
    public Text txt_AccuracyVal;
    public Text txt_RewardsVal;

    public GameObject btn_Next;
    public GameObject btn_Home;
    public GameObject btn_Retry;
    public GameObject btn_DoubleReward;

    /// <summary>
    /// Resting local y of the retry button, read in Awake; the home, next and retry buttons all
    /// slide to this value minus 104, so they end on one row.
    /// </summary>
    float posY;

    public GameObject[] _Stars;
    public GameObject[] _BottomBarSliderAnimation;
    public GameObject obj_BottomBar;
    /// <summary>
    /// Length of each half of a slider's dip and rise in BottomBarAnimation.
    /// </summary>
    float _fDownBarAnimationTime = 0.2f;
    /// <summary>
    /// The default is replaced in Awake by the first slider's local y, which every slider returns
    /// to after dipping 10 units.
    /// </summary>
    float _yPosBottomBar = -24f;
    /// <summary>
    /// The bottom bar's starting local y; OnEntryAnimation raises the bar to this plus 100.
    /// </summary>
    float _bottomBarPosY;
    /// <summary>
    /// Which of the two base pages is showing: 0 at local x 0, 1 at local x -532;
    /// MoveBaseToNextPage toggles it.
    /// </summary>
    int pageNo;
    /// <summary>
    /// Completed missions, 0 to 3, set by SetMissionText; it sets how many stars StarAnimation
    /// reveals and how long OnEntryAnimation waits for them.
    /// </summary>
    int starCount;

    void Awake()
    {
        // Positions are cached here, before any tween moves these objects, so later targets are
        // measured from the layout's own values.
        posY = btn_Retry.transform.localPosition.y;
        _yPosBottomBar = _BottomBarSliderAnimation[0].transform.localPosition.y;
        _bottomBarPosY = obj_BottomBar.transform.localPosition.y;
        // Each sound call is guarded so the screen still runs when no SoundsHandler instance
        // exists.
        if (SoundsHandler.Instance) SoundsHandler.Instance.FadeVolumeOfBG(true);
        if (SoundsHandler.Instance) SoundsHandler.Instance.StopLoopEffects();
    }

    /// <summary>
    /// Advances the furthest unlocked level after a win. At 15 and 35 the step depends only on the
    /// saved star total reaching the theme threshold, not on which level was played. Elsewhere it
    /// advances only when the played level is the furthest unlocked one: unlocked 10 and selected
    /// 10 gives 11, while selected 7 leaves 10.
    /// </summary>
    void UnlockLevels(){
        if (StaticVariables.iUnlockedLevel == 15)
        {
            if (PlayerPrefs.GetInt(StaticVariables.str_TotalStarsData) >= StaticVariables.i_StarsToUnlockTheme2)
                StaticVariables.iUnlockedLevel++;
        }
        else if (StaticVariables.iUnlockedLevel == 35)
        {
            if (PlayerPrefs.GetInt(StaticVariables.str_TotalStarsData) >= StaticVariables.i_StarsToUnlockTheme3)
                StaticVariables.iUnlockedLevel++;
        }
        else if (StaticVariables.iSelectedLevel == StaticVariables.iUnlockedLevel)
        {
            StaticVariables.iUnlockedLevel++;
            // Clamps so that winning the last level keeps the unlocked level at the total count
            // instead of one past it.
            if (StaticVariables.iUnlockedLevel > StaticVariables.i_TotalLevels)
                StaticVariables.iUnlockedLevel = StaticVariables.i_TotalLevels;
        }
        // Achievements are checked again after the unlocked level may have changed.
        if (AchievmentsHandler.Instance) AchievmentsHandler.Instance.CheckForAchievements();
    }

    /// <summary>
    /// Must be started with StartCoroutine; delayTime adds a pause between the background fade and
    /// the mission banner. The total length depends on starCount and on whether the accuracy row is
    /// animated.
    /// </summary>
    public IEnumerator OnEntryAnimation(float delayTime = 0)
    {
        // Must come first: it sets starCount, which the star reveal and the wait after it depend
        // on, and it saves progress.
        SetMissionText();

        // Hides or resizes each element before the first yield so nothing shows in its final
        // state; the banner starts at five times its size and bounces down to normal.
        obj_Mission.color = new Color(1, 1, 1, 0);
        obj_Mission.transform.localScale = Vector3.one * 5;
        obj_Completed.GetComponent<Text>().color = new Color(1, 1, 1, 0);
        obj_Base.alpha = 0;
        obj_Time.alpha = 0;
        txt_TimeVal.text = "0";
        btn_DoubleReward.transform.localScale = Vector3.zero;
        
        yield return new WaitForSeconds(0.1f);
        obj_BgParent.SetActive(true);
        // ValueTo only produces numbers; onupdate names a method on onupdatetarget, this object,
        // which receives each value, here the background group's alpha.
        iTween.ValueTo(obj_BgParent.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.25f, "easetype", iTween.EaseType.linear, "onupdate", "FadeBGParentValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(delayTime);
        iTween.ScaleTo(obj_Mission.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.35f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.ValueTo(obj_Mission.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.25f, "easetype", iTween.EaseType.linear, "onupdate", "FadeMissionValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.15f);
        if (SoundsHandler.Instance) SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.LevelComplete);
        particle_MissionEffect.SetActive(true);
        iTween.ShakePosition(obj_Bg, Vector3.one * 5, 0.25f);

        yield return new WaitForSeconds(0.2f);
        iTween.ValueTo(obj_Completed, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "FadeFailedValue", "onupdatetarget", this.gameObject));
        
        yield return new WaitForSeconds(0.35f);
        iTween.ValueTo(obj_Base.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.35f, "easetype", iTween.EaseType.linear, "onupdate", "FadeRewardBaseValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.25f);
        // Deactivates the object that holds the main camera.
        Camera.main.gameObject.SetActive(false);
        // ScaleFrom snaps each mission row to half size and eases it back to its current scale;
        // the three rows start 0.2 s apart.
        iTween.ScaleFrom(obj_Mission1.gameObject, iTween.Hash("scale", Vector3.one * 0.5f, "time", 0.35f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ValueTo(obj_Mission1.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.45f, "easetype", iTween.EaseType.linear, "onupdate", "FadeMission1Value", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.2f);
        iTween.ScaleFrom(obj_Mission2.gameObject, iTween.Hash("scale", Vector3.one * 0.5f, "time", 0.35f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ValueTo(obj_Mission2.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.45f, "easetype", iTween.EaseType.linear, "onupdate", "FadeMission2Value", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.2f);
        iTween.ScaleFrom(obj_Mission3.gameObject, iTween.Hash("scale", Vector3.one * 0.5f, "time", 0.35f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ValueTo(obj_Mission3.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.45f, "easetype", iTween.EaseType.linear, "onupdate", "FadeMission3Value", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.2f);
        // StarAnimation runs in parallel. The wait below of 0.7 s per star outlasts its 0.05 s
        // plus 0.3 s per star: 3 stars wait 2.1 s against about 0.95 s of animation.
        StartCoroutine(StarAnimation());

        yield return new WaitForSeconds(starCount * 0.7f);
        // Slides the base to its other page before the statistics rows appear.
        MoveBaseToNextPage();

        yield return new WaitForSeconds(0.3f);
        iTween.ScaleFrom(obj_Time.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ValueTo(obj_Time.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.45f, "easetype", iTween.EaseType.linear, "onupdate", "FadeTimeValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.25f);
        // Counts from 0 up to the level time; TextTimeValue formats each step as minutes:seconds.
        iTween.ValueTo(txt_TimeVal.gameObject, iTween.Hash("from", 0, "to", GameTimerHandler.Instance.iLevelTime, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "TextTimeValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.15f);
        int val = 0;

        // The middle row depends on the level mode. Stealth and RPG levels relabel it and roll a
        // random bonus that is added to the level's rewards; other modes show the head-shot count.
        // Integer Random.Range excludes its upper bound, so stealth gives 250 to 699.
        if (LevelManager.Instance.mLevelState == eLEVEL_GUN_STATE.STEALTH)
        {
            obj_HeadShots.transform.GetChild(0).GetComponent<Text>().text = "Stealth Rewards :";
            val = Random.Range(250, 700);
            StaticVariables._iRewardsInLevel += val;
        }
        else if(LevelManager.Instance.mLevelState == eLEVEL_GUN_STATE.RPG)
        {
            obj_HeadShots.transform.GetChild(0).GetComponent<Text>().text = "RPG Rewards :";
            val = Random.Range(500, 1500);
            StaticVariables._iRewardsInLevel += val;
        }
        else
        {
            obj_HeadShots.transform.GetChild(0).GetComponent<Text>().text = "Head Shots :";
            val = StaticVariables._iHeadShotsCount;
        }
        iTween.ScaleFrom(obj_HeadShots.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ValueTo(obj_HeadShots.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.45f, "easetype", iTween.EaseType.linear, "onupdate", "FadeHeadShotsValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.25f);
        iTween.ValueTo(txt_HeadShotsVal.gameObject, iTween.Hash("from", 0, "to", val, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "TextHeadShotsValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.15f);
        if (SoundsHandler.Instance) SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Selection);

        // Accuracy is animated only for modes other than stealth and RPG; for those modes its row
        // is left untouched and the 0.4 s of waits inside this block are skipped.
        if (LevelManager.Instance.mLevelState != eLEVEL_GUN_STATE.STEALTH && LevelManager.Instance.mLevelState != eLEVEL_GUN_STATE.RPG)
        {
            iTween.ScaleFrom(obj_Accuracy.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
            iTween.ValueTo(txt_AccuracyVal.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.45f, "easetype", iTween.EaseType.linear, "onupdate", "FadeAccuracyValue", "onupdatetarget", this.gameObject));

            yield return new WaitForSeconds(0.25f);
            iTween.ValueTo(txt_AccuracyVal.gameObject, iTween.Hash("from", 0, "to", StaticVariables._iAccuracyInLevel, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "TextAccuracyValue", "onupdatetarget", this.gameObject));

            yield return new WaitForSeconds(0.15f);
        }

        // Coins are credited after any stealth or RPG bonus has been added, so the bonus is
        // counted both in the total and in the rewards counter below.
        StaticVariables.iTotalCoins += StaticVariables._iRewardsInLevel;

        iTween.ScaleFrom(obj_Rewards.gameObject, iTween.Hash("scale", Vector3.one * 0.3f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack));
        iTween.ValueTo(obj_Rewards.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.35f, "easetype", iTween.EaseType.linear, "onupdate", "FadeRewardsValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.25f);
        iTween.ValueTo(txt_RewardsVal.gameObject, iTween.Hash("from", 0, "to", StaticVariables._iRewardsInLevel, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "TextRewardsValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.15f);
        // Raises the bottom bar 100 units above its cached position.
        iTween.MoveTo(obj_BottomBar, iTween.Hash("y", _bottomBarPosY + 100, "time", 0.25f, "easetype", iTween.EaseType.easeOutSine, "islocal", true));

        yield return new WaitForSeconds(0.15f);
        // Starts the slider loop, which restarts itself and keeps running until this object is
        // disabled or destroyed.
        StartCoroutine(BottomBarAnimation());
        // Home, next and retry drop to the same row 75 ms apart, and each fades in through its own
        // callback.
        iTween.MoveTo(btn_Home, iTween.Hash("y", posY - 104f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ValueTo(btn_Home.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.2f, "easetype", iTween.EaseType.linear, "onupdate", "FadeHomeBtnValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.075f);
        iTween.MoveTo(btn_Next, iTween.Hash("y", posY - 104f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ValueTo(btn_Next.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.2f, "easetype", iTween.EaseType.linear, "onupdate", "FadeRetryButtonValue", "onupdatetarget", this.gameObject));

        yield return new WaitForSeconds(0.075f);
        iTween.MoveTo(btn_Retry, iTween.Hash("y", posY - 104f, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        iTween.ValueTo(btn_Retry.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.2f, "easetype", iTween.EaseType.linear, "onupdate", "FadeMoreGamesBtnValue", "onupdatetarget", this.gameObject));

        // Marks the level-complete popup as current before the last button appears.
        StaticVariables.mPopUpState = ePOPUP_STATE.LevelComplete;

        yield return new WaitForSeconds(0.075f);
        // The double-reward button was set to scale zero at the start and pops in last.
        iTween.ScaleTo(btn_DoubleReward.gameObject, iTween.Hash("scale", Vector3.one, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
    }

    /// <summary>
    /// Toggles the base between its two pages. Any iTween still on the target is destroyed first so
    /// the new move does not run alongside an unfinished one.
    /// </summary>
    public void MoveBaseToNextPage()
    {
        if (obj_BaseToMove.GetComponent<iTween>()) Destroy(obj_BaseToMove.GetComponent<iTween>());

        float xVal = 0f;
        if (pageNo == 0)
        {
            pageNo = 1;
            xVal = -532;
        }
        else
        {
            pageNo = 0;
            xVal = 0;
        }
        iTween.MoveTo(obj_BaseToMove.gameObject, iTween.Hash("x", xVal, "time", 0.5f, "easetype", iTween.EaseType.easeOutSine, "islocal", true));
    }

    /// <summary>
    /// The Fade methods below are ValueTo callbacks; each receives the current value from 0 to 1
    /// and writes it to one alpha.
    /// </summary>
    void FadeBGParentValue(float val)
    {
        obj_BgParent.GetComponent<CanvasGroup>().alpha = val;
    }

    void FadeMissionValue(float val)
    {
        obj_Mission.color = new Color(1, 1, 1, val);
    }

    /// <summary>
    /// Sets the alpha of the completed label's text.
    /// </summary>
    void FadeFailedValue(float val)
    {
        obj_Completed.GetComponent<Text>().color = new Color(1, 1, 1, val);
    }

    void FadeRewardBaseValue(float val)
    {
        obj_Base.alpha = val;
    }

    void FadeMission1Value(float val)
    {
        obj_Mission1.alpha = val;
    }

    void FadeMission2Value(float val)
    {
        obj_Mission2.alpha = val;
    }

    void FadeMission3Value(float val)
    {
        obj_Mission3.alpha = val;
    }

    void FadeTimeValue(float val)
    {
        obj_Time.alpha = val;
    }

    /// <summary>
    /// Receives whole seconds from the time tween; 125 gives 2 minutes and 5 seconds, shown as 2:05
    /// because of the two-digit format.
    /// </summary>
    void TextTimeValue(int val)
    {
        int seconds = Mathf.FloorToInt(val % 60f);
        int minutes = Mathf.FloorToInt(val / 60f);

        txt_TimeVal.text = "" + minutes + ":" + seconds.ToString("00");
    }

    void FadeHeadShotsValue(float val)
    {
        obj_HeadShots.alpha = val;
    }

    void TextHeadShotsValue(int val)
    {
        txt_HeadShotsVal.text = "" + val;
    }

    void FadeAccuracyValue(float val)
    {
        obj_Accuracy.alpha = val;
    }

    void TextAccuracyValue(int val)
    {
        // Appends a percent sign, so 87 shows as 87%.
        txt_AccuracyVal.text = "" + val + "%";
    }

    void FadeRewardsValue(float val)
    {
        obj_Rewards.alpha = val;
    }

    void TextRewardsValue(int val)
    {
        txt_RewardsVal.text = "" + val;
    }

    void FadeHomeBtnValue(float val)
    {
        btn_Home.GetComponent<CanvasGroup>().alpha = val;
    }

    /// <summary>
    /// Drives btn_Next's alpha.
    /// </summary>
    void FadeRetryButtonValue(float val)
    {
        btn_Next.GetComponent<CanvasGroup>().alpha = val;
    }

    /// <summary>
    /// Drives btn_Retry's alpha.
    /// </summary>
    void FadeMoreGamesBtnValue(float val)
    {
        btn_Retry.GetComponent<CanvasGroup>().alpha = val;
    }

    /// <summary>
    /// Moves through the sliders one at a time. Each dips 10 units over 0.2 s and then rises back,
    /// and the next slider starts 0.1 s after the rise begins. After a 1 s pause the coroutine
    /// starts a fresh copy of itself, so the wave repeats for as long as the object is active.
    /// </summary>
    IEnumerator BottomBarAnimation()
    {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < _BottomBarSliderAnimation.Length; i++)
        {
            iTween.MoveTo(_BottomBarSliderAnimation[i], iTween.Hash("y", _yPosBottomBar - 10, "time", _fDownBarAnimationTime, "easetype", iTween.EaseType.easeInOutQuad, "islocal", true));
            yield return new WaitForSeconds(_fDownBarAnimationTime);
            iTween.MoveTo(_BottomBarSliderAnimation[i], iTween.Hash("y", _yPosBottomBar, "time", _fDownBarAnimationTime, "easetype", iTween.EaseType.easeInOutQuad, "islocal", true));
            yield return new WaitForSeconds(_fDownBarAnimationTime * 0.5f);
        }
        yield return new WaitForSeconds(_fDownBarAnimationTime * 5);
        StartCoroutine(BottomBarAnimation());
    }

    /// <summary>
    /// Reveals the first starCount stars in order: each is enabled at eight times its size and
    /// bounces down to normal, and after 0.2 s its first child is switched on. _Stars must hold at
    /// least starCount entries.
    /// </summary>
    IEnumerator StarAnimation(){
        int starShown = 0;
        yield return new WaitForSeconds(0.05f);
        while (starShown < starCount)
        {
            _Stars[starShown].SetActive(true);
            _Stars[starShown].transform.localScale = Vector3.one * 8;
            iTween.ScaleTo(_Stars[starShown].gameObject, iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.2f);
            _Stars[starShown].transform.GetChild(0).gameObject.SetActive(true);
            starShown++;
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Fills the three mission rows from the first three entries of the manager's mission list.
    /// Child 1 of each row gets the mission text; under child 0, child 0 is shown for a completed
    /// mission and child 1 otherwise. Returns early without a manager, leaving starCount and the
    /// unlocked level unchanged.
    /// </summary>
    void SetMissionText()
    {
        int totalStar=0;

        if (StarRewardsManager.Instance == null)
            return;

        obj_Mission1.transform.GetChild(1).GetComponent<Text>().text = StarRewardsManager.Instance._MissionCompletedStatus[0].str_Mission;
        if (StarRewardsManager.Instance._MissionCompletedStatus[0].isCompleted)
        {
            totalStar++;
            obj_Mission1.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            obj_Mission1.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            obj_Mission1.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            obj_Mission1.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        }

        obj_Mission2.transform.GetChild(1).GetComponent<Text>().text = StarRewardsManager.Instance._MissionCompletedStatus[1].str_Mission;
        if (StarRewardsManager.Instance._MissionCompletedStatus[1].isCompleted)
        {
            totalStar++;
            obj_Mission2.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            obj_Mission2.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            
        }
        else
        {
            obj_Mission2.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            obj_Mission2.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        }

        obj_Mission3.transform.GetChild(1).GetComponent<Text>().text = StarRewardsManager.Instance._MissionCompletedStatus[2].str_Mission;
        if (StarRewardsManager.Instance._MissionCompletedStatus[2].isCompleted)
        {
            totalStar++;
            obj_Mission3.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            obj_Mission3.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            obj_Mission3.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            obj_Mission3.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        }

        starCount = totalStar;

        // Saves only an improvement on the level's best stars: with a best of 2 and 1 star now, 2
        // is kept and the recount and achievement counter are skipped. PlayerPrefs.GetInt returns
        // 0 for a key never saved.
        if (PlayerPrefs.GetInt(StaticVariables.str_LevelStarsData + StaticVariables.iSelectedLevel) < starCount)
        {
            PlayerPrefs.SetInt(StaticVariables.str_LevelStarsData + StaticVariables.iSelectedLevel, starCount);
            UpdateTotalStarCount();
            if (starCount == 3){
                // Counts only first-time three-star results, because a repeat three-star win does
                // not beat a saved best of 3.
                int val = PlayerPrefs.GetInt("Ach_3Star") + 1;
                PlayerPrefs.SetInt("Ach_3Star", val);
                if (AchievmentsHandler.Instance) AchievmentsHandler.Instance.CheckForAchievements();
            }
        }

        // Runs after the star total is updated, so a result that reaches a theme threshold can
        // unlock past level 15 or 35 at once.
        UnlockLevels();
    }

    /// <summary>
    /// Rebuilds the total from scratch by summing every level's saved best, with keys for levels 1
    /// to i_TotalLevels.
    /// </summary>
    void UpdateTotalStarCount()
    {
        int TotalStarval = 0;
        for (int i = 1; i <= StaticVariables.i_TotalLevels; i++)
        {
            TotalStarval += PlayerPrefs.GetInt(StaticVariables.str_LevelStarsData + i);
        }
        PlayerPrefs.SetInt(StaticVariables.str_TotalStarsData, TotalStarval);
    }

    /// <summary>
    /// Credits the level rewards a second time and rolls the shown rewards from R to 2R: 400 rolls
    /// to 800 on screen and another 400 coins are added.
    /// </summary>
    public void UpdateRewards(){
        StaticVariables.iTotalCoins += StaticVariables._iRewardsInLevel;

        iTween.ValueTo(txt_RewardsVal.gameObject, iTween.Hash("from", StaticVariables._iRewardsInLevel, "to", StaticVariables._iRewardsInLevel * 2, "time", 0.5f, "easetype", iTween.EaseType.linear, "onupdate", "TextRewardsValue", "onupdatetarget", this.gameObject));
        
    }
}
