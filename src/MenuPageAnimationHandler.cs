/*
 * Runs the main menu's intro and outro on one UI page. OnEntryAnimation, on its first run only,
 * drops each title piece in from five times its size while fading it in through the Fade*
 * callbacks, which iTween ValueTo tweens call by name on this object each frame. Every run then
 * raises the bottom bar, pops in the campaign button, shows unlocked progress and starts the
 * endless campaign image loop. OnExitAnimation lowers the bar and deactivates the page, which also
 * stops the coroutines this component started. Awake must run before either, because both measure
 * their moves from positions cached there.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuPageAnimationHandler : MonoBehaviour {

    public GameObject obj_Bg;
    public GameObject obj_TitleAssault_A;
    public GameObject obj_TitleAssault_S;
    public GameObject obj_TitleAssault_S1;
    public GameObject obj_TitleAssault_A1;
    public GameObject obj_TitleAssault_U;
    public GameObject obj_TitleAssault_L;
    public GameObject obj_TitleAssault_T;
    public GameObject obj_TitleAssault_Eagle;
    public GameObject obj_TitleFury;
    public GameObject obj_TitleMission;
    public GameObject obj_CampaignBtn;
    public GameObject obj_TitleAssaultParticle;
    public GameObject obj_TitleFuryParticle;
    public Text txt_PlayProgression;
    public Image img_CampgianImgChange;
    /// <summary>
    /// Pool of sprites that ChangeImageAndMovePos swaps onto img_CampgianImgChange, once at the
    /// start of each ten-second leg of the image's swing.
    /// </summary>
    public Sprite[] spr_CampiganChange;
    /// <summary>
    /// Index of the next sprite handed out by getNextSprite. It wraps from 3 back to 0.
    /// </summary>
    int iStartImg = 0;

    /// <summary>
    /// Cleared at the end of the title sequence, so the letter-by-letter intro plays only on the
    /// first OnEntryAnimation in this component's lifetime. Later entries go straight to the bottom
    /// bar and the campaign button.
    /// </summary>
    bool isForFirstTime = true;

    /// <summary>
    /// Seconds for each leg of the campaign image swing and for the wait before the next sprite
    /// change, so a full out-and-back cycle lasts 20 seconds.
    /// </summary>
    float _fTimerForChangeImg = 10;
    /// <summary>
    /// Duration of one dip, or one return, of a bottom bar slider in BottomBarAnimation.
    /// </summary>
    float _fDownBarAnimationTime = 0.2f;
    /// <summary>
    /// The initial value is replaced in Awake by the first slider's local y, which becomes the rest
    /// height for every slider.
    /// </summary>
    float _yPos = -24;

    public GameObject[] _BottomBarSliderAnimation;
    public GameObject obj_BottomBar;
    /// <summary>
    /// Resting local y of the bottom bar, cached in Awake. Entry moves the bar to this value plus
    /// 100, and exit moves it back here.
    /// </summary>
    float _bottomBarPosY;
    /// <summary>
    /// World-space x of the campaign image, cached in Awake. The image swings between this value
    /// and a point 0.5 units to its left.
    /// </summary>
    float _campaignImgPosX;

    public GameObject _3dCharacterGirl;
    public GameObject _3dCharacterBoy;

    /// <summary>
    /// Caches rest positions before any tween moves them, so repeated entry and exit cycles return
    /// to the same places instead of drifting. _BottomBarSliderAnimation must hold at least one
    /// element.
    /// </summary>
    void Awake()
    {
        _yPos = _BottomBarSliderAnimation[0].transform.localPosition.y;
        _bottomBarPosY = obj_BottomBar.transform.localPosition.y;
        _campaignImgPosX = img_CampgianImgChange.gameObject.transform.position.x;
    }

    public IEnumerator OnEntryAnimation()
    {
        // Both characters are switched on at every entry, not only the first, because
        // OnExitAnimation switches them off.
        _3dCharacterGirl.SetActive(true);
        _3dCharacterBoy.SetActive(true);
        if (isForFirstTime)
        {

            // Each title piece starts at five times its size; the ScaleTo tweens below shrink it
            // back to 1 with a bounce.
            obj_TitleAssault_A.transform.localScale = Vector3.one * 5;
            obj_TitleAssault_S.transform.localScale = Vector3.one * 5;
            obj_TitleAssault_S1.transform.localScale = Vector3.one * 5;
            obj_TitleAssault_A1.transform.localScale = Vector3.one * 5;
            obj_TitleAssault_U.transform.localScale = Vector3.one * 5;
            obj_TitleAssault_L.transform.localScale = Vector3.one * 5;
            obj_TitleAssault_T.transform.localScale = Vector3.one * 5;
            obj_TitleAssault_Eagle.transform.localScale = Vector3.one * 5;
            obj_TitleFury.transform.localScale = Vector3.one * 5;

            // Every piece starts fully transparent. Each needs a CanvasGroup, which its matching
            // Fade* callback writes to. obj_TitleMission is faded in but not scaled.
            obj_TitleAssault_A.GetComponent<CanvasGroup>().alpha = 0.0f;
            obj_TitleAssault_S.GetComponent<CanvasGroup>().alpha = 0.0f;
            obj_TitleAssault_S1.GetComponent<CanvasGroup>().alpha = 0.0f;
            obj_TitleAssault_A1.GetComponent<CanvasGroup>().alpha = 0.0f;
            obj_TitleAssault_U.GetComponent<CanvasGroup>().alpha = 0.0f;
            obj_TitleAssault_L.GetComponent<CanvasGroup>().alpha = 0.0f;
            obj_TitleAssault_T.GetComponent<CanvasGroup>().alpha = 0.0f;
            obj_TitleAssault_Eagle.GetComponent<CanvasGroup>().alpha = 0.0f;
            obj_TitleFury.GetComponent<CanvasGroup>().alpha = 0.0f;
            obj_TitleMission.GetComponent<CanvasGroup>().alpha = 0.0f;
            // Kept hidden until the bar is rising. It is reactivated on every entry.
            obj_CampaignBtn.SetActive(false);

            // Scale time for each letter. The fade uses delay - 0.05 = 0.15 s, so a letter is
            // fully opaque before its bounce settles. Letters start 0.1 s apart, so about two are
            // bouncing at any moment.
            float delay = 0.2f;


            // Holds the reset state for 0.1 s before the first letter starts.
            yield return new WaitForSeconds(0.1f);

            // "A" animation
            iTween.ScaleTo(obj_TitleAssault_A.gameObject, iTween.Hash("scale", Vector3.one,
                                                                     "time", delay,
                                                                     "easetype", iTween.EaseType.easeOutBounce));
            // iTween attaches this tween to the letter's object but calls FadeAssaultValueA on
            // this object each frame with a value going from 0 to 1. Every letter below uses the
            // same pattern.
            iTween.ValueTo(obj_TitleAssault_A.gameObject, iTween.Hash("from", 0.0f,
                                                                      "to", 1.0f,
                                                                      "time", delay-0.05f,
                                                                      "easetype", iTween.EaseType.linear,
                                                                      "onupdate", "FadeAssaultValueA",
                                                                      "onupdatetarget", this.gameObject));
            yield return new WaitForSeconds(0.1f);

            // "S" animation
            iTween.ScaleTo(obj_TitleAssault_S.gameObject, iTween.Hash("scale", Vector3.one,
                                                                    "time", delay,
                                                                    "easetype", iTween.EaseType.easeOutBounce));
            iTween.ValueTo(obj_TitleAssault_S.gameObject, iTween.Hash("from", 0.0f,
                                                                      "to", 1.0f,
                                                                      "time", delay-0.05f,
                                                                      "easetype", iTween.EaseType.linear,
                                                                      "onupdate", "FadeAssaultValueS",
                                                                      "onupdatetarget", this.gameObject));
            yield return new WaitForSeconds(0.1f);

            // "S1" animation
            iTween.ScaleTo(obj_TitleAssault_S1.gameObject, iTween.Hash("scale", Vector3.one,
                                                                     "time", delay,
                                                                     "easetype", iTween.EaseType.easeOutBounce));
            iTween.ValueTo(obj_TitleAssault_S1.gameObject, iTween.Hash("from", 0.0f,
                                                                       "to", 1.0f,
                                                                       "time", delay-0.05f,
                                                                       "easetype", iTween.EaseType.linear,
                                                                       "onupdate", "FadeAssaultValueS1",
                                                                       "onupdatetarget", this.gameObject));
            yield return new WaitForSeconds(0.1f);

            // "A1" animation
            iTween.ScaleTo(obj_TitleAssault_A1.gameObject, iTween.Hash("scale", Vector3.one,
                                                                   "time", delay,
                                                                   "easetype", iTween.EaseType.easeOutBounce));
            iTween.ValueTo(obj_TitleAssault_A1.gameObject, iTween.Hash("from", 0.0f,
                                                                       "to", 1.0f,
                                                                       "time", delay-0.05f,
                                                                       "easetype", iTween.EaseType.linear,
                                                                       "onupdate", "FadeAssaultValueA1",
                                                                       "onupdatetarget", this.gameObject));
            yield return new WaitForSeconds(0.1f);

            // "U" animation
            iTween.ScaleTo(obj_TitleAssault_U.gameObject, iTween.Hash("scale", Vector3.one,
                                                                     "time", delay,
                                                                     "easetype", iTween.EaseType.easeOutBounce));
            iTween.ValueTo(obj_TitleAssault_U.gameObject, iTween.Hash("from", 0.0f,
                                                                     "to", 1.0f,
                                                                     "time", delay-0.05f,
                                                                     "easetype", iTween.EaseType.linear,
                                                                     "onupdate", "FadeAssaultValueU",
                                                                     "onupdatetarget", this.gameObject));
            yield return new WaitForSeconds(0.1f);

            // "L" animation
            iTween.ScaleTo(obj_TitleAssault_L.gameObject, iTween.Hash("scale", Vector3.one,
                                                                     "time", delay,
                                                                     "easetype", iTween.EaseType.easeOutBounce));
            iTween.ValueTo(obj_TitleAssault_L.gameObject, iTween.Hash("from", 0.0f,
                                                                    "to", 1.0f,
                                                                    "time", delay-0.05f,
                                                                    "easetype", iTween.EaseType.linear,
                                                                    "onupdate", "FadeAssaultValueL",
                                                                    "onupdatetarget", this.gameObject));
            yield return new WaitForSeconds(0.1f);

            // "T" animation
            iTween.ScaleTo(obj_TitleAssault_T.gameObject, iTween.Hash("scale", Vector3.one,
                                                                     "time", delay,
                                                                     "easetype", iTween.EaseType.easeOutBounce));
            iTween.ValueTo(obj_TitleAssault_T.gameObject, iTween.Hash("from", 0.0f,
                                                                     "to", 1.0f,
                                                                     "time", delay-0.05f,
                                                                     "easetype", iTween.EaseType.linear,
                                                                     "onupdate", "FadeAssaultValueT",
                                                                     "onupdatetarget", this.gameObject));
            yield return new WaitForSeconds(0.1f);

            // "Fury" animation
            iTween.ScaleTo(obj_TitleFury.gameObject, iTween.Hash("scale", Vector3.one,
                                                                "time", 0.35f,
                                                                "easetype", iTween.EaseType.easeOutBounce));
            // The Fury piece gets longer timings (0.35 s scale, 0.25 s fade) than the single
            // letters.
            iTween.ValueTo(obj_TitleFury.gameObject, iTween.Hash("from", 0.0f,
                                                                "to", 1.0f,
                                                                "time", 0.25f,
                                                                "easetype", iTween.EaseType.linear,
                                                                "onupdate", "FadeFuryValue",
                                                                "onupdatetarget", this.gameObject));
            yield return new WaitForSeconds(0.15f);

            // Shakes the background by up to 5 units on each axis for 0.25 s while the Eagle piece
            // starts scaling in.
            iTween.ShakePosition(obj_Bg, Vector3.one * 5, 0.25f);

            // "Eagle" animation
            iTween.ScaleTo(obj_TitleAssault_Eagle.gameObject, iTween.Hash("scale", Vector3.one,
                                                                           "time", 0.2f,
                                                                           "easetype", iTween.EaseType.easeOutBounce));
            iTween.ValueTo(obj_TitleAssault_Eagle.gameObject, iTween.Hash("from", 0.0f,
                                                                    "to", 1.0f,
                                                                    "time", 0.17f,
                                                                    "easetype", iTween.EaseType.linear,
                                                                    "onupdate", "FadeEagleValue",
                                                                    "onupdatetarget", this.gameObject));
            yield return new WaitForSeconds(0.15f);

            // "Mission" animation
            iTween.ValueTo(obj_TitleMission.gameObject, iTween.Hash("from", 0.0f,
                                                                    "to", 1.0f,
                                                                    "time", 0.35f,
                                                                    "easetype", iTween.EaseType.linear,
                                                                    "onupdate", "FadeMissionValue",
                                                                    "onupdatetarget", this.gameObject));
            // The mission title fades over 0.35 s, but the coroutine moves on after only 0.1 s, so
            // that fade is still running when the bar starts to rise.
            yield return new WaitForSeconds(0.1f);

            // The first-run title sequence spends 0.1 + 7 × 0.1 + 0.15 + 0.15 + 0.1 = 1.2 s in
            // waits before it reaches this point.
            isForFirstTime = false;
        }



        // Raises the bar 100 local units above its cached rest y. Because the target comes from
        // the cached value, a repeated entry while the bar is already raised does not push it
        // higher.
        iTween.MoveTo(obj_BottomBar.gameObject,
                      iTween.Hash("y", _bottomBarPosY + 100.0f,
                                  "time", 0.35f,
                                  "easetype", iTween.EaseType.easeOutSine,
                                  "islocal",true));

        // The button appears 0.2 s into the bar's 0.35 s rise.
        yield return new WaitForSeconds(0.2f);

        // "Campaign Button" animation
        obj_CampaignBtn.SetActive(true);
        // PunchScale briefly enlarges the button by up to 0.75 on each axis and then springs back
        // to its current scale.
        iTween.PunchScale(obj_CampaignBtn, iTween.Hash("amount", Vector3.one * 0.75f,
                                                               "time", 0.25f,
                                                               "easetype", iTween.EaseType.easeOutSine,
                                                               "islocal",true));

        // The cast to float comes before the division, so integer division does not truncate the
        // result to 0. For example, 7 unlocked of 20 gives 0.35 × 100 = 35, shown as "35 %". The
        // int cast drops any fraction, so 2 of 3 shows "66 %".
        float val = ((float)StaticVariables.iUnlockedLevel / StaticVariables.i_TotalLevels) * 100;
		txt_PlayProgression.text = ""+(int)val +" %";
        // Starts the endless campaign image loop, which runs until the page object is deactivated
        // on exit.
        StartCoroutine(ChangeImageAndMovePos());

        yield return new WaitForSeconds(0.5f);
        // Only changes None to Menu, so a popup state set elsewhere during the 0.5 s wait is left
        // as it is.
        if(StaticVariables.mPopUpState == ePOPUP_STATE.None)
        {
            StaticVariables.mPopUpState = ePOPUP_STATE.Menu;
        }

    }

    /// <summary>
    /// iTween's onupdate target for the A letter's fade. Each Fade* method below has the same shape
    /// for its own piece and fetches the CanvasGroup on every frame.
    /// </summary>
    void FadeAssaultValueA( float val )
    {
        obj_TitleAssault_A.GetComponent<CanvasGroup>().alpha = val;
    }

    void FadeAssaultValueS( float val)
    {
        obj_TitleAssault_S.GetComponent<CanvasGroup>().alpha = val;
    }

    void FadeAssaultValueS1( float val )
    {
        obj_TitleAssault_S1.GetComponent<CanvasGroup>().alpha = val;
    }

    void FadeAssaultValueA1( float val)
    {
        obj_TitleAssault_A1.GetComponent<CanvasGroup>().alpha = val;
    }

    void FadeAssaultValueU( float val)
    {
        obj_TitleAssault_U.GetComponent<CanvasGroup>().alpha = val;
    }

    void FadeAssaultValueL( float val)
    {
        obj_TitleAssault_L.GetComponent<CanvasGroup>().alpha = val;
    }

    void FadeAssaultValueT( float val)
    {
        obj_TitleAssault_T.GetComponent<CanvasGroup>().alpha = val;
    }

    void FadeFuryValue( float val)
    {
        obj_TitleFury.GetComponent<CanvasGroup>().alpha = val;
    }

    void FadeMissionValue( float val)
    {
        obj_TitleMission.GetComponent<CanvasGroup>().alpha = val;
    }

    void FadeEagleValue( float val)
    {
        obj_TitleAssault_Eagle.GetComponent<CanvasGroup>().alpha = val;
    }

    /// <summary>
    /// Reverses the entry move, then waits 0.35 s, longer than the 0.25 s tween, so the bar is back
    /// at rest before the characters and the page are switched off.
    /// </summary>
    public IEnumerator OnExitAnimation()
    {
        iTween.MoveTo(obj_BottomBar.gameObject,
                      iTween.Hash("y", _bottomBarPosY,
                                  "time", 0.25f,
                                  "easetype", iTween.EaseType.easeOutSine,
                                  "islocal",true));

        yield return new WaitForSeconds(0.35f);

        _3dCharacterGirl.SetActive(false);
        _3dCharacterBoy.SetActive(false);
        // Deactivating this object also stops ChangeImageAndMovePos and any other coroutine this
        // component is running.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Swings the campaign image 0.5 world units left over 10 s and back over 10 s, changing the
    /// sprite at the start of each leg. It then starts a fresh copy of itself, so the cycle repeats
    /// while the object stays active. Each pass advances the sprite index by two.
    /// </summary>
    IEnumerator ChangeImageAndMovePos()
    {
        float xPos = _campaignImgPosX;

        // No "islocal" key is set, so iTween moves the image in world space, which matches the
        // world x cached in Awake.
        iTween.MoveTo(img_CampgianImgChange.gameObject, iTween.Hash("x", xPos - 0.5f,
                                                                    "time", _fTimerForChangeImg,
                                                                    "easetype", iTween.EaseType.linear));
        
        img_CampgianImgChange.sprite = getNextSprite();
        yield return new WaitForSeconds(_fTimerForChangeImg);

        iTween.MoveTo(img_CampgianImgChange.gameObject, iTween.Hash("x", xPos,
                                                                    "time", _fTimerForChangeImg,
                                                                    "easetype", iTween.EaseType.linear));
        img_CampgianImgChange.sprite = getNextSprite();
        yield return new WaitForSeconds(_fTimerForChangeImg);
        // Each cycle starts a new coroutine and then returns, so only one copy of the loop is
        // pending at a time.
        StartCoroutine(ChangeImageAndMovePos());
    }

    /// <summary>
    /// Returns the sprite at the current index and then advances the index. The index runs 0, 1, 2,
    /// 3, 0, … whatever the array length, so spr_CampiganChange must hold at least four sprites.
    /// </summary>
    Sprite getNextSprite()
    {
        Sprite sp = spr_CampiganChange[iStartImg];
        iStartImg++;
        if (iStartImg > 3)
        {
            iStartImg = 0;
        }
        return sp;
    }

    /// <summary>
    /// Ripples the bottom bar sliders one after another. Each dips 10 units below the shared rest y
    /// and comes back. A pass with n sliders takes 0.05 + n × 0.3 + 0.6 s, for example 1.55 s for
    /// three sliders, and then the coroutine restarts itself.
    /// </summary>
    IEnumerator BottomBarAnimation()
    {
        yield return new WaitForSeconds(0.05f);

        for (int i = 0; i < _BottomBarSliderAnimation.Length; i++)
        {
            // All sliders use _yPos, which comes from the first slider, so they must share the
            // same local rest height.
            iTween.MoveTo(_BottomBarSliderAnimation[i], iTween.Hash("y", _yPos - 10, "time", _fDownBarAnimationTime, "easetype", iTween.EaseType.easeInOutQuad, "islocal", true));
            yield return new WaitForSeconds(_fDownBarAnimationTime);
            iTween.MoveTo(_BottomBarSliderAnimation[i], iTween.Hash("y", _yPos, "time", _fDownBarAnimationTime, "easetype", iTween.EaseType.easeInOutQuad, "islocal", true));
            // Waits only half the return time, so the next slider's dip overlaps the previous
            // slider's return.
            yield return new WaitForSeconds(_fDownBarAnimationTime * 0.5f);
        }

        // Pause of 0.6 s between ripples.
        yield return new WaitForSeconds(_fDownBarAnimationTime * 3);
        StartCoroutine(BottomBarAnimation());
    }
}
