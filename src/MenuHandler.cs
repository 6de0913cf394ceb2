/*
 * Runs the main menu scene as a state machine over the shared popup state in
 * StaticVariables.mPopUpState. Start picks the first page from static flags, and OnButtonClick
 * routes each button name by the current state to coroutines that open or close pages. Before each
 * transition the state is set to None, and no case handles None, so clicks only play a sound until
 * a new state is stored. Page changes are timed with WaitForSeconds and paired with a top bar
 * slide and an iTween fade of a full-screen image. Leaving for a level stores a scene name and
 * loads the loading scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuHandler : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, restored in OnEnable and cleared in OnDisable, so it is null while this
	/// component is disabled.
	/// </summary>
	public static MenuHandler	Instance;

	public GameObject		obj_MenuPage;
	public GameObject		obj_TopBar;

	public GameObject		obj_LevelSelectionPage;

	public GameObject		obj_ShopPage;

	public GameObject		obj_StorePage;

	public GameObject		obj_SettingsPage;

	public GameObject		obj_GunSelectionPage;

	public GameObject		obj_FirstTimePopUp;

	public GameObject		obj_DailyBonusPopUp;

	public GameObject		obj_MissionsPopUp;

	public GameObject		obj_HealthPurchasePopUp;

	public GameObject		obj_LowHealthObj;
	public GameObject		obj_HealthReduceIndicator;
	public GameObject		obj_FreeCash;

	[Header("TEXT")]
	public Text				txt_PlayButtonHealth;
	public Text				txt_Theme2StarCount;
	public Text				txt_Theme3StarCount;

	ePOPUP_STATE			mPrevState;
	/// <summary>
	/// Remembers the page state that opened the health purchase or missions popup, so closing the
	/// popup can return to that page.
	/// </summary>
	ePOPUP_STATE			mPrevState_Energy;

	[Header("Buttons")]
	public GameObject		btn_Twitter;
	public GameObject		btn_fb;
	public GameObject		btn_Youtube;
	public GameObject		btn_Insta;
	public GameObject		btn_UnlockLevels;
	public GameObject		Btn_UnlockGuns;
	public GameObject		Btn_UnlockAll;
	public GameObject		btn_LSUnlock;
	public GameObject		btn_GS_Unlock;
	public GameObject		btn_insta;

	public Image			_img;
	/// <summary>
	/// Top bar local y read in Awake; SlideTopBarOut returns to it and SlideTopBarIn goes 52 below
	/// it, e.g. 400 out and 348 in.
	/// </summary>
	float					fTopBarPosY;

	public GameObject _ShopButton, _LifePurchaseBtn, _VideoAdsButton;
	public Text txt_SignIn;


	// Sounds
	public Image _soundBtn;
	public Sprite _SoundOn, _soundOff;
	public Text _SoundSte;

	/// <summary>
	/// Current alpha of the fade image; each fade tween starts from this value, so a fade that
	/// interrupts another continues from the present alpha without a jump.
	/// </summary>
	float alphaVal = 1.0f;

	// Use this for initialization
	void Awake()
	{
		Instance = this;
		// Must be read before any slide tween runs, since both slide targets are computed from
		// this value.
		fTopBarPosY = obj_TopBar.transform.localPosition.y;

		// Looping punch tween that keeps the low health object bobbing for as long as it exists.
		iTween.PunchPosition(obj_LowHealthObj, iTween.Hash("amount", new Vector3(0,1,0)*0.1f, "time", 1, "looptype", iTween.LoopType.loop, "easetype", iTween.EaseType.linear));

		// Achievement checking is switched off while in the menu; the null check allows the
		// manager to be absent.
		if(StarRewardsManager.Instance)
			StarRewardsManager.Instance.isStartCheckingAchievements = false;

		// A sound status of 1 gives full volume and 0 mutes all audio.
		AudioListener.volume = StaticVariables.iSoundStatus;
	}

	void OnEnable()
	{
		if(Instance==null)
			Instance = this;
	}
	void OnDisable()
	{
		if(Instance)
			Instance = null;
	}

	// Use this for initialization
	void Start()
	{
		SetSoundImgBasedOnState();

		// The gun selection flag takes precedence when both flags are set; in either branch the
		// menu page exits and is never shown.
		if (StaticVariables.IsLoadGunSelection)
		{
			CloseMenuPage();

			StartCoroutine(ShowGunSelection());
		}
		else if (StaticVariables.IsLoadLevelSelection)
		{
			CloseMenuPage();
			
			StartCoroutine(ShowLevelSelection());
		}
		else 
		{
			StartCoroutine(ShowMenuPage());
		}

		// Both flags are cleared after use, so a later entry into this scene without them set
		// opens the main menu.
		StaticVariables.IsLoadLevelSelection = false;
		StaticVariables.IsLoadGunSelection = false;
		CheckForButtonVisibility();
	}


	/// <summary>
	/// delayTime lets a caller overlap this with a closing page; Back from level selection passes
	/// 0.65 s.
	/// </summary>
	IEnumerator ShowMenuPage(float delayTime = 0.0f)
	{
		if(SoundsHandler.Instance)
			SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Menu);

		yield return new WaitForSeconds(delayTime);

		// Fading out clears the covering image, revealing the menu page as it animates in.
		FadeOut();
		obj_MenuPage.SetActive(true);
		StartCoroutine(obj_MenuPage.GetComponent<MenuPageAnimationHandler>().OnEntryAnimation());
		
		yield return new WaitForSeconds(0.25f);
		
		// After the bar slides in, a missing FIRST_TIME_DATA key opens the welcome popup after 1.5
		// s; otherwise the daily bonus popup opens after 0.5 s, and only when a bonus is available
		// and its claimed flag is 0.
		SlideTopBarIn();

		//Show First Bonus

		if(!PlayerPrefs.HasKey("FIRST_TIME_DATA"))
			StartCoroutine(ShowFirstTimePopUpPage(1.5f));
		else{

			// Show Daily Bonus
			if(DailyBonusScript.isDailyBonusAvaliable && PlayerPrefs.GetInt(DailyBonusScript._dailyBonusClaimed) == 0)
				StartCoroutine(ShowDailyBonusPage(0.5f));
		}
	}

	/// <summary>
	/// Does not change the popup state; callers set it themselves.
	/// </summary>
	void CloseMenuPage()
	{
		SlideTopBarOut();
		
		StartCoroutine(obj_MenuPage.GetComponent<MenuPageAnimationHandler>().OnExitAnimation());
	}

	IEnumerator ShowLevelSelection()
	{
		if(SoundsHandler.Instance)
			SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Selection);

		// The 0.65 s wait gives the menu page time to exit before this page activates.
		yield return new WaitForSeconds(0.65f);

		obj_LevelSelectionPage.SetActive(true);
		CheckForButtonVisibility();
		// Each count is the required stars minus total stars earned, e.g. 30 required and 12
		// earned gives "Get 18 more"; the value is not clamped.
		txt_Theme2StarCount.text = "* Get " + (StaticVariables.i_StarsToUnlockTheme2 - PlayerPrefs.GetInt(StaticVariables.str_TotalStarsData)) + " more Stars To Unlock Arab City Theme.";
		txt_Theme3StarCount.text = "* Get " + (StaticVariables.i_StarsToUnlockTheme3 - PlayerPrefs.GetInt(StaticVariables.str_TotalStarsData)) + " more Stars To Unlock Dock Area Theme.";

		StartCoroutine(obj_LevelSelectionPage.GetComponent<LevelSelectionAnimationHandler>().OnEntryAnimation());
		
		yield return new WaitForSeconds(0.25f);
		
		SlideTopBarIn();
		FadeOut();

		// The state is stored last, so this page's buttons respond only once the page and the top
		// bar are in.
		StaticVariables.mPopUpState = ePOPUP_STATE.LevelSelection;
	}
	
	/// <summary>
	/// The fade image starts covering the screen 0.15 s into the exit animation; the page shown
	/// next fades it out again.
	/// </summary>
	IEnumerator CloseLevelSelection()
	{
		SlideTopBarOut();
		
		StartCoroutine(obj_LevelSelectionPage.GetComponent<LevelSelectionAnimationHandler>().OnExitAnimation());

		yield return new WaitForSeconds(0.15f);
		FadeIn();
	}

	IEnumerator ShowGunSelection()
	{
		if(SoundsHandler.Instance)
			SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Selection);

		// Maps the selected level to a gun category; the first list that contains the level
		// decides it, and a level in none of the lists keeps the previous category.
		if(StaticVariables._iAssualtLevels.Contains(StaticVariables.iSelectedLevel) || StaticVariables._iTrainLevels.Contains(StaticVariables.iSelectedLevel) || StaticVariables._iStealthLevels.Contains(StaticVariables.iSelectedLevel) )
			StaticVariables.mGunSelectedState = eLEVEL_GUN_STATE.Assault;
		else if(StaticVariables._iSniperLevels.Contains(StaticVariables.iSelectedLevel) )
			StaticVariables.mGunSelectedState = eLEVEL_GUN_STATE.Sniper;
		else if(StaticVariables._iRPGLevels.Contains(StaticVariables.iSelectedLevel) )
			StaticVariables.mGunSelectedState = eLEVEL_GUN_STATE.RPG;
		else if(StaticVariables._iBossLevels.Contains(StaticVariables.iSelectedLevel) )
			StaticVariables.mGunSelectedState = eLEVEL_GUN_STATE.Assault;
		
		yield return new WaitForSeconds(0.5f);

		obj_GunSelectionPage.SetActive(true);
		CheckForButtonVisibility();

		if(StarRewardsManager.Instance)
			StarRewardsManager.Instance.ResetData();

		// Sets the health cost shown on the play button: levels up to 10 show 1; levels 11 to 35
		// show 1 on replay (unlocked level above selected) and 2 otherwise; later levels show 2 on
		// replay and 3 otherwise. For example, level 20 with unlocked level 20 shows 2, and with
		// 21 shows 1.
		if(StaticVariables.iSelectedLevel <= 10 )
			txt_PlayButtonHealth.text = "1";
		else if(StaticVariables.iSelectedLevel <= 35 )
		{
			if(StaticVariables.iUnlockedLevel > StaticVariables.iSelectedLevel)
				txt_PlayButtonHealth.text = "1";
			else
				txt_PlayButtonHealth.text = "2";
		}
		else
		{
			if(StaticVariables.iUnlockedLevel > StaticVariables.iSelectedLevel)
				txt_PlayButtonHealth.text = "2";
			else
				txt_PlayButtonHealth.text = "3";
		}

		StartCoroutine(obj_GunSelectionPage.GetComponent<GunSelectionHandler>().OnEntryAnimation());
		
		yield return new WaitForSeconds(0.25f);
		
		SlideTopBarIn();
		FadeOut();

		StaticVariables.mPopUpState = ePOPUP_STATE.GunSelection;
	}
	IEnumerator CloseGunSelection()
	{
		SlideTopBarOut();
		
		StartCoroutine(obj_GunSelectionPage.GetComponent<GunSelectionHandler>().OnExitAnimation());
		
		yield return new WaitForSeconds(0.15f);
		FadeIn();
	}

	/// <summary>
	/// Hides and shows only the top bar and the fade, about 0.85 s in all, then returns to the Menu
	/// state.
	/// </summary>
	IEnumerator CloseStorePage()
	{
		SlideTopBarOut();
		
		yield return new WaitForSeconds(0.15f);
		FadeIn();
		
		yield return new WaitForSeconds(0.5f);
		
		SlideTopBarIn();
		FadeOut();

		yield return new WaitForSeconds(0.2f);

		StaticVariables.mPopUpState = ePOPUP_STATE.Menu;
	}

	/// <summary>
	/// Covers the screen before the settings page activates and clears it once the page has started
	/// its entry; no popup state is stored here.
	/// </summary>
	IEnumerator ShowSettingsPage()
	{
		SlideTopBarOut();
		yield return new WaitForSeconds(0.25f);
		FadeIn();
		
		yield return new WaitForSeconds(0.4f);
		
		obj_SettingsPage.SetActive(true);
		StartCoroutine(obj_SettingsPage.GetComponent<SettingsPageHandler>().OnEntryAnimation());
		
		yield return new WaitForSeconds(0.25f);
		
		SlideTopBarIn();
		FadeOut();
	}

	IEnumerator CloseSettingsPage()
	{
		SlideTopBarOut();

		StartCoroutine(obj_SettingsPage.GetComponent<SettingsPageHandler>().OnExitAnimation());

		yield return new WaitForSeconds(0.15f);
		
		FadeIn();

		yield return new WaitForSeconds(0.5f);
		
		SlideTopBarIn();
		FadeOut();
	}

	/// <summary>
	/// The bar slides out 0.1 s before the popup appears; the popup's entry animation is given the
	/// FirstTimePopUp state.
	/// </summary>
	IEnumerator ShowFirstTimePopUpPage(float delayTime = 0.0f)
	{
		yield return new WaitForSeconds(delayTime);

		SlideTopBarOut();

		yield return new WaitForSeconds(0.1f);
		
		obj_FirstTimePopUp.SetActive(true);
		StartCoroutine(obj_FirstTimePopUp.GetComponent<PopUpAnimation>().OnEntryAnimation(ePOPUP_STATE.FirstTimePopUp));
	}

	/// <summary>
	/// Waits 0.4 s for the exit animation, slides the bar back, then 0.2 s later returns to the
	/// Menu state.
	/// </summary>
	IEnumerator CloseFirstTimePopUpPage()
	{
		StartCoroutine(obj_FirstTimePopUp.GetComponent<PopUpAnimation>().OnExitAnimation());
		
		yield return new WaitForSeconds(0.4f);

		SlideTopBarIn();

		yield return new WaitForSeconds(0.2f);

		StaticVariables.mPopUpState = ePOPUP_STATE.Menu;
	}

	/// <summary>
	/// Opens the daily bonus popup with the same bar-out, 0.1 s delay and entry sequence as the
	/// welcome popup.
	/// </summary>
	IEnumerator ShowDailyBonusPage(float delayTime = 0.0f)
	{

		yield return new WaitForSeconds(delayTime);
		
		SlideTopBarOut();
		
		yield return new WaitForSeconds(0.1f);
		
		obj_DailyBonusPopUp.SetActive(true);
		StartCoroutine(obj_DailyBonusPopUp.GetComponent<PopUpAnimation>().OnEntryAnimation(ePOPUP_STATE.DailyBonus));
	}
	
	IEnumerator CloseDailyBonusPage()
	{
		StartCoroutine(obj_DailyBonusPopUp.GetComponent<PopUpAnimation>().OnExitAnimation());
		
		yield return new WaitForSeconds(0.4f);
		
		SlideTopBarIn();
		
		yield return new WaitForSeconds(0.2f);
		
		StaticVariables.mPopUpState = ePOPUP_STATE.Menu;
	}

	IEnumerator ShowMissionsPage(float delayTime = 0.0f)
	{
		
		yield return new WaitForSeconds(delayTime);
		
		SlideTopBarOut();
		
		yield return new WaitForSeconds(0.1f);
		
		obj_MissionsPopUp.SetActive(true);
		StartCoroutine(obj_MissionsPopUp.GetComponent<PopUpAnimation>().OnEntryAnimation(ePOPUP_STATE.Missions));
	}
	/// <summary>
	/// Restores the state saved when the popup opened, so the page that opened missions takes
	/// clicks again.
	/// </summary>
	IEnumerator CloseMissionsPage()
	{
		StartCoroutine(obj_MissionsPopUp.GetComponent<PopUpAnimation>().OnExitAnimation());
		
		yield return new WaitForSeconds(0.4f);
		
		SlideTopBarIn();
		
		yield return new WaitForSeconds(0.2f);
		
		StaticVariables.mPopUpState = mPrevState_Energy;
	}


	/// <summary>
	/// Only hides buttons and never shows them again, so it is safe to call repeatedly after any
	/// unlock or reward.
	/// </summary>
	void CheckForButtonVisibility()
	{
		bool	bLevelsUnlocked = false;
		bool	bGunsUnlocked = false;

		// Guns count as all unlocked only when all three unlock strings equal exactly these
		// all-ones values.
		if(StaticVariables.strUnlockedAssaultGun == "11111" && StaticVariables.strUnlockedRPGGun == "11" && StaticVariables.strUnlockedSniperGun == "111")
		{
			bGunsUnlocked = true;
			Btn_UnlockGuns.SetActive(false);
			btn_GS_Unlock.SetActive(false);
		}
		// Levels count as all unlocked once the unlocked level reaches the total level count.
		if(StaticVariables.iUnlockedLevel >= StaticVariables.i_TotalLevels)
		{
			bLevelsUnlocked = true;
			btn_UnlockLevels.SetActive(false);
			btn_LSUnlock.SetActive(false);
		}

		// The unlock-all button is optional in the scene and is hidden only when both guns and
		// levels are fully unlocked.
		if(Btn_UnlockAll!=null)
		{
			if(bGunsUnlocked && bLevelsUnlocked)
				Btn_UnlockAll.SetActive(false);
		}

		// Each free cash reward button is hidden once its PlayerPrefs flag is 1.
		if(PlayerPrefs.GetInt(StaticVariables.FreeCash_Follow) == 1)
			btn_Twitter.SetActive(false);
		if(PlayerPrefs.GetInt(StaticVariables.FreeCash_Like) == 1)
			btn_fb.SetActive(false);
		if(PlayerPrefs.GetInt(StaticVariables.FreeCash_Insta) == 1)
			btn_insta.SetActive(false);
		if(PlayerPrefs.GetInt(StaticVariables.FreeCash_Subscribe) == 1)
			btn_Youtube.SetActive(false);
		if(PlayerPrefs.GetInt(StaticVariables.FreeCash_Insta) == 1)
			btn_Insta.SetActive(false);
	}

	IEnumerator ShowFreeCashPack(float delayTime = 0.0f)
	{
		
		yield return new WaitForSeconds(delayTime);
		
		SlideTopBarOut();
		
		yield return new WaitForSeconds(0.1f);
		
		obj_FreeCash.SetActive(true);
		
		// Visibility is refreshed right after the popup activates, so rewards already claimed are
		// hidden when it opens.
		CheckForButtonVisibility();

		StartCoroutine(obj_FreeCash.GetComponent<PopUpAnimation>().OnEntryAnimation(ePOPUP_STATE.FreeCash));
	}
	
	IEnumerator CloseFreeCashPage()
	{
		StartCoroutine(obj_FreeCash.GetComponent<PopUpAnimation>().OnExitAnimation());
		
		yield return new WaitForSeconds(0.4f);
		
		SlideTopBarIn();
		
		yield return new WaitForSeconds(0.2f);
		
		// Returns to GunSelection, the only state whose buttons open this popup.
		StaticVariables.mPopUpState = ePOPUP_STATE.GunSelection;
	}

	IEnumerator ShowHealthPurchasePopUpPage(float delayTime = 0.0f)
	{
		yield return new WaitForSeconds(delayTime);
		
		SlideTopBarOut();
		
		yield return new WaitForSeconds(0.1f);
		
		obj_HealthPurchasePopUp.SetActive(true);

		// Lets the HealthPurchaseController on this same object prepare the popup after it is
		// active and before its entry animation.
		GetComponent<HealthPurchaseController>().OnOpeningEnergyPurchasePopUp();
		
		StartCoroutine(obj_HealthPurchasePopUp.GetComponent<PopUpAnimation>().OnEntryAnimation(ePOPUP_STATE.HealthPurchase));
	}
	
	IEnumerator CloseHealthPurchasePopUpPage()
	{
		StartCoroutine(obj_HealthPurchasePopUp.GetComponent<PopUpAnimation>().OnExitAnimation());
		
		yield return new WaitForSeconds(0.4f);
		
		SlideTopBarIn();
		
		yield return new WaitForSeconds(0.2f);
		
		// Returns to whichever page opened the health popup, including gun selection when Play was
		// refused.
		StaticVariables.mPopUpState = mPrevState_Energy;
	}

	#region POP_UP_TWEEN

	/// <summary>
	/// Tweens the image alpha from its current value to 1 over 0.25 s; iTween calls OnValueChange
	/// by name on each update, so that method's name must not change.
	/// </summary>
	public void FadeIn()
	{
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", alphaVal,
			"to", 1.0f,
			"time", 0.25f, 
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnValueChange", 
			"onupdatetarget", gameObject
			));
	}
	/// <summary>
	/// Same tween toward 0, leaving the image transparent.
	/// </summary>
	public void FadeOut()
	{
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", alphaVal,
			"to", 0.0f,
			"time", 0.25f, 
			"easetype", iTween.EaseType.linear,
			"onupdate", "OnValueChange", 
			"onupdatetarget", gameObject
			));
	}
	public void OnValueChange(float valChange)
	{
		alphaVal = valChange;
		// Keeps the image's color channels and replaces only the alpha.
		_img.color = new Color(_img.color.r, _img.color.g, _img.color.b, alphaVal);
	}
	/// <summary>
	/// Each slide-in also re-enables the shop and life purchase buttons, then moves the bar 52
	/// units below its stored y over 0.5 s in local space.
	/// </summary>
	public void SlideTopBarIn()
	{
		ShopButtonVisibility(true);
		LifePurchaseButtonVisibility(true);

		iTween.MoveTo(obj_TopBar, iTween.Hash(
			"y", fTopBarPosY - 52f,
			"time", 0.5f, 
			"easetype", iTween.EaseType.easeOutSine,
			"islocal", true
			));
	}
	public void SlideTopBarOut()
	{
		iTween.MoveTo(obj_TopBar, iTween.Hash(
			"y", fTopBarPosY,
			"time", 0.5f, 
			"easetype", iTween.EaseType.easeOutSine,
			"islocal", true
			));
	}

	/// <summary>
	/// Toggles the child object together with the parent's Button and Image raycast target, so a
	/// hidden button also stops catching taps.
	/// </summary>
	void ShopButtonVisibility(bool isVisible)
	{
		if(isVisible)
		{
			_ShopButton.SetActive(true);
			_ShopButton.transform.parent.gameObject.GetComponent<Button>().enabled = true;
			_ShopButton.transform.parent.gameObject.GetComponent<Button>().interactable = true;
			_ShopButton.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
		}else
		{
			_ShopButton.SetActive(false);
			_ShopButton.transform.parent.gameObject.GetComponent<Button>().enabled = false;
			_ShopButton.transform.parent.gameObject.GetComponent<Button>().interactable = false;
			_ShopButton.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
		}
	}
	void LifePurchaseButtonVisibility(bool isVisible)
	{
		if(isVisible)
		{
			_LifePurchaseBtn.SetActive(true);
			_LifePurchaseBtn.transform.parent.gameObject.GetComponent<Button>().enabled = true;
			_LifePurchaseBtn.transform.parent.gameObject.GetComponent<Button>().interactable = true;
			_LifePurchaseBtn.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
		}else
		{
			_LifePurchaseBtn.SetActive(false);
			_LifePurchaseBtn.transform.parent.gameObject.GetComponent<Button>().enabled = false;
			_LifePurchaseBtn.transform.parent.gameObject.GetComponent<Button>().interactable = false;
			_LifePurchaseBtn.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
		}
	}

	public void VideoAdsButtonVisibility(bool isVisible)
	{
		if(isVisible)
		{
			_VideoAdsButton.SetActive(true);
		}else
		{
			_VideoAdsButton.SetActive(false);
		}
	}
	#endregion POP_UP_TWEEN

	#region BUTTON_CLICKS

	/// <summary>
	/// Button names are the string literals passed by the UI; a name not handled in the current
	/// state does nothing beyond the click sound.
	/// </summary>
	public void OnButtonClick(string _btnName)
	{
		if(SoundsHandler.Instance)
			SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);

		switch(StaticVariables.mPopUpState)
		{
		case ePOPUP_STATE.Menu: 
			if( _btnName == "Play" ) 
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;

				CloseMenuPage();
				// The fade image starts covering 0.25 s in, while level selection waits 0.65 s and
				// then fades it out.
				Invoke("FadeIn", 0.25f);
				StartCoroutine(ShowLevelSelection());
			}else if( _btnName == "Settings" ) 
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(ShowSettingsPage()); 
			} 
			else if( _btnName == "Health" ) 
			{
				// Stores Menu so that closing the health popup returns here.
				mPrevState_Energy = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;

				StartCoroutine(ShowHealthPurchasePopUpPage());
			}
			else if( _btnName == "Mission" ) 
			{
				mPrevState_Energy = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;

				StartCoroutine(ShowMissionsPage());
			}
			break;

		case ePOPUP_STATE.LevelSelection:
			if( _btnName == "Back" ) 
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(CloseLevelSelection());
				// Delaying the menu by 0.65 s lets level selection exit first.
				StartCoroutine(ShowMenuPage(0.65f));
			}
			else if( _btnName == "GunSelect" ) 
			{	
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				// Gun selection starts first but waits 0.5 s itself, so the level page closes
				// before it activates.
				StartCoroutine(ShowGunSelection());
				StartCoroutine(CloseLevelSelection());
			}
			else if( _btnName == "Health" ) 
			{
				mPrevState_Energy = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				
				StartCoroutine(ShowHealthPurchasePopUpPage());
			}
			else if( _btnName == "Mission" ) 
			{
				mPrevState_Energy = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				
				StartCoroutine(ShowMissionsPage());
			}
			break;

		case ePOPUP_STATE.Shop: 
			if( _btnName == "Back" ) 
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				// Only logs the click and sets the state to None.
				Debug.Log("GoBackClick");
			}
			break;

		case ePOPUP_STATE.Store :
			if(_btnName == "Back")
			{
				// Buttons are refreshed before leaving the store, since purchases made there can
				// unlock everything.
				CheckForButtonVisibility();
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(CloseStorePage());
			}
			else if(_btnName == "Shop")
			{
				// Only records the previous state and sets the state to None; no page is opened
				// here.
				mPrevState = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
			}else if( _btnName == "Health" ) 
			{
				mPrevState_Energy = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				
				StartCoroutine(ShowHealthPurchasePopUpPage());
			}
			else if( _btnName == "Mission" ) 
			{
				mPrevState_Energy = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				
				StartCoroutine(ShowMissionsPage());
			}
			break;

		case ePOPUP_STATE.Settings :
			if( _btnName == "Back" ) 
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(CloseSettingsPage());
			}else if(_btnName == "Sound")
			{
				// Toggles sound through the sound handler, then refreshes the icon and label from
				// the stored status.
				if(SoundsHandler.Instance)
					SoundsHandler.Instance.ChangeSoundState();

				SetSoundImgBasedOnState();
			}else if( _btnName == "Health" ) 
			{
				mPrevState_Energy = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;

				StartCoroutine(ShowHealthPurchasePopUpPage());
			}
			else if( _btnName == "Mission" ) 
			{
				mPrevState_Energy = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;


				StartCoroutine(ShowMissionsPage());
			}
			break;
		
		case ePOPUP_STATE.GunSelection :
			if(_btnName == "Shop")
			{
				mPrevState = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
			}
			else if(_btnName == "Health")
			{
				mPrevState_Energy = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;

				StartCoroutine(ShowHealthPurchasePopUpPage());
			}
			else if(_btnName == "Back")
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;

				StartCoroutine(CloseGunSelection());
				StartCoroutine(ShowLevelSelection());
			}else if( _btnName == "Play" ) 
			{
				// A true result means play can go ahead; false reroutes to the Health case while
				// the state is still GunSelection, opening the health popup with GunSelection
				// saved as the return state.
				if(GetComponent<HealthPurchaseController>().onPlayFromCharacterSelection())
				{
					StaticVariables.mPopUpState = ePOPUP_STATE.None;

					// The indicator is reset to y 0 and full opacity, then over 1 s it moves to y
					// -60 while HealthReduceIndicatorAlpha fades it from 1 to 0.
					obj_HealthReduceIndicator.SetActive(true);
					obj_HealthReduceIndicator.GetComponent<CanvasGroup>().alpha = 1f;
					
					obj_HealthReduceIndicator.transform.localPosition = new Vector3(obj_HealthReduceIndicator.transform.localPosition.x, 0f, obj_HealthReduceIndicator.transform.localPosition.z);
					iTween.MoveTo(obj_HealthReduceIndicator, iTween.Hash(
						"y", -60, 
						"time", 1f, 
						"easetype", iTween.EaseType.easeOutSine,
						"islocal", true
						));
					
					iTween.ValueTo(obj_HealthReduceIndicator, iTween.Hash(
						"from", 1,
						"to", 0, 
						"easetype", iTween.EaseType.linear,
						"time", 1f, 
						"onupdate", "HealthReduceIndicatorAlpha", 
						"onupdatetarget", gameObject
						));
					
					StartCoroutine(OnGSPlayButtonClick());				
				}else
				{
					OnButtonClick("Health");
				}
			}
			else if(_btnName == "FreeCash")
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(ShowFreeCashPack());
			}
			else if( _btnName == "Mission" ) 
			{
				mPrevState_Energy = StaticVariables.mPopUpState;
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				
				StartCoroutine(ShowMissionsPage());
			}
			break;

		case ePOPUP_STATE.FirstTimePopUp :
			if(_btnName == "Close")
			{
				// Storing FIRST_TIME_DATA keeps the welcome popup from opening on later menu
				// visits; the 1000 coins are added to the static total.
				ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! Welcome Bonus 1000 Coins added..");
				PlayerPrefs.SetInt("FIRST_TIME_DATA", 1);
				StaticVariables.iTotalCoins += 1000;

				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(CloseFirstTimePopUpPage());
			}
			break;
		case ePOPUP_STATE.HealthPurchase :
			if(_btnName == "Close")
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(CloseHealthPurchasePopUpPage());
			}
			break;
		case ePOPUP_STATE.DailyBonus :
			if(_btnName == "Close")
			{
				// Closing only shows a toast; the bonus itself is not granted in this method.
				ExternalInterfaceHandler.Instance.ShowToastMsg("Congratulations! Daily Bonus added..");

				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(CloseDailyBonusPage());
			}
			break;
			
		// Closing returns to gun selection through CloseFreeCashPage.
		case ePOPUP_STATE.FreeCash :
			if(_btnName == "Close")
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(CloseFreeCashPage());
			}
			break;

		case ePOPUP_STATE.Missions :
			if(_btnName == "Close")
			{

				StaticVariables.mPopUpState = ePOPUP_STATE.None;
				StartCoroutine(CloseMissionsPage());
			}
			break;
		}
	}
	#endregion BUTTON_CLICKS
	/// <summary>
	/// Raising the unlocked level to the total makes CheckForButtonVisibility hide the level unlock
	/// buttons.
	/// </summary>
	void UnlockAllLevels()
	{
		StaticVariables.iUnlockedLevel = StaticVariables.i_TotalLevels;
		obj_LevelSelectionPage.GetComponent<LevelSelectionAnimationHandler>().UnlockAllLevels();
		CheckForButtonVisibility();
	}
	/// <summary>
	/// The gun page's buy-success handler runs first, so the visibility check sees the updated
	/// unlock strings.
	/// </summary>
	void UnlockAllGuns()
	{
		obj_GunSelectionPage.GetComponent<GunSelectionHandler>().OnBuySuccess();
		CheckForButtonVisibility();
	}
	void SetSoundImgBasedOnState()
	{
		// A status of 1 shows sound on; any other value shows sound off.
		if(StaticVariables.iSoundStatus == 1)
		{
			_soundBtn.sprite = _SoundOn;
			_SoundSte.text = "Sound On";
		}
		else
		{
			_soundBtn.sprite = _soundOff;
			_SoundSte.text = "Sound Off";
		}
	}

	/// <summary>
	/// Waits 0.2 s, covers the screen, stores the scene name, then loads the loading scene 0.75 s
	/// later; the target scene is passed only through StaticVariables.sSceneToBeLoaded.
	/// </summary>
	IEnumerator OnGSPlayButtonClick()
	{
		yield return new WaitForSeconds(0.2f);
		FadeIn ();
		SetSceneName();
		yield return new WaitForSeconds(0.75f);
		SceneManager.LoadScene("LoadingScene");
	}

	void SetSceneName()
	{
		// The first scene is the default; the first list containing the selected level replaces
		// it, and a level in none of the lists keeps the default.
		StaticVariables.sSceneToBeLoaded = "Slum city_Baking";
		if(StaticVariables._iTheme1Scene1.Contains(StaticVariables.iSelectedLevel))
			StaticVariables.sSceneToBeLoaded = "Slum city_Baking";
		else if(StaticVariables._iTheme1Scene2.Contains(StaticVariables.iSelectedLevel))
			StaticVariables.sSceneToBeLoaded = "SlumCityWarehouse_baking";
		else if(StaticVariables._iTheme1Scene3.Contains(StaticVariables.iSelectedLevel))
			StaticVariables.sSceneToBeLoaded = "Slum city Sniper_Baking";
			
		else if(StaticVariables._iTrain.Contains(StaticVariables.iSelectedLevel))
			StaticVariables.sSceneToBeLoaded = "TrainDesert";
			
		else if(StaticVariables._iTheme2Scene1.Contains(StaticVariables.iSelectedLevel))
			StaticVariables.sSceneToBeLoaded = "ArabicCity";
		else if(StaticVariables._iTheme3Scene1.Contains(StaticVariables.iSelectedLevel))
			StaticVariables.sSceneToBeLoaded = "DockTheme_Baking";
	}
	/// <summary>
	/// iTween update target for the indicator fade started by Play.
	/// </summary>
	public void HealthReduceIndicatorAlpha(float val)
	{
		obj_HealthReduceIndicator.GetComponent<CanvasGroup>().alpha = val;
	}
	/// <summary>
	/// Lets other scripts refresh the top bar's text through this handler.
	/// </summary>
	public void UpdateTopBarScript()
	{
		obj_TopBar.GetComponent<TopBarScript>().UpdateText();
	}
}
