/*
 * Runs the in-game overlay of a level: the HUD, health bars, reload and alert effects, the pause,
 * fail, complete and resume popups, first-time instruction pages and the top bar. A static
 * Instance lets other scripts reach it. The shared StaticVariables.mPopUpState decides which
 * buttons OnButtonClick acts on, and each handler changes that state before it acts, so repeated
 * clicks are dropped. Popups are shown by activating their objects, starting their animation
 * handlers' entry coroutines and invoking the top bar after a delay. Fades run through
 * iTween.ValueTo, which calls back the public Update*FadeVal methods on this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using WorldWarII;

public class InGameUIManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake, set again in OnEnable only when it is empty, and cleared in OnDisable, so it
	/// is null while this component is disabled.
	/// </summary>
	public static InGameUIManager Instance;

	public GameObject obj_LevelFailed;
	public GameObject obj_ResumeLevel;
	public GameObject obj_LevelCompleted; 
	public GameObject obj_PausePage;
	public GameObject obj_HUD;
	public Text _shareDes;
	public Text _RateDes;

	public Image obj_MainPlayerHealthBar;
	public Image obj_ProtectedPlayerHealthBar;

	public Image obj_MainPlayImage;
	public Sprite[] spr_Players;

	public GameObject obj_MainPlayerHeart;
	public GameObject obj_ProtectedPlayerHeart;
	public GameObject obj_ProtectedPlayerHUD;

	public GameObject btn_2xReward;

	public Image _soundBtn;
	public Sprite _SoundOn,_soundOff;
	public Text _SoundSte;

	public GameObject obj_HeadShotUI;
	public GameObject obj_AlertUI;

	public GameObject obj_Reload;
	public Text Txt_Reload;
	/// <summary>
	/// Number of characters of str_reload currently shown; Update cycles it from 1 up to the
	/// string's length.
	/// </summary>
	private int iReloadCount;
	private float fReloadDelay;
	/// <summary>
	/// The string is 12 characters long, so the typed-out text wraps after twelve ticks.
	/// </summary>
	private string str_reload="Reloading...";
	private bool isReload;


	public GameObject obj_Instructions;
	/// <summary>
	/// Chosen by SetInstructionID; InstructionsHandler maps it to a topic, and CloseInstructions
	/// uses it to decide how many pages there are.
	/// </summary>
	private int instructionID;
	/// <summary>
	/// Page of the current instruction set, counting from 1; SetInstructionID resets it to 1.
	/// </summary>
	private int InsPage;

	public GameObject obj_TopBar;
	float fTopBarPosY;

	public GameObject obj_TopCinematicBG;
	public GameObject obj_BottomCinematicBG;

	float fTopCinematicPosY;
	float fBottomCinematicPosY;

	void Awake()
	{
		Instance = this;
		// Records the starting local y of the top bar and of both cinematic bars at load.
		fTopBarPosY = obj_TopBar.transform.localPosition.y;
		fTopCinematicPosY = obj_TopCinematicBG.transform.localPosition.y;
		fBottomCinematicPosY = obj_BottomCinematicBG.transform.localPosition.y;

		// The stored sound status is used directly as the listener volume, so 1 plays at full
		// volume and 0 mutes all audio.
		AudioListener.volume = StaticVariables.iSoundStatus;
		if(SoundsHandler.Instance)
		{
			// The first matching substring wins. Start repeats this choice with a Theme1 fallback
			// and tests Dock before Arabic, so a scene name containing both "Arabic" and "Dock"
			// gets Theme2 here but Theme3 once Start runs.
			if(StaticVariables.sSceneToBeLoaded.Contains("Slum"))
			{
				SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Theme1);
			}
			else if(StaticVariables.sSceneToBeLoaded.Contains("Arabic"))
			{
				SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Theme2);
			}
			else if(StaticVariables.sSceneToBeLoaded.Contains("Dock"))
			{
				SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Theme3);
			}
			else if(StaticVariables.sSceneToBeLoaded.Contains("Train"))
			{
				SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Theme3);
			}
		}
	}
	// Use this for initialization
	void Start () 
	{
		if (StarRewardsManager.Instance) 
		{
			StarRewardsManager.Instance.SetUIValues();
		}
		// Resets the health percentage to full for the new level; the health setters overwrite it
		// later.
		StaticVariables._iHealthForStars=100;
		SetSoundImgBasedOnState();

		if(SoundsHandler.Instance)
		{
			// Start runs after Awake, so this choice is the one that stands; a scene name matching
			// none of the four keywords falls back to Theme1.
			if(StaticVariables.sSceneToBeLoaded.Contains("Slum"))
			{
				SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Theme1);
			}
			else if(StaticVariables.sSceneToBeLoaded.Contains("Dock"))
			{
				SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Theme3);
			}
			else if(StaticVariables.sSceneToBeLoaded.Contains("Arabic"))
			{
				SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Theme2);
			}
			else if(StaticVariables.sSceneToBeLoaded.Contains("Train"))
			{
				SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Theme3);
			}else
			{
				SoundsHandler.Instance.OnChangeBGSound(eBGSoundSource.Theme1);
			}
		}	
	}


	void OnEnable()
	{
		if (Instance == null) 
		{
			Instance = this;
		}
	}

	void OnDisable()
	{
		if (Instance) 
		{
			Instance = null;
		}
	}

	public void SetPlayerProgressBar(bool isGirlPlayer)
	{
		if (isGirlPlayer) 
		{
			// Index 0 is the sprite for the girl player, and index 1 is used for every other
			// player.
			obj_MainPlayImage.sprite = spr_Players [0];
		}
		else
		{
			obj_MainPlayImage.sprite = spr_Players [1];
		}
	}

	void Update()
	{
		if(isReload)
		{
			// Adds up frame time; each time the total passes 0.15 s, one more character is
			// revealed and the timer restarts.
			fReloadDelay+=Time.deltaTime;

			if(fReloadDelay>0.15f)
			{
				fReloadDelay=0f;
				iReloadCount++;
				// Wraps back to one character: with "Reloading..." at 12 characters, the label
				// goes "R", "Re" and so on up to the full string, then "R" again, one step about
				// every 0.15 s.
				if(iReloadCount>str_reload.Length)
				{
					iReloadCount=1;
				}
				Txt_Reload.text=str_reload.Substring(0,iReloadCount);
			}
		}
	}

	public void EnableProtectedPlayerUI()
	{
		obj_ProtectedPlayerHUD.SetActive (true);
	}

	public void SetLifeForMainPlayer(float lifeVal)
	{
		// Health updates that arrive while mPopUpState is neither InGame nor CameraMode, such as
		// during a popup, are ignored, and the bar and health percentage stay as they were.
		if(StaticVariables.mPopUpState!=ePOPUP_STATE.InGame && StaticVariables.mPopUpState!=ePOPUP_STATE.CameraMode)
		{
			return;
		}
		obj_MainPlayerHealthBar.fillAmount=lifeVal;
		// Converts the 0–1 fill to a whole percentage by truncation; for example, 0.756 becomes
		// 75.
		StaticVariables._iHealthForStars=(int)(lifeVal*100);
		if(lifeVal<=0.0f)
		{
			// Death ends the level only when the selected gun state is neither None nor Assault.
			if(StaticVariables.mGunSelectedState!=eLEVEL_GUN_STATE.None && StaticVariables.mGunSelectedState!=eLEVEL_GUN_STATE.Assault)
			{
				CheckForRetriveLevel();
			}
		}

	}
	void OnRetriveSuccessPlayerDead()
	{
		LevelManager.Instance.scr_LvlData.obj_player.GetComponent<PlayerBehaviour>().OnRetriveCallback(true);
		StaticVariables.mPopUpState=ePOPUP_STATE.InGame;
	}
	void OnRetriveFailPlayerDead()
	{
		CheckForRetriveLevel();
	}
	/// <summary>
	/// Callback for a retrieve attempt: success revives the player and returns to InGame, while
	/// failure ends the level as failed.
	/// </summary>
	public void OnRetriveCallbackPlayerDead(bool isRetrive)
	{
		if(isRetrive)
		{
			OnRetriveSuccessPlayerDead();
		}
		else
		{
			OnRetriveFailPlayerDead();
		}
	}

	void CheckForRetriveLevel()
	{
		// Stores the reason text before GamePlayManager.OnLevelFailed runs.
		StaticVariables.str_LevelFailedReason="Player died due to low health!!";
		GamePlayManager.Instance.OnLevelFailed();
	}

	public void SetLifeForProtectedPlayer(float lifeVal)
	{
		// Unlike the main player's bar, this bar is not updated in CameraMode.
		if(StaticVariables.mPopUpState!=ePOPUP_STATE.InGame)
		{
			return;
		}
		obj_ProtectedPlayerHealthBar.fillAmount=lifeVal;
		// Writes to the same health percentage as the main player, so the value kept is from
		// whichever setter ran last.
		StaticVariables._iHealthForStars=(int)(lifeVal*100);
	}

	public void OnButtonClick(string _btnName)
	{
		if(SoundsHandler.Instance)
		{
			SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
		}
		// Each branch sets mPopUpState to None before its Invoke. A second click during the 0.25 s
		// delay then finds no matching state and does nothing, so two quick Retry taps load the
		// scene once.
		if(StaticVariables.mPopUpState==ePOPUP_STATE.InGame)
		{
			if(_btnName=="Pause")
			{
				// Setting None here also stops the Pause button from being handled again while the
				// pause page opens.
				StaticVariables.mPopUpState=ePOPUP_STATE.None;
				ShowPausePage();
			}
		}	
		else if(StaticVariables.mPopUpState==ePOPUP_STATE.LevelFail)
		{
			if(_btnName=="Retry")
			{
				StaticVariables.mPopUpState=ePOPUP_STATE.None;
				Invoke("OnRetryClick",0.25f);
			}
			else if(_btnName=="Home")
			{
				StaticVariables.mPopUpState=ePOPUP_STATE.None;
				Invoke("OnHomeClick",0.25f);
			}
		}
		else if(StaticVariables.mPopUpState==ePOPUP_STATE.LevelComplete)
		{
			if(_btnName=="Next")
			{
				StaticVariables.mPopUpState=ePOPUP_STATE.None;
				Invoke("OnNextClick",0.25f);
			}
			else if(_btnName=="Retry")
			{
				StaticVariables.mPopUpState=ePOPUP_STATE.None;
				Invoke("OnRetryClick",0.25f);
			}
			else if(_btnName=="Home")
			{
				StaticVariables.mPopUpState=ePOPUP_STATE.None;
				Invoke("OnHomeClick",0.25f);
			}
		}	
		else if(StaticVariables.mPopUpState==ePOPUP_STATE.Pause)
		{
			if(_btnName=="Resume")
			{
				StaticVariables.mPopUpState=ePOPUP_STATE.None;
				Invoke("OnResumeClick",0.25f);
			}
			else if(_btnName=="Retry")
			{
				StaticVariables.mPopUpState=ePOPUP_STATE.None;
				Invoke("OnRetryClick",0.25f);
			}
			else if(_btnName=="Home")
			{
				StaticVariables.mPopUpState=ePOPUP_STATE.None;
				Invoke("OnHomeClick",0.25f);
			}
			else if(_btnName=="MG")
			{	
			}
			else if(_btnName=="Sounds")
			{
				// Toggles the stored sound state, then refreshes the button sprite and label from
				// StaticVariables.
				if(SoundsHandler.Instance)
				{
					SoundsHandler.Instance.ChangeSoundState();
				}
				SetSoundImgBasedOnState();
			}
			else if(_btnName=="Video")
			{
			}
		}	
		else if(StaticVariables.mPopUpState==ePOPUP_STATE.Instructions)
		{
			if(_btnName=="Ok")
			{
				CloseInstructions();
			}
		}
		else if(StaticVariables.mPopUpState==ePOPUP_STATE.RetriveGame)
		{
			// Hides the resume popup and tells GamePlayManager that the level is not being
			// retrieved.
			if(_btnName=="Cancel")
			{
				obj_ResumeLevel.SetActive(false);
				GamePlayManager.Instance.OnRetriveState(false);
			}
		}
	}

	void On2XRewards()
	{
		// Hides the double-reward button so it can be used only once, then has the level-complete
		// page refresh its rewards.
		btn_2xReward.SetActive(false);
		obj_LevelCompleted.GetComponent<LevelCompletedAnimationHandler>().UpdateRewards();
	}

    public void ShowResumeLevelPopUp()
    {
        StaticVariables.isPlayerDetected = true;
        if (StarRewardsManager.Instance)
        {
            StarRewardsManager.Instance.SetUIValues();
        }
        // Switching to RetriveGame is what lets OnButtonClick route the Cancel button.
        StaticVariables.mPopUpState = ePOPUP_STATE.RetriveGame;
        obj_ResumeLevel.SetActive(true);
    }

    void SetSoundImgBasedOnState()
	{
		// Only the value 1 counts as on; any other value shows the off sprite and label.
		if(StaticVariables.iSoundStatus==1)
		{
			_soundBtn.sprite=_SoundOn;
			_SoundSte.text="Sound On";
		}
		else
		{
			_soundBtn.sprite=_soundOff;
			_SoundSte.text="Sound Off";
		}
	}
	

	public void UpdateScoreForLevel(int scoreVal)
	{
		// Adds to a running total for the level; nothing here resets it.
		StaticVariables._iRewardsInLevel+=scoreVal;
	}

	public IEnumerator OnHeadShotUI()
	{
		// If an iTween is still attached from an earlier shake, this waits a single frame and then
		// carries on regardless.
		if(obj_HeadShotUI.GetComponent<iTween>())
		{
			yield return null;
		}
		obj_HeadShotUI.GetComponent<CanvasGroup>().alpha=1f;
		iTween.ShakePosition (obj_HeadShotUI, iTween.Hash ("amount", new Vector3 (0.1f, 0, 0), "time", 1.0f, "easetype", iTween.EaseType.linear));
		// Waits slightly longer than the 1 s shake, then fades out over 0.25 s.
		yield return new WaitForSeconds (1.05f);
		// The tween is tied to obj_HeadShotUI but sends its per-frame values to this object's
		// UpdateHeadShotFadeVal, so that method's name must match the string.
		iTween.ValueTo (obj_HeadShotUI,iTween.Hash("from",1.0f,"to",0.0f,"time",0.25f,"easetype", iTween.EaseType.linear,"onupdate","UpdateHeadShotFadeVal","onupdatetarget",gameObject));
	}

	public void UpdateHeadShotFadeVal(float val)
	{
		obj_HeadShotUI.GetComponent<CanvasGroup>().alpha=val;
	}


	public void OnReloadStart()
	{
		iReloadCount=0;
		fReloadDelay=0f;
		isReload=true;
		// Starts from an empty label so that the typed text begins at the first character on the
		// next 0.15 s tick.
		Txt_Reload.text=string.Empty;
		iTween.ValueTo (obj_Reload,iTween.Hash("from",0.0f,"to",1.0f,"time",0.25f,"easetype", iTween.EaseType.linear,"onupdate","UpdateReloadFadeVal","onupdatetarget",gameObject));
	}
	public void UpdateReloadFadeVal(float val)
	{
		obj_Reload.GetComponent<CanvasGroup>().alpha=val;
	}
	public void OnReloadEnd()
	{
		// Stops the typing effect; the label keeps its last text while the panel fades to
		// transparent.
		isReload=false;
		iTween.ValueTo (obj_Reload,iTween.Hash("from",1.0f,"to",0.0f,"time",0.25f,"easetype", iTween.EaseType.linear,"onupdate","UpdateReloadFadeVal","onupdatetarget",gameObject));
	}

	public IEnumerator OnAlertUI()
	{
		if(obj_AlertUI.GetComponent<iTween>())
		{
			yield return null;
		}
		obj_AlertUI.GetComponent<CanvasGroup>().alpha=1f;
		iTween.ShakePosition (obj_AlertUI, iTween.Hash ("amount", new Vector3 (0.1f, 0, 0), "time", 1.0f, "easetype", iTween.EaseType.linear));
		// Follows the same sequence as OnHeadShotUI but holds the alert for 1.25 s before the
		// fade.
		yield return new WaitForSeconds (1.25f);
		iTween.ValueTo (obj_AlertUI,iTween.Hash("from",1.0f,"to",0.0f,"time",0.25f,"easetype", iTween.EaseType.linear,"onupdate","UpdateAlertFadeVal","onupdatetarget",gameObject));
	}
	public void UpdateAlertFadeVal(float val)
	{
		obj_AlertUI.GetComponent<CanvasGroup>().alpha=val;
	}


	#region StateHandling

	void DisableGamePlayUI()
	{
		obj_HUD.SetActive(false);
	}

	void EnableGamePlayUI()
	{
		obj_HUD.SetActive(true);
	}

	void SetPopUpState(ePOPUP_STATE mSt)
	{
		StaticVariables.mPopUpState=mSt;
	}

	public void ShowLevelFailedPage()
	{		
		// Sets None so that OnButtonClick ignores buttons while the fail page animates; its Retry
		// and Home buttons are handled only once mPopUpState becomes LevelFail.
		StaticVariables.mPopUpState=ePOPUP_STATE.None;
		DisableGamePlayUI();
		obj_LevelFailed.SetActive(true);		
		StartCoroutine(obj_LevelFailed.GetComponent<LevelFailedAnimationHandler>().OnEntryAnimation(0f));
		Invoke ("SlideTopBarIn", 2.5f);
	}

	public void ShowLevelCompletePage()
	{
		DisableGamePlayUI();
		obj_LevelCompleted.SetActive(true);
		StartCoroutine(obj_LevelCompleted.GetComponent<LevelCompletedAnimationHandler>().OnEntryAnimation(0f));
		// The top bar appears after 4.5 s, later than the fail page's 2.5 s and the pause page's 2
		// s.
		Invoke ("SlideTopBarIn", 4.5f);
	}

	public void ShowPausePage()
	{
		DisableGamePlayUI();
		obj_PausePage.SetActive(true);
		StartCoroutine(obj_PausePage.GetComponent<PausePageAnimationHandler>().OnEntryAnimation(0f));
		Invoke ("SlideTopBarIn", 2f);
	}

	IEnumerator ClosePausePage(float delay=0.0f)
	{
		StartCoroutine(obj_PausePage.GetComponent<PausePageAnimationHandler>().OnExitAniamtion(0.05f));
		// Waits for the exit animation before bringing back the HUD and returning to InGame, so
		// buttons stay inactive while it plays.
		yield return new WaitForSeconds(0.5f);
		EnableGamePlayUI();
		SetPopUpState(ePOPUP_STATE.InGame);
	}
    #endregion

    #region ButtonCallBacks
    void OnResumeClick()
	{
		SlideTopBarOut();
		DisableGamePlayUI();
		StartCoroutine(ClosePausePage());
	}

	void OnRetryClick()
	{
		// The three navigation handlers differ only in these flags. Retry sets gun selection, Next
		// sets level selection and Home sets neither, and all three load "MenuScene" through
		// "LoadingScene".
		StaticVariables.IsLoadGunSelection = true;
		StaticVariables.IsLoadLevelSelection = false;
		StaticVariables.sSceneToBeLoaded = "MenuScene";
		SceneManager.LoadScene("LoadingScene");
	}

	void OnHomeClick()
	{
		StaticVariables.IsLoadGunSelection = false;
		StaticVariables.IsLoadLevelSelection = false;
		StaticVariables.sSceneToBeLoaded = "MenuScene";
		SceneManager.LoadScene("LoadingScene");
	}

	void OnNextClick ()
	{
		StaticVariables.IsLoadGunSelection = false;
		StaticVariables.IsLoadLevelSelection = true;
		StaticVariables.sSceneToBeLoaded = "MenuScene";
		SceneManager.LoadScene("LoadingScene");
	}
    #endregion

    #region Instruction Handling

    public void CheckforShowInstructions()
    {
        if (SetInstructionID())
        {
            obj_Instructions.SetActive(true);
            // The panel is activated before OnSetInstructions so that its child objects can be
            // toggled, then it fades in from alpha 0 over 0.5 s.
            obj_Instructions.GetComponent<InstructionsHandler>().OnSetInstructions(instructionID,InsPage);
            obj_Instructions.GetComponent<CanvasGroup>().alpha = 0;
            iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1, "onupdate", "InstructionValIncrease", "onupdatetarget", gameObject, "time", 0.5f));
            // Routes the next "Ok" click to CloseInstructions.
            StaticVariables.mPopUpState = ePOPUP_STATE.Instructions;
        }
    }
	
	bool SetInstructionID()
	{
		
		// Levels 1, 3, 4, 6, 7, 8, 14 and 15 map to instruction sets 1, 2, 3, 7, 4, 8, 5 and 6.
		// Any other level, or one whose "Ins_<level>" key already exists in PlayerPrefs, returns
		// false and leaves instructionID unchanged.
		bool isInstruction=false;

		InsPage = 1;
		if (StaticVariables.iSelectedLevel == 1) 
		{
			if(!PlayerPrefs.HasKey("Ins_"+StaticVariables.iSelectedLevel))
			{
				isInstruction=true;
				instructionID=1;
			}
		}	
		else if (StaticVariables.iSelectedLevel == 3) 
		{
			if(!PlayerPrefs.HasKey("Ins_"+StaticVariables.iSelectedLevel))
			{
				isInstruction=true;
				instructionID=2;
			}
		}
		else if (StaticVariables.iSelectedLevel == 4) 
		{
			if(!PlayerPrefs.HasKey("Ins_"+StaticVariables.iSelectedLevel))
			{
				isInstruction=true;
				instructionID=3;
			}
		}
		else if (StaticVariables.iSelectedLevel == 6) 
		{
			if(!PlayerPrefs.HasKey("Ins_"+StaticVariables.iSelectedLevel))
			{
				isInstruction=true;
				instructionID=7;
			}
		}

		else if (StaticVariables.iSelectedLevel == 7) 
		{
			if(!PlayerPrefs.HasKey("Ins_"+StaticVariables.iSelectedLevel))
			{
				isInstruction=true;
				instructionID=4;
			}
		}

		else if (StaticVariables.iSelectedLevel == 8) 
		{
			if(!PlayerPrefs.HasKey("Ins_"+StaticVariables.iSelectedLevel))
			{
				isInstruction=true;
				instructionID=8;
			}
		}
		else if (StaticVariables.iSelectedLevel == 14) 
		{
			if(!PlayerPrefs.HasKey("Ins_"+StaticVariables.iSelectedLevel))
			{
				isInstruction=true;
				instructionID=5;
			}
		}		
		else if (StaticVariables.iSelectedLevel == 15) 
		{
			if(!PlayerPrefs.HasKey("Ins_"+StaticVariables.iSelectedLevel))
			{
				isInstruction=true;
				instructionID=6;
			}
		}	
		return isInstruction;
	}

	public void InstructionValIncrease(float val)
	{
		obj_Instructions.GetComponent<CanvasGroup>().alpha=val;
	}

	public void CloseInstructions()
	{
		// Set 1 has five pages and set 3 has three. Each Ok advances one page, so set 1 takes five
		// clicks, and the fifth one closes it.
		if(instructionID==1 && InsPage!=5)
		{
			InsPage++;
			obj_Instructions.GetComponent<InstructionsHandler>().OnSetInstructions(instructionID,InsPage);
			return;
		}
		if(instructionID==3 && InsPage!=3)
		{
			InsPage++;
			obj_Instructions.GetComponent<InstructionsHandler>().OnSetInstructions(instructionID,InsPage);
			return;
		}
		// Marks this level's instructions as seen, so SetInstructionID skips them on later plays.
		PlayerPrefs.SetInt ("Ins_" + StaticVariables.iSelectedLevel, 1);
		StaticVariables.mPopUpState=ePOPUP_STATE.InGame;
		iTween.ValueTo(gameObject,iTween.Hash("from",1.0f,"to",0.0f,"onupdate","InstructionValIncrease", "onupdatetarget",gameObject,"time",0.5f));
		// Deactivates the panel after 0.5 s, matching the fade-out time.
		Invoke ("DisableInstructionAfterDelay", 0.5f);
	}
	void DisableInstructionAfterDelay ()
	{
		obj_Instructions.SetActive (false);
	}

    #endregion

    #region TopBar Handling
	void SlideTopBarIn ()
	{
		obj_TopBar.SetActive (true);
		// Refreshes the bar's text each time it is shown.
		obj_TopBar.GetComponent<TopBarScript> ().UpdateText ();
	}
	void SlideTopBarOut ()
	{
		obj_TopBar.SetActive (false);
	}
	public void OnAnimationCompleteSlideIn ()
	{
	}
	public void SlideTopCinematicIn ()
	{
		// While the cinematic is in, the state is None, so the Pause button and health updates are
		// ignored.
		StaticVariables.mPopUpState=ePOPUP_STATE.None;
	}

	public void SlideTopCinematicOut ()
	{
		// InGame is restored before the instruction check, so when instructions appear the state
		// moves on to Instructions.
		StaticVariables.mPopUpState=ePOPUP_STATE.InGame;
		CheckforShowInstructions();
	}

    #endregion
}
