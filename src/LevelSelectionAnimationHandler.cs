/*
 * Drives the level selection menu: it locates the level buttons, scrolls the slider to the highest
 * unlocked level, and colours the theme locks based on StaticVariables.iUnlockedLevel. Every frame
 * it names the theme shown at the slider's current x. Its entry coroutine reveals the title, theme
 * name and level panel, then sets the popup state to LevelSelection, which level buttons require
 * before they react to a click.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionAnimationHandler : MonoBehaviour 
{
    public LevelDetails[] _LevelsDetails;

	public GameObject _SliderContent;

    public GameObject obj_BottomBar;

    private float       _bottomBarPosY;

    public Text         txt_ThemeName;
	public Image       _ThemeName;
	
	public GameObject  _Title;
    public GameObject  _LevelsBG;
    public GameObject Obj_Theme2Lock;
    public GameObject Obj_Theme3Lock;

    
    void Awake()
    {
		GetAllLevelsObjects();
        _bottomBarPosY = obj_BottomBar.transform.localPosition.y;
        SetThemeUnlockValues();
    }

    /// <summary>
    /// Refreshes the lock visuals, lets each level apply its enabled data, then scrolls the slider
    /// again for the current unlocked level.
    /// </summary>
    public void UnlockAllLevels()
    {
        SetThemeUnlockValues();

        // Enable unlocked ones
        foreach (LevelDetails levelDetails in _LevelsDetails)
        {
            levelDetails.SetLevelEnabledData();
        }

        GetAllLevelsObjects();
    }
    void Update()
    {
		// The slider's x decides the label, e.g. x = -5000 is not above -4400 but is above -10800,
		// so "Arabic City" is shown.
		if(_SliderContent.transform.localPosition.x > -4400)
            txt_ThemeName.text = "Slum City" ;
        
		else if(_SliderContent.transform.localPosition.x > -10800)
            txt_ThemeName.text = "Arabic City";

        else
            txt_ThemeName.text = "Dock Area";
    }

    void SetThemeUnlockValues()
    {
        // Theme 2 Lock
        if (StaticVariables.iUnlockedLevel > 15)
        {
            Obj_Theme2Lock.GetComponent<Image>().color = new Color(0.56f, 0.77f, 0.37f, 1.0f);
            Obj_Theme2Lock.transform.GetChild(0).gameObject.SetActive(false);
            Obj_Theme2Lock.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            Obj_Theme2Lock.GetComponent<Image>().color = Color.red;
        }

        // Theme 3 Lock
        if (StaticVariables.iUnlockedLevel > 35)
        {
            Obj_Theme3Lock.GetComponent<Image>().color = new Color(0.56f, 0.77f, 0.37f, 1.0f);
            Obj_Theme3Lock.transform.GetChild(0).gameObject.SetActive(false);
            Obj_Theme3Lock.transform.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            Obj_Theme3Lock.GetComponent<Image>().color = Color.red;
        }
    }

    void GetAllLevelsObjects()
    {
        float xPos = 80;

        // When no levels were assigned in the inspector, they are gathered from the children of
        // _LevelsBG in hierarchy order.
        if (_LevelsDetails == null || _LevelsDetails.Length == 0)
            _LevelsDetails = _LevelsBG.transform.GetComponentsInChildren<LevelDetails>();


        // iUnlockedLevel must lie between 1 and the number of levels for the index to be valid.
        // Example: unlocked level at x 2000 and first level at x 200 give 2000 - 600 = 1400, so
        // the slider moves to -1400.
        xPos = _LevelsDetails[StaticVariables.iUnlockedLevel - 1].transform.localPosition.x - _LevelsDetails[0].transform.localPosition.x * 3;

        if (xPos > 16100)
            xPos = 16100;

        // With three or fewer levels unlocked the slider is left where it is.
        if(StaticVariables.iUnlockedLevel >3)
        _SliderContent.transform.localPosition = new Vector3(-xPos, _SliderContent.transform.localPosition.y, _SliderContent.transform.localPosition.z);

    }

    public IEnumerator OnEntryAnimation(float delayTime = 0)
    {
		_ThemeName.fillAmount = 0;

		yield return new WaitForSeconds(delayTime);

        StartCoroutine(_Title.GetComponent<BlinkEffect>().Blink(0));
		yield return new WaitForSeconds(0.1f);
		
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.25f, "easetype", iTween.EaseType.easeOutSine, "onupdate", "OnValueChangeFillAmount", "onupdatetarget", gameObject));

        yield return new WaitForSeconds(0.1f);

        _LevelsBG.SetActive(true);

        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1.0f, "time", 0.20f, "easetype", iTween.EaseType.easeOutSine, "onupdate", "OnValueChangeFade", "onupdatetarget", gameObject));
        iTween.MoveTo(obj_BottomBar, iTween.Hash("y", _bottomBarPosY + 100, "time", 0.25f, "easetype", iTween.EaseType.easeOutSine, "islocal", true));


        yield return new WaitForSeconds(0.1f);

        // Only after this state is set do level buttons respond to clicks.
        StaticVariables.mPopUpState = ePOPUP_STATE.LevelSelection;
    }


    public IEnumerator OnExitAnimation(float delayTime = 0)
    {
        iTween.MoveTo(obj_BottomBar, iTween.Hash("y", _bottomBarPosY, "time", 0.15f, "easetype", iTween.EaseType.easeOutSine, "islocal", true));

        yield return new WaitForSeconds(0.1f);

        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0.0f, "time", 0.1f, "easetype", iTween.EaseType.easeOutSine, "onupdate", "OnValueChange", "onupdatetarget", gameObject));
        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0.0f, "time", 0.1f, "easetype", iTween.EaseType.easeOutSine, "onupdate", "OnValueChangeFade", "onupdatetarget", gameObject));
        
		yield return new WaitForSeconds(0.15f);
        // Deactivating this gameObject also stops its running coroutines, so this must stay the
        // final step.
        _LevelsBG.SetActive(false);
        gameObject.SetActive(false);
    }

    public void OnValueChangeFillAmount(float val)
    {
        _ThemeName.fillAmount = val;
    }
	
	public void OnValueChangeFade(float val)
    {
        _LevelsBG.GetComponent<CanvasGroup>().alpha = val;
    }
}
