/*
 * Runs the gun selection screen, where the player picks one of several assault, sniper or RPG
 * guns, buys locked ones with coins, and upgrades the stats of unlocked ones. Button presses
 * arrive as name strings in OnButtonClick, which stores a chosen gun index or performs a purchase
 * or upgrade, then calls SetSelectedGunDetails to rebuild the panel from StaticVariables and
 * PlayerPrefs. Every branch keys on StaticVariables.mGunSelectedState, with All handled like
 * Assault. Input is accepted only while StaticVariables.mPopUpState is GunSelection, a state the
 * entry animation sets and the gun-swap coroutine clears while it runs. SetSelectedGunDetails also
 * fills the private cost fields that the purchase and upgrade methods charge, so it must run
 * before any of them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GunSelectionHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and again in OnEnable if empty, and cleared in OnDisable, so it reads null
    /// while this screen is inactive.
    /// </summary>
    public static GunSelectionHandler Instance;

    /// <summary>
    /// Shown when the selected gun is still locked; SetSelectedGunDetails activates this one and
    /// deactivates obj_UnLocked, or the reverse, so only one of the two is ever on.
    /// </summary>
    public GameObject obj_Locked;
    /// <summary>
    /// Shown when the selected gun is already unlocked, paired with obj_Locked as described above.
    /// </summary>
    public GameObject obj_UnLocked;
    /// <summary>
    /// Per-category upgrade panels; SetEnabledGuns turns all three off and then on only the one
    /// matching the level's gun state.
    /// </summary>
    public GameObject obj_UnLocked_Assault;
    public GameObject obj_UnLocked_Sniper;
    public GameObject obj_UnLocked_RPG;
    /// <summary>
    /// Per-category gun-button panels, switched the same way as the unlocked panels so only one
    /// category's buttons are visible.
    /// </summary>
    public GameObject obj_AssaultGunsUI;
    public GameObject obj_SniperGunsUI;
    public GameObject obj_RPGGunsUI;

    /// <summary>
    /// The value texts are rewritten on every refresh; the _Details texts are the labels beside
    /// them, and their wording changes by category, e.g. the damage label reads "Silencer :" for
    /// snipers and the clip label reads "Reload Time :" for RPGs.
    /// </summary>
    [Header("Gun Details")]
    public Text txt_GunName;
    public Text txt_ClipSize;
    public Text txt_Accuracy;
    public Text txt_BulletDamage;
    public Text txt_ReloadTime;
    public Text txt_ClipSize_Details;
    public Text txt_Accuracy_Details;
    public Text txt_BulletDamage_Details;
    public Text txt_ReloadTime_Details;

    /// <summary>
    /// Per-gun data tables indexed by gun number minus one. Each stat array holds the base value at
    /// index 0 and the amount each upgrade level adds at later indices; the matching _UpgradeCost
    /// array holds the price of reaching each index.
    /// </summary>
    public GunDetails_UI[] AssaultGunDetails;
    public Sniper_GunDetails_UI[] SniperGunDetails;
    public RPG_GunDetails_UI[] RPGGunDetails;

    /// <summary>
    /// One image per gun button in the same order as the detail tables; the selected button gets
    /// alpha 1 and every other button alpha 0, so the image acts as a highlight.
    /// </summary>
    public Image[] AssaultGunButtons;
    public Image[] SniperGunButtons;
    public Image[] RPGGunButtons;

    /// <summary>
    /// Gun models in the same order as the buttons; DisableAllGuns hides all of them before the
    /// selected model is shown.
    /// </summary>
    public GameObject[] AssaultGuns;
    public GameObject[] SniperGuns;
    public GameObject[] RPGGuns;

    /// <summary>
    /// Parents moved down and back up by ChangeGun to animate the model swap for their category.
    /// </summary>
    public GameObject AssaultGunParent;
    public GameObject SniperGunParent;
    public GameObject RPGGunParent;

    /// <summary>
    /// Price of the next upgrade of each stat for the selected gun, after any half-price discount.
    /// Reset to 0 at the start of each refresh and set only when that upgrade is still available.
    /// </summary>
    private int iCostClip = 0;
    private int iCostAccuracy = 0;
    private int iCostDamage = 0;
    private int iCostReloadTime = 0;

    /// <summary>
    /// Purchase price of the selected locked gun, set by SetSelectedGunDetails and charged by
    /// OnBuyClick; it keeps its last value while an unlocked gun is selected.
    /// </summary>
    private int iCostOfGun = 0;

    /// <summary>
    /// Assault (and All) upgrade rows: Val shows the next increment, Cost its price, and Complete
    /// replaces both once the stat is maxed. The parent of each Complete text carries the row's
    /// upgrade Button and its Image.
    /// </summary>
    [Header("Upgrade Details")]
    [Header("Assault Details")]
    public Text txt_ClipSizeUpgradeVal;
    public Text txt_AccuracyUpgradeVal;
    public Text txt_BulletDamageUpgradeVal;
    public Text txt_ReloadTimeUpgradeVal;

    /// <summary>
    /// Prices shown here equal the matching iCost field after the half-price rule is applied.
    /// </summary>
    public Text txt_ClipSizeUpgradeCost;
    public Text txt_AccuracyUpgradeCost;
    public Text txt_BulletDamageUpgradeCost;
    public Text txt_ReloadTimeUpgradeCost;

    /// <summary>
    /// Shown instead of the value and cost texts once the stat has reached its last level.
    /// </summary>
    public Text txt_ClipSizeUpgradeComplete;
    public Text txt_AccuracyUpgradeComplete;
    public Text txt_BulletDamageUpgradeComplete;
    public Text txt_ReloadTimeUpgradeComplete;


    /// <summary>
    /// Same rows for sniper guns, with a silencer row in place of bullet damage.
    /// </summary>
    [Header("Sniper Details")]
    public Text txt_ClipSizeUpgradeVal_Sniper;
    public Text txt_AccuracyUpgradeVal_Sniper;
    public Text txt_SilencerUpgradeVal_Sniper;
    public Text txt_ReloadTimeUpgradeVal_Sniper;

    public Text txt_ClipSizeUpgradeCost_Sniper;
    public Text txt_AccuracyUpgradeCost_Sniper;
    public Text txt_SilencerUpgradeCost_Sniper;
    public Text txt_ReloadTimeUpgradeCost_Sniper;

    public Text txt_ClipSizeUpgradeComplete_Sniper;
    public Text txt_AccuracyUpgradeComplete_Sniper;
    public Text txt_SilencerUpgradeComplete_Sniper;
    public Text txt_ReloadTimeUpgradeComplete_Sniper;

    /// <summary>
    /// RPG guns have only the reload-time row.
    /// </summary>
    [Header("RPG Details")]
    public Text txt_ReloadTimeUpgradeVal_RPG;
    public Text txt_ReloadTimeUpgradeCost_RPG;
    public Text txt_ReloadTimeUpgradeComplete_RPG;


    //SHOP COMMON DETAILS
    public Text txt_GunCost;
    /// <summary>
    /// Shows how many more videos the selected locked gun needs: the requirement from getVideoCount
    /// minus the stored watch counter.
    /// </summary>
    public Text txt_WatchVideoCount;
    public GameObject obj_BottomBar;
    /// <summary>
    /// Resting local y of the bottom bar, cached once in Awake so OnEntryAnimation can raise it by
    /// 100 and OnExitAnimation can return it to the same base.
    /// </summary>
    private float _bottomBarPosY;

    /// <summary>
    /// Index of the gun model currently displayed in each category. SetSelectedGunDetails compares
    /// it with the selected index to choose between the animated swap and showing the model
    /// directly.
    /// </summary>
    private int enabledAssaultGun = 1;
    private int enabledSniperGun = 1;
    private int enabledRPGGun = 1;



    [Space(10)]
    public GameObject obj_GunIns;
    public Text Text_GunIns;

    /// <summary>
    /// Reading the bar position here, before the entry tween is started, gives the base both bar
    /// tweens work from.
    /// </summary>
    void Awake() {
        Instance = this;
        _bottomBarPosY                                              = obj_BottomBar.transform.localPosition.y;
    }


    /// <summary>
    /// Copies the persisted selection into the displayed-gun trackers, so the first refresh finds
    /// them equal and shows the model directly instead of running the swap animation. Instance is
    /// restored here because OnDisable clears it.
    /// </summary>
    void OnEnable() {
        if(Instance == null) Instance                               = this;
        enabledAssaultGun                                           = StaticVariables.iSelectedAssaultGun;
        enabledSniperGun                                            = StaticVariables.iSelectedSniperGun;
        enabledRPGGun                                               = StaticVariables.iSelectedRPGGun;
        SetEnabledGuns();
    }

    /// <summary>
    /// Clears the static reference when the screen is hidden, for example after OnExitAnimation
    /// deactivates this object.
    /// </summary>
    void OnDisable() {
        if (Instance) Instance                                      = null;
    }

    /// <summary>
    /// Handles every button on the screen by name. In GunSelection state, "Gun1".."Gun5",
    /// "SGun1".."SGun3" and "RGun1".."RGun2" store a 1-based index for their category, "Clip",
    /// "Accuracy", "Damage" and "ReloadTime" buy the next upgrade level, and "Buy" purchases the
    /// gun; any name, matched or not, then triggers a full refresh. In GunDisabledInstruction state
    /// only "Close" is handled, and in any other state, such as None during a swap, nothing happens
    /// beyond the sound.
    /// </summary>
    public void OnButtonClick(string _btnName) {
        // The click sound plays before the state check, so it is heard even when the press is
        // ignored.
        if (SoundsHandler.Instance) SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Button);
        if (StaticVariables.mPopUpState == ePOPUP_STATE.GunSelection) {
            // Storing the index alone does not change the model; the refresh below notices the new
            // index and starts the swap.
            if (_btnName == "Gun1")                                 StaticVariables.iSelectedAssaultGun = 1;
            else if (_btnName == "Gun2")                            StaticVariables.iSelectedAssaultGun = 2;
            else if (_btnName == "Gun3")                            StaticVariables.iSelectedAssaultGun = 3;
            else if (_btnName == "Gun4")                            StaticVariables.iSelectedAssaultGun = 4;
            else if (_btnName == "Gun5")                            StaticVariables.iSelectedAssaultGun = 5;
            else if (_btnName == "SGun1")                           StaticVariables.iSelectedSniperGun = 1;
            else if (_btnName == "SGun2")                           StaticVariables.iSelectedSniperGun = 2;
            else if (_btnName == "SGun3")                           StaticVariables.iSelectedSniperGun = 3;
            else if (_btnName == "RGun1")                           StaticVariables.iSelectedRPGGun = 1;
            else if (_btnName == "RGun2")                           StaticVariables.iSelectedRPGGun = 2;
            else if (_btnName == "Clip")                            UpgradeClipSize();
            else if (_btnName == "Accuracy")                        UpgradeAccuracySize();
            else if (_btnName == "Damage")                          UpgradeDamageSize();
            else if (_btnName == "ReloadTime")                      UpgradeReloadTimeSize();
            else if (_btnName == "Buy")                             OnBuyClick();
            else if (_btnName == "WatchVideo")                      { }
            else if (_btnName == "DisabledGun" && !obj_GunIns.activeSelf) ShowGunInstrucion();
            // Runs after every branch above; for a gun button this is what animates the model
            // swap, moves the highlight and recomputes prices.
            SetSelectedGunDetails();
        }else if (StaticVariables.mPopUpState == ePOPUP_STATE.GunDisabledInstruction){
            // State goes to None before the exit animation starts and back to GunSelection once
            // StartCoroutine returns, so the selection screen is left accepting clicks when this
            // method ends while the popup animates out. The details panel is not refreshed on this
            // path.
            if (_btnName == "Close") {
                StaticVariables.mPopUpState                         = ePOPUP_STATE.None;
                StartCoroutine(obj_GunIns.GetComponent<PopUpAnimation>().OnExitAnimation(0f));
                StaticVariables.mPopUpState                         = ePOPUP_STATE.GunSelection;
            }
        }
    }

    /// <summary>
    /// Shows only the gun panel and upgrade panel for the category the level allows: All and
    /// Assault both show assault, Sniper and RPG show their own, and any other state leaves all six
    /// hidden. Everything is turned off first so switching categories never leaves two panels on,
    /// and the closing refresh makes the details match the category.
    /// </summary>
    void SetEnabledGuns() {
        // The achievement check runs each time the screen is enabled, before any panel is shown.
        if(AchievmentsHandler.Instance) AchievmentsHandler.Instance.CheckForAchievements();
        obj_AssaultGunsUI.SetActive(false);
        obj_SniperGunsUI.SetActive(false);
        obj_RPGGunsUI.SetActive(false);
        obj_UnLocked_Assault.SetActive(false);
        obj_UnLocked_Sniper.SetActive(false);
        obj_UnLocked_RPG.SetActive(false);
        if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
            obj_AssaultGunsUI.SetActive(true);
            obj_UnLocked_Assault.SetActive(true);
        }else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper){
            obj_SniperGunsUI.SetActive(true);
            obj_UnLocked_Sniper.SetActive(true);

        }else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.RPG) {
            obj_RPGGunsUI.SetActive(true);
            obj_UnLocked_RPG.SetActive(true);
        }
        SetSelectedGunDetails();
    }

    /// <summary>
    /// Charges the price cached by the last refresh; with too few coins it only writes a log line
    /// and nothing is unlocked. Example: a 500-coin gun with 420 coins does nothing, while 600
    /// coins leave 100 and the gun unlocks.
    /// </summary>
    void OnBuyClick() {
        if (StaticVariables.iTotalCoins >= iCostOfGun) {
            StaticVariables.iTotalCoins                             -= iCostOfGun;

            // Unlocking happens only after the deduction, so a gun is never marked bought without
            // the coins being taken.
            OnBuySuccess();
        } else {
            Debug.Log("NO cash");
        }
    }

    /// <summary>
    /// Raises the watch counter for the selected gun by one and unlocks the gun once the counter
    /// reaches getVideoCount's requirement, otherwise refreshes to show the lower remaining count.
    /// Example: assault gun 3 needs 5, so counters 0 to 3 become 1 to 4 and only refresh, while 4
    /// becomes 5 and unlocks. PlayerPrefs.GetInt returns 0 for a key that was never set, so the
    /// first video counts as 1.
    /// </summary>
    void OnWatchVideoSuccess(){
        int WatchCount                                              = 0;
        if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
            // The key is the shared prefix plus the gun number only, so gun 2 of each category
            // reads and writes the same counter.
            WatchCount                                              = PlayerPrefs.GetInt(StaticVariables.str_WatchVideoToUnlock+StaticVariables.iSelectedAssaultGun);
        } else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper) {
            WatchCount                                              = PlayerPrefs.GetInt(StaticVariables.str_WatchVideoToUnlock+StaticVariables.iSelectedSniperGun);
        } else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.RPG) {
            WatchCount                                              = PlayerPrefs.GetInt(StaticVariables.str_WatchVideoToUnlock+StaticVariables.iSelectedRPGGun);
        }

        // Incremented before the unlock test so the video just watched counts toward the
        // requirement.
        WatchCount                                                  += 1;

        if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
            PlayerPrefs.SetInt(StaticVariables.str_WatchVideoToUnlock + StaticVariables.iSelectedAssaultGun, WatchCount);
        }
        else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper) {
            PlayerPrefs.SetInt(StaticVariables.str_WatchVideoToUnlock + StaticVariables.iSelectedSniperGun, WatchCount);
        }
        else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.RPG) {
            PlayerPrefs.SetInt(StaticVariables.str_WatchVideoToUnlock + StaticVariables.iSelectedRPGGun, WatchCount);
        }
        int _iWatchVideoCount                                       = getVideoCount();
        // With <=, a gun whose requirement is 0, gun 1 in every category, unlocks on the first
        // call.
        if (_iWatchVideoCount<=WatchCount) {
            OnBuySuccess();
        } else {
            SetSelectedGunDetails();
        }
    }

    /// <summary>
    /// Number of rewarded videos each gun needs, by category and 1-based gun number. Gun numbers
    /// outside the listed cases, and states other than All, Assault, Sniper and RPG, give 0.
    /// </summary>
    int getVideoCount() {
        int _VideoCount                                             = 0;
        if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
            switch(StaticVariables.iSelectedAssaultGun) {
                case 1: _VideoCount                                 = 0; break;
                case 2: _VideoCount                                 = 3; break;
                case 3: _VideoCount                                 = 5; break;
                case 4: _VideoCount                                 = 7; break;
                case 5: _VideoCount                                 = 10; break;
            }
        }else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper) {
            switch (StaticVariables.iSelectedSniperGun) {
                case 1: _VideoCount                                 = 0; break;
                case 2: _VideoCount                                 = 4; break;
                case 3: _VideoCount                                 = 8; break;
            }
        }else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.RPG) {
            switch (StaticVariables.iSelectedRPGGun) {
                case 1: _VideoCount                                 = 0; break;
                case 2: _VideoCount                                 = 5; break;
            }
        }
        return _VideoCount;
    }

    /// <summary>
    /// Marks the selected gun unlocked by setting its character in the category's unlock string to
    /// '1', then refreshes and shows a toast. Each character stands for one gun in button order,
    /// '0' locked and '1' unlocked; e.g. "10000" with assault gun 3 selected becomes "10100". It
    /// charges nothing itself, so callers take the coins or count the videos first.
    /// </summary>
    public void OnBuySuccess() {

        if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
            string strStorePrefance                                 = StaticVariables.strUnlockedAssaultGun;
            // The string is turned into a char array because strings cannot be edited in place;
            // selected index minus one picks the character, so the string must be at least as long
            // as the highest gun number.
            char[] chararray                                        = strStorePrefance.ToCharArray();
            chararray[StaticVariables.iSelectedAssaultGun-1]        = '1';

            // The edited array is joined back into a string one character at a time and stored
            // back into StaticVariables.
            strStorePrefance                                        = string.Empty;
            foreach (char storechar in chararray) {
                strStorePrefance                                    += storechar;
            }
            StaticVariables.strUnlockedAssaultGun                   = strStorePrefance;
        } else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper) {
            // Same edit on the sniper unlock string.
            string strStorePrefance                                 = StaticVariables.strUnlockedSniperGun;
            char[] chararray                                        = strStorePrefance.ToCharArray();
            chararray[StaticVariables.iSelectedSniperGun - 1]       = '1';

            strStorePrefance                                        = string.Empty;
            foreach (char storechar in chararray) {
                strStorePrefance                                    += storechar;
            }
            StaticVariables.strUnlockedSniperGun                    = strStorePrefance;
        } else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.RPG) {
            // Same edit on the RPG unlock string.
            string strStorePrefance                                 = StaticVariables.strUnlockedRPGGun;
            char[] chararray                                        = strStorePrefance.ToCharArray();
            chararray[StaticVariables.iSelectedRPGGun - 1]          = '1';

            strStorePrefance                                        = string.Empty;
            foreach (char storechar in chararray) {
                strStorePrefance                                    += storechar;
            }
            StaticVariables.strUnlockedRPGGun                       = strStorePrefance;
        }
        // Refreshing swaps the panel from the locked view to the upgrade view for the new gun.
        SetSelectedGunDetails();
        ExternalInterfaceHandler.Instance.ShowToastMsg("Weapon Bought Successfully");
    }

    /// <summary>
    /// Buys one clip-size level: if coins cover iCostClip the cost is deducted and the stored level
    /// for the selected gun rises by one, otherwise the shop opens. Either way the panel refreshes,
    /// recomputing the shown total and the next price. Only the All/Assault and Sniper states have
    /// a clip level to write. Example: level 1 becomes 2, so the next refresh sums
    /// i_ClipSize[0..2].
    /// </summary>
    void UpgradeClipSize() {
        if (StaticVariables.iTotalCoins >= iCostClip) {
            StaticVariables.iTotalCoins                             -= iCostClip;
            if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
                // An unset key reads 0, so the first purchase stores level 1.
                int _iClipSizeUpgrade                               = PlayerPrefs.GetInt(StaticVariables.assault_Upgrade_Clip + StaticVariables.iSelectedAssaultGun);
                _iClipSizeUpgrade                                   += 1;
                PlayerPrefs.SetInt(StaticVariables.assault_Upgrade_Clip + StaticVariables.iSelectedAssaultGun, _iClipSizeUpgrade);
            } else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper) {
                int _iClipSizeUpgrade                               = PlayerPrefs.GetInt(StaticVariables.sniper_Upgrade_Clip + StaticVariables.iSelectedSniperGun);
                _iClipSizeUpgrade                                   += 1;
                PlayerPrefs.SetInt(StaticVariables.sniper_Upgrade_Clip + StaticVariables.iSelectedSniperGun, _iClipSizeUpgrade);
            }
            ExternalInterfaceHandler.Instance.ShowToastMsg("Clip upgraded successfully");
        } else {
            // With too few coins nothing is deducted and the menu handler is asked to open the
            // shop screen.
            MenuHandler.Instance.OnButtonClick("Shop");
        }
        SetSelectedGunDetails();
    }

    /// <summary>
    /// Same flow for accuracy, with the level stored per category and gun under the accuracy keys.
    /// </summary>
    void UpgradeAccuracySize() {
        if (StaticVariables.iTotalCoins >= iCostAccuracy) {
            StaticVariables.iTotalCoins                             -= iCostAccuracy;
            if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
                int _iAccuracyUpgrade                               = PlayerPrefs.GetInt(StaticVariables.assault_Upgrade_Accuracy + StaticVariables.iSelectedAssaultGun);
                _iAccuracyUpgrade                                   += 1;
                PlayerPrefs.SetInt(StaticVariables.assault_Upgrade_Accuracy + StaticVariables.iSelectedAssaultGun, _iAccuracyUpgrade);
            } else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper) {
                int _iAccuracyUpgrade                               = PlayerPrefs.GetInt(StaticVariables.sniper_Upgrade_Accuracy + StaticVariables.iSelectedSniperGun);
                _iAccuracyUpgrade                                   += 1;
                PlayerPrefs.SetInt(StaticVariables.sniper_Upgrade_Accuracy + StaticVariables.iSelectedSniperGun, _iAccuracyUpgrade);
            }
            ExternalInterfaceHandler.Instance.ShowToastMsg("Accuracy upgraded successfully");
        } else {
            MenuHandler.Instance.OnButtonClick("Shop");
        }
        SetSelectedGunDetails();
    }

    /// <summary>
    /// For assault guns this raises the bullet-damage level; in Sniper state the same button raises
    /// the silencer level, and iCostDamage then holds the silencer price set by the sniper branch
    /// of SetSelectedGunDetails.
    /// </summary>
    void UpgradeDamageSize() {
        if (StaticVariables.iTotalCoins >= iCostDamage) {
            StaticVariables.iTotalCoins                             -= iCostDamage;
            if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
                int _iDamageSizeUpgrade                             = PlayerPrefs.GetInt(StaticVariables.assault_Upgrade_DamageVal + StaticVariables.iSelectedAssaultGun);
                _iDamageSizeUpgrade                                 += 1;
                PlayerPrefs.SetInt(StaticVariables.assault_Upgrade_DamageVal + StaticVariables.iSelectedAssaultGun, _iDamageSizeUpgrade);
            } else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper) {
                int _iDamageSizeUpgrade                             = PlayerPrefs.GetInt(StaticVariables.sniper_Upgrade_Silencer + StaticVariables.iSelectedSniperGun);
                _iDamageSizeUpgrade                                 += 1;
                PlayerPrefs.SetInt(StaticVariables.sniper_Upgrade_Silencer + StaticVariables.iSelectedSniperGun, _iDamageSizeUpgrade);
            }
            ExternalInterfaceHandler.Instance.ShowToastMsg("Damage upgraded successfully");
        } else {
            Debug.Log("Open Store..");
            MenuHandler.Instance.OnButtonClick("Shop");
        }
        SetSelectedGunDetails();
    }

    /// <summary>
    /// Same flow for reload time, the one upgrade all three categories have; each level adds a
    /// reduction, so the shown reload time drops after the refresh.
    /// </summary>
    void UpgradeReloadTimeSize() {
        if (StaticVariables.iTotalCoins >= iCostReloadTime) {
            StaticVariables.iTotalCoins                             -= iCostReloadTime;
            if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
                int _iReloadTimeUpgrade                             = PlayerPrefs.GetInt(StaticVariables.assault_Upgrade_Reloadtime + StaticVariables.iSelectedAssaultGun);
                _iReloadTimeUpgrade                                 += 1;
                PlayerPrefs.SetInt(StaticVariables.assault_Upgrade_Reloadtime + StaticVariables.iSelectedAssaultGun, _iReloadTimeUpgrade);
            } else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper) {
                int _iReloadTimeUpgrade                             = PlayerPrefs.GetInt(StaticVariables.sniper_Upgrade_Reloadtime + StaticVariables.iSelectedSniperGun);
                _iReloadTimeUpgrade                                 += 1;
                PlayerPrefs.SetInt(StaticVariables.sniper_Upgrade_Reloadtime + StaticVariables.iSelectedSniperGun, _iReloadTimeUpgrade);
            }else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.RPG) {
                int _iReloadTimeUpgrade                             = PlayerPrefs.GetInt(StaticVariables.RPG_Upgrade_Reloadtime + StaticVariables.iSelectedRPGGun);
                _iReloadTimeUpgrade                                 += 1;
                PlayerPrefs.SetInt(StaticVariables.RPG_Upgrade_Reloadtime + StaticVariables.iSelectedRPGGun, _iReloadTimeUpgrade);
            }
            ExternalInterfaceHandler.Instance.ShowToastMsg("Reload Time upgraded successfully");
        } else {
            MenuHandler.Instance.OnButtonClick("Shop");
        }
        SetSelectedGunDetails();
    }

    /// <summary>
    /// Animates a model swap: the category's parent drops to local y -50 over 0.25 s, the new model
    /// appears after 0.27 s, just past the tween's end, and after another 0.15 s the parent rises
    /// back to 0 over 0.15 s. The popup state stays None for the whole run, about 0.62 s of waits,
    /// so OnButtonClick ignores presses and a second swap cannot be started from a button
    /// mid-animation.
    /// </summary>
    IEnumerator ChangeGun() {
        StaticVariables.mPopUpState = ePOPUP_STATE.None;
        if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
            iTween.MoveTo(AssaultGunParent, iTween.Hash("y", -50, "time", 0.25f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
            yield return new WaitForSeconds(0.27f);
            // The swap happens while the parent is at its lowest point, so the model change is not
            // seen mid-motion.
            DisableAllGuns();
            AssaultGuns[StaticVariables.iSelectedAssaultGun-1].SetActive(true);
            // Recording the shown index makes later refreshes take the direct branch in
            // SetSelectedGunDetails instead of starting another swap.
            enabledAssaultGun                                           = StaticVariables.iSelectedAssaultGun;
            yield return new WaitForSeconds(0.15f);
            iTween.MoveTo(AssaultGunParent, iTween.Hash("y", 0, "time", 0.15f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        }else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper){
            iTween.MoveTo(SniperGunParent, iTween.Hash("y", -50, "time", 0.25f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
            yield return new WaitForSeconds(0.27f);
            DisableAllGuns();
            SniperGuns[StaticVariables.iSelectedSniperGun-1].SetActive(true);
            enabledSniperGun                                            = StaticVariables.iSelectedSniperGun;
            yield return new WaitForSeconds(0.15f);
            iTween.MoveTo(SniperGunParent, iTween.Hash("y", 0, "time", 0.15f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        }
        else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.RPG) {
            iTween.MoveTo(RPGGunParent, iTween.Hash("y", -50, "time", 0.25f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
            yield return new WaitForSeconds(0.27f);
            DisableAllGuns();
            RPGGuns[StaticVariables.iSelectedRPGGun -1 ].SetActive(true);
            enabledRPGGun                                               = StaticVariables.iSelectedRPGGun;
            yield return new WaitForSeconds(0.15f);
            iTween.MoveTo(RPGGunParent, iTween.Hash("y", 0, "time", 0.15f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
        } 
        // The 0.2 s wait covers the 0.15 s rise, so clicks return only once the parent is back at
        // y 0.
        yield return new WaitForSeconds(0.2f);
        StaticVariables.mPopUpState = ePOPUP_STATE.GunSelection;
    }
    /// <summary>
    /// Hides every model in all three categories; callers then activate exactly one, so the screen
    /// shows a single gun.
    /// </summary>
    void DisableAllGuns() {
        foreach(GameObject gunObj in AssaultGuns) {
            gunObj.SetActive(false);
        }
        foreach (GameObject gunObj in SniperGuns) {
            gunObj.SetActive(false);
        }
        foreach (GameObject gunObj in RPGGuns) {
            gunObj.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the panel for the selected gun of the current category. It shows or swaps the
    /// model, highlights the button, and computes each stat as the base at index 0 plus one
    /// increment per stored level: clip {30,5,5,10} at level 2 gives 30+5+5 = 40. A locked gun gets
    /// price and video texts; an unlocked one gets, per stat, either the next increment and its
    /// price or the Complete text with the button disabled. It runs after every click and sets the
    /// iCost fields that buying and upgrading charge.
    /// </summary>
    void SetSelectedGunDetails() {
        // Costs start at 0 on each refresh, so a stat that is maxed, absent from the category, or
        // on a locked gun leaves 0 in its field.
        iCostClip                                                       = 0;
        iCostDamage                                                     = 0;
        iCostAccuracy                                                   = 0;
        iCostReloadTime                                                 = 0;
        if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.All || StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Assault) {
            txt_ClipSize_Details.text                                   = "Clip Size :";
            txt_Accuracy_Details.text                                   = "Accuracy :";
            txt_ReloadTime_Details.text                                 = "Reload Time :";
            txt_BulletDamage_Details.text                               = "Bullet Damage :";
            // A different index means the selection just changed, so the coroutine animates the
            // swap; otherwise the model is shown at once.
            if (enabledAssaultGun != StaticVariables.iSelectedAssaultGun) {
                StartCoroutine(ChangeGun());
            } else{
                DisableAllGuns();
                AssaultGuns[StaticVariables.iSelectedAssaultGun - 1].SetActive(true);
                enabledAssaultGun                                           = StaticVariables.iSelectedAssaultGun;
            }
            // Clearing every button and then lighting one keeps a single highlight.
            foreach (Image img in AssaultGunButtons)
                img.color                                                   = new Color(1,1,1,0);
            AssaultGunButtons[StaticVariables.iSelectedAssaultGun -1].color = new Color(1,1,1,1);
            txt_GunName.text                                            = "" + AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].str_GunName;
            // Levels come from PlayerPrefs keyed by stat prefix plus gun number; an unset key
            // reads 0, meaning base value only.
            int _iClipSizeUpgrade                                       = PlayerPrefs.GetInt(StaticVariables.assault_Upgrade_Clip + StaticVariables.iSelectedAssaultGun);
            int _iDamageSizeUpgrade                                     = PlayerPrefs.GetInt(StaticVariables.assault_Upgrade_DamageVal + StaticVariables.iSelectedAssaultGun);
            int _iAccuracyUpgrade                                       = PlayerPrefs.GetInt(StaticVariables.assault_Upgrade_Accuracy + StaticVariables.iSelectedAssaultGun);
            int _iReloadTimeUpgrade                                     = PlayerPrefs.GetInt(StaticVariables.assault_Upgrade_Reloadtime + StaticVariables.iSelectedAssaultGun);

            int _iStatTotal                                             = 0;
            // The loop includes the stored level, so level 0 reads index 0 only; each stat array
            // needs more entries than its highest stored level.
            for (int i = 0; i <= _iClipSizeUpgrade; i++) {
                _iStatTotal                                             += AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_ClipSize[i];
            }
            txt_ClipSize.text                                           = "" + _iStatTotal;
            // The totals are also written to StaticVariables alongside the text, so the stored
            // values match what the panel shows.
            StaticVariables.i_Assault_ClipSize                          = _iStatTotal;

            _iStatTotal                                                 = 0;
            for (int i = 0; i <= _iDamageSizeUpgrade; i++) {
                _iStatTotal                                             += AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_BulletDamage[i];
            }
            txt_BulletDamage.text                                       = "" + _iStatTotal;
            StaticVariables.i_Assault_BulletDamage                      = _iStatTotal;

            _iStatTotal                                                 = 0;
            for (int i = 0; i <= _iAccuracyUpgrade; i++) {
                _iStatTotal                                             += AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_Accuracy[i];
            }
            // Accuracy is summed the same way and shown with a percent sign.
            txt_Accuracy.text                                           = "" + _iStatTotal + " %";
            StaticVariables.i_Assault_Accuracy                          = _iStatTotal;

            // Reload time starts from index 0 and subtracts each purchased reduction; e.g. {4,1,1}
            // at level 2 gives 4-1-1 = 2 s.
            float _fReloadTime                                          = 0;
            _fReloadTime                                               += AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_Reloadtime[0];
            for (int i = 1; i <= _iReloadTimeUpgrade; i++) {
                _fReloadTime                                            -= AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_Reloadtime[i];
            }
            txt_ReloadTime.text                                         = "" + _fReloadTime + " s ";
            StaticVariables.f_Assault_ReloadTime                        = _fReloadTime;

            string strUnlocked                                          = StaticVariables.strUnlockedAssaultGun;
            // One character per gun in the unlock string; "0" at this gun's position selects the
            // locked view.
            if (strUnlocked.Substring((StaticVariables.iSelectedAssaultGun-1), 1) == "0") {
                obj_Locked.SetActive(true);
                obj_UnLocked.SetActive(false);
                iCostOfGun                                          = AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_GunCost;
                // Integer division, so an odd price rounds down: 75 becomes 37.
                if (StaticVariables.isHalfPricePurchase) iCostOfGun                                          = iCostOfGun / 2;
                txt_GunCost.text                                    = "" + iCostOfGun;
                // Remaining videos are the requirement minus the watched count; e.g. 7 required
                // with 3 watched shows 4.
                txt_WatchVideoCount.text                            = "" + ( getVideoCount() - PlayerPrefs.GetInt(StaticVariables.str_WatchVideoToUnlock+StaticVariables.iSelectedAssaultGun));
            } else {
                obj_UnLocked.SetActive(true);
                obj_Locked.SetActive(false);
                // Another upgrade exists while the level is below the last index; an array of
                // length 4 allows levels 0 to 3, so levels 0 to 2 show a price and level 3 shows
                // Complete.
                if (_iClipSizeUpgrade < AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_ClipSize.Length - 1) {
                    txt_ClipSizeUpgradeCost.gameObject.SetActive(true);
                    txt_ClipSizeUpgradeVal.gameObject.SetActive(true);
                    txt_ClipSizeUpgradeComplete.gameObject.SetActive(false);
                    // Enabling the Button, its interactable flag and the Image raycast together
                    // makes the row clickable again after it was disabled for another gun.
                    txt_ClipSizeUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().enabled = true;
                    txt_ClipSizeUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().interactable = true;
                    txt_ClipSizeUpgradeComplete.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
                    // Price and increment are read at level + 1, the level this purchase would
                    // reach, so each cost array must be as long as its stat array.
                    iCostClip                                       = AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_ClipSize_UpgradeCost[_iClipSizeUpgrade+1];
                    if (StaticVariables.isHalfPriceUpgrade) iCostClip                                       = iCostClip / 2;
                    // The "+" shows the amount the next level adds, not the new total.
                    txt_ClipSizeUpgradeVal.text                     = "+" + AssaultGunDetails[StaticVariables.iSelectedAssaultGun-1].i_ClipSize[_iClipSizeUpgrade +1];
                    txt_ClipSizeUpgradeCost.text                    = "" + iCostClip;
                } else {
                    txt_ClipSizeUpgradeCost.gameObject.SetActive(false);
                    txt_ClipSizeUpgradeVal.gameObject.SetActive(false);
                    txt_ClipSizeUpgradeComplete.gameObject.SetActive(true);
                    // Disabling the Button, its interactable flag and the Image raycast together
                    // keeps a maxed row from responding to clicks.
                    txt_ClipSizeUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().enabled = false;
                    txt_ClipSizeUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().interactable = false;
                    txt_ClipSizeUpgradeComplete.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
                }



                // Bullet damage follows the same rule as clip size, charging through iCostDamage.
                if (_iDamageSizeUpgrade < AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_BulletDamage.Length -1 ) {
                    txt_BulletDamageUpgradeCost.gameObject.SetActive(true);
                    txt_BulletDamageUpgradeVal.gameObject.SetActive(true);
                    txt_BulletDamageUpgradeComplete.gameObject.SetActive(false);
                    txt_BulletDamageUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().enabled = true;
                    txt_BulletDamageUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().interactable = true;
                    txt_BulletDamageUpgradeComplete.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
                    iCostDamage                                     = AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_BulletDamage_UpgradeCost[_iDamageSizeUpgrade+1];
                    if (StaticVariables.isHalfPriceUpgrade) iCostDamage                                     = iCostDamage / 2;
                    txt_BulletDamageUpgradeVal.text                 = "+" + AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_BulletDamage[_iDamageSizeUpgrade+1];
                    txt_BulletDamageUpgradeCost.text                = "" + iCostDamage;
                } else {
                    txt_BulletDamageUpgradeCost.gameObject.SetActive(false);
                    txt_BulletDamageUpgradeVal.gameObject.SetActive(false);
                    txt_BulletDamageUpgradeComplete.gameObject.SetActive(true);
                    txt_BulletDamageUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().enabled = false;
                    txt_BulletDamageUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().interactable = false;
                    txt_BulletDamageUpgradeComplete.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
                }


                // Accuracy row, same rule, with the increment shown as a percentage.
                if (_iAccuracyUpgrade < AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_Accuracy.Length - 1) {
                    txt_AccuracyUpgradeCost.gameObject.SetActive(true);
                    txt_AccuracyUpgradeVal.gameObject.SetActive(true);
                    txt_AccuracyUpgradeComplete.gameObject.SetActive(false);
                    txt_AccuracyUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().enabled = true;
                    txt_AccuracyUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().interactable = true;
                    txt_AccuracyUpgradeComplete.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
                    iCostAccuracy                                   = AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_Accuracy_UpgradeCost[_iAccuracyUpgrade+1];
                    if (StaticVariables.isHalfPriceUpgrade) iCostAccuracy                                   = iCostAccuracy / 2;
                    txt_AccuracyUpgradeVal.text                     = "+" + AssaultGunDetails[StaticVariables.iSelectedAssaultGun-1].i_Accuracy[_iAccuracyUpgrade +1] + " %";
                    txt_AccuracyUpgradeCost.text                    = "" + iCostAccuracy;
                } else {
                    txt_AccuracyUpgradeCost.gameObject.SetActive(false);
                    txt_AccuracyUpgradeVal.gameObject.SetActive(false);
                    txt_AccuracyUpgradeComplete.gameObject.SetActive(true);
                    txt_AccuracyUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().enabled = false;
                    txt_AccuracyUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().interactable = false;
                    txt_AccuracyUpgradeComplete.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
                }


                // Reload row, same rule; its increment is a reduction.
                if (_iReloadTimeUpgrade < AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_Reloadtime.Length - 1) {
                    txt_ReloadTimeUpgradeVal.gameObject.SetActive(true);
                    txt_ReloadTimeUpgradeCost.gameObject.SetActive(true);
                    txt_ReloadTimeUpgradeComplete.gameObject.SetActive(false);
                    txt_ReloadTimeUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().enabled = true;
                    txt_ReloadTimeUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().interactable = true;
                    txt_ReloadTimeUpgradeComplete.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
                    iCostReloadTime                                 = AssaultGunDetails[StaticVariables.iSelectedAssaultGun - 1].i_Reloadtime_UpgradeCost[_iReloadTimeUpgrade+1];
                    if (StaticVariables.isHalfPriceUpgrade) iCostReloadTime                                 = iCostReloadTime / 2;
                    // The "-" prefix matches the subtraction used for the total above.
                    txt_ReloadTimeUpgradeVal.text                   = "-" + AssaultGunDetails[StaticVariables.iSelectedAssaultGun-1].i_Reloadtime[_iReloadTimeUpgrade + 1] + " s";
                    txt_ReloadTimeUpgradeCost.text                  = "" + iCostReloadTime;
                } else {
                    txt_ReloadTimeUpgradeCost.gameObject.SetActive(false);
                    txt_ReloadTimeUpgradeVal.gameObject.SetActive(false);
                    txt_ReloadTimeUpgradeComplete.gameObject.SetActive(true);
                    txt_ReloadTimeUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().enabled = false;
                    txt_ReloadTimeUpgradeComplete.transform.parent.gameObject.GetComponent<Button>().interactable = false;
                    txt_ReloadTimeUpgradeComplete.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
                }
            }
        } else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.Sniper) {
            // The sniper branch mirrors the assault one with silencer in place of bullet damage,
            // using the sniper texts and PlayerPrefs keys.
            txt_ClipSize_Details.text                               = "Clip Size :";
            txt_Accuracy_Details.text                               = "Accuracy :";
            txt_ReloadTime_Details.text                             = "Reload Time :";
            txt_BulletDamage_Details.text                           = "Silencer :";
            txt_GunName.text                                        = "" + SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].str_GunName;
            if (enabledSniperGun != StaticVariables.iSelectedSniperGun) {
                StartCoroutine(ChangeGun());
            } else {
                DisableAllGuns();
                SniperGuns[StaticVariables.iSelectedSniperGun - 1].SetActive(true);
                enabledSniperGun                                    = StaticVariables.iSelectedSniperGun;
            }
            foreach (Image img in SniperGunButtons)
                img.color                                           = new Color(1, 1, 1, 0);
            SniperGunButtons[StaticVariables.iSelectedSniperGun - 1].color = new Color(1, 1, 1, 1);
            txt_GunName.text                                        = "" + SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].str_GunName;
            int _iClipSizeUpgrade                                   = PlayerPrefs.GetInt(StaticVariables.sniper_Upgrade_Clip + StaticVariables.iSelectedSniperGun);
            int _iDamageSizeUpgrade                                 = PlayerPrefs.GetInt(StaticVariables.sniper_Upgrade_Silencer + StaticVariables.iSelectedSniperGun);
            int _iAccuracyUpgrade                                   = PlayerPrefs.GetInt(StaticVariables.sniper_Upgrade_Accuracy + StaticVariables.iSelectedSniperGun);
            int _iReloadTimeUpgrade                                 = PlayerPrefs.GetInt(StaticVariables.sniper_Upgrade_Reloadtime + StaticVariables.iSelectedSniperGun);

            int _iStatTotal                                         = 0;
            for (int i = 0; i <= _iClipSizeUpgrade; i++) {
                _iStatTotal += SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_ClipSize[i];
            }
            txt_ClipSize.text                                       = "" + _iStatTotal;
            StaticVariables.i_Sniper_ClipSize                       = _iStatTotal;

            _iStatTotal                                             = 0;
            // Any positive silencer total shows "Yes", so a base of 0 reads "No" until an upgrade
            // adds a positive amount.
            for (int i = 0; i <= _iDamageSizeUpgrade; i++) {
                _iStatTotal += SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Silencer[i];
            }
            if (_iStatTotal > 0) {
                txt_BulletDamage.text                               = "Yes";
            } else {
                txt_BulletDamage.text                               = "No";
            }
            StaticVariables.i_Sniper_Silencer                       = _iStatTotal;

            _iStatTotal                                             = 0;
            for (int i = 0; i <= _iAccuracyUpgrade; i++) {
                _iStatTotal                                         += SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Accuracy[i];
            }
            // Sniper accuracy and reload time are only displayed; of the sniper stats, clip size
            // and silencer are the ones written to StaticVariables here.
            txt_Accuracy.text                                       = "" + _iStatTotal + " %";

            float _fReloadTime                                      = 0;
            _fReloadTime                                            += SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Reloadtime[0];
            for (int i = 1; i <= _iReloadTimeUpgrade; i++) {
                _fReloadTime                                        -= SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Reloadtime[i];
            }
            txt_ReloadTime.text                                     = "" + _fReloadTime + " s";

            string strUnlocked                                      = StaticVariables.strUnlockedSniperGun;
            // The sniper unlock string is checked the same way, one character per sniper gun.
            if (strUnlocked.Substring((StaticVariables.iSelectedSniperGun - 1), 1) == "0") {
                obj_Locked.SetActive(true);
                obj_UnLocked.SetActive(false);
                iCostOfGun                                      = SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_GunCost;
                if (StaticVariables.isHalfPricePurchase) iCostOfGun                                      = iCostOfGun / 2;
                txt_GunCost.text                                = "" + iCostOfGun;
                txt_WatchVideoCount.text                        = "" + (getVideoCount() - PlayerPrefs.GetInt(StaticVariables.str_WatchVideoToUnlock + StaticVariables.iSelectedSniperGun));
            } else {
                obj_UnLocked.SetActive(true);
                obj_Locked.SetActive(false);
                if (_iClipSizeUpgrade < SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_ClipSize.Length - 1) {
                    txt_ClipSizeUpgradeCost_Sniper.gameObject.SetActive(true);
                    txt_ClipSizeUpgradeVal_Sniper.gameObject.SetActive(true);
                    txt_ClipSizeUpgradeComplete_Sniper.gameObject.SetActive(false);
                    txt_ClipSizeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().enabled = true;
                    txt_ClipSizeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().interactable = true;
                    txt_ClipSizeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
                    iCostClip                                       = SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_ClipSize_UpgradeCost[_iClipSizeUpgrade + 1];
                    if (StaticVariables.isHalfPriceUpgrade) iCostClip                                       = iCostClip / 2;
                    txt_ClipSizeUpgradeVal_Sniper.text              = "+" + SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_ClipSize[_iClipSizeUpgrade + 1];
                    txt_ClipSizeUpgradeCost_Sniper.text             = "" + iCostClip;
                } else {
                    txt_ClipSizeUpgradeCost_Sniper.gameObject.SetActive(false);
                    txt_ClipSizeUpgradeVal_Sniper.gameObject.SetActive(false);
                    txt_ClipSizeUpgradeComplete_Sniper.gameObject.SetActive(true);
                    txt_ClipSizeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().enabled = false;
                    txt_ClipSizeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().interactable = false;
                    txt_ClipSizeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
                }



                // The silencer row sets iCostDamage, which UpgradeDamageSize charges in Sniper
                // state.
                if (_iDamageSizeUpgrade < SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Silencer.Length - 1) {
                    txt_SilencerUpgradeCost_Sniper.gameObject.SetActive(true);
                    txt_SilencerUpgradeVal_Sniper.gameObject.SetActive(true);
                    txt_SilencerUpgradeComplete_Sniper.gameObject.SetActive(false);
                    txt_SilencerUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().enabled = true;
                    txt_SilencerUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().interactable = true;
                    txt_SilencerUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
                    iCostDamage                                     = SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Silencer_UpgradeCost[_iDamageSizeUpgrade + 1];
                    if (StaticVariables.isHalfPriceUpgrade) iCostDamage                                     = iCostDamage / 2;
                    txt_SilencerUpgradeVal_Sniper.text              = "+" + SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Silencer[_iDamageSizeUpgrade + 1];
                    txt_SilencerUpgradeCost_Sniper.text             = "" + iCostDamage;
                } else {
                    txt_SilencerUpgradeCost_Sniper.gameObject.SetActive(false);
                    txt_SilencerUpgradeVal_Sniper.gameObject.SetActive(false);
                    txt_SilencerUpgradeComplete_Sniper.gameObject.SetActive(true);
                    txt_SilencerUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().enabled = false;
                    txt_SilencerUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().interactable = false;
                    txt_SilencerUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
                }


                if (_iAccuracyUpgrade < SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Accuracy.Length - 1) {
                    txt_AccuracyUpgradeCost_Sniper.gameObject.SetActive(true);
                    txt_AccuracyUpgradeVal_Sniper.gameObject.SetActive(true);
                    txt_AccuracyUpgradeComplete_Sniper.gameObject.SetActive(false);
                    txt_AccuracyUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().enabled = true;
                    txt_AccuracyUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().interactable = true;
                    txt_AccuracyUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
                    iCostAccuracy                                   = SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Accuracy_UpgradeCost[_iAccuracyUpgrade + 1];
                    if (StaticVariables.isHalfPriceUpgrade) iCostAccuracy                                   = iCostAccuracy / 2;
                    txt_AccuracyUpgradeVal_Sniper.text              = "+" + SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Accuracy[_iAccuracyUpgrade + 1] + " %";
                    txt_AccuracyUpgradeCost_Sniper.text             = "" + iCostAccuracy;
                } else {
                    txt_AccuracyUpgradeCost_Sniper.gameObject.SetActive(false);
                    txt_AccuracyUpgradeVal_Sniper.gameObject.SetActive(false);
                    txt_AccuracyUpgradeComplete_Sniper.gameObject.SetActive(true);
                    txt_AccuracyUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().enabled = false;
                    txt_AccuracyUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().interactable = false;
                    txt_AccuracyUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
                }


                if (_iReloadTimeUpgrade < SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Reloadtime.Length - 1) {
                    txt_ReloadTimeUpgradeVal_Sniper.gameObject.SetActive(true);
                    txt_ReloadTimeUpgradeCost_Sniper.gameObject.SetActive(true);
                    txt_ReloadTimeUpgradeComplete_Sniper.gameObject.SetActive(false);
                    txt_ReloadTimeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().enabled = true;
                    txt_ReloadTimeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().interactable = true;
                    txt_ReloadTimeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
                    iCostReloadTime                                 = SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Reloadtime_UpgradeCost[_iReloadTimeUpgrade + 1];
                    if (StaticVariables.isHalfPriceUpgrade) iCostReloadTime                                 = iCostReloadTime / 2;
                    txt_ReloadTimeUpgradeVal_Sniper.text            = "-" + SniperGunDetails[StaticVariables.iSelectedSniperGun - 1].i_Reloadtime[_iReloadTimeUpgrade + 1] + " s";
                    txt_ReloadTimeUpgradeCost_Sniper.text           = "" + iCostReloadTime;
                } else {
                    txt_ReloadTimeUpgradeCost_Sniper.gameObject.SetActive(false);
                    txt_ReloadTimeUpgradeVal_Sniper.gameObject.SetActive(false);
                    txt_ReloadTimeUpgradeComplete_Sniper.gameObject.SetActive(true);
                    txt_ReloadTimeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().enabled = false;
                    txt_ReloadTimeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Button>().interactable = false;
                    txt_ReloadTimeUpgradeComplete_Sniper.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
                }
            }
        }else if (StaticVariables.mGunSelectedState == eLEVEL_GUN_STATE.RPG) {
            // RPG guns have only reload time, so the clip-size label and value are reused to show
            // it and the other three rows are blanked.
            txt_ClipSize_Details.text                               = "Reload Time :";
            txt_Accuracy_Details.text                               = "";
            txt_ReloadTime_Details.text                             = "";
            txt_BulletDamage_Details.text                           = "";
            txt_Accuracy.text                                       = "";
            txt_ReloadTime.text                                     = "";
            txt_BulletDamage.text                                   = "";
            txt_GunName.text                                        = "" + RPGGunDetails[StaticVariables.iSelectedRPGGun - 1].str_GunName;
            if (enabledRPGGun != StaticVariables.iSelectedRPGGun) {
                StartCoroutine(ChangeGun());
            } else {
                DisableAllGuns();
                RPGGuns[StaticVariables.iSelectedRPGGun - 1].SetActive(true);
                enabledRPGGun                                       = StaticVariables.iSelectedRPGGun;
            }
            foreach (Image img in RPGGunButtons)
                img.color                                           = new Color(1, 1, 1, 0);
            RPGGunButtons[StaticVariables.iSelectedRPGGun - 1].color = new Color(1, 1, 1, 1);
            txt_GunName.text                                        = "" + RPGGunDetails[StaticVariables.iSelectedRPGGun - 1].str_GunName;
            int _iReloadTimeUpgrade                                 = PlayerPrefs.GetInt(StaticVariables.RPG_Upgrade_Reloadtime + StaticVariables.iSelectedRPGGun);

            // Same base-minus-reductions rule as the other categories, but the result goes into
            // the clip-size text.
            float _fReloadTime                                      = 0;
            _fReloadTime += RPGGunDetails[StaticVariables.iSelectedRPGGun - 1].i_Reloadtime[0];
            for (int i = 1; i <= _iReloadTimeUpgrade; i++) {
                _fReloadTime                                        -= RPGGunDetails[StaticVariables.iSelectedRPGGun - 1].i_Reloadtime[i];
            }
            txt_ClipSize.text                                       = "" + _fReloadTime + " s";

            string strUnlocked                                      = StaticVariables.strUnlockedRPGGun;
            // The RPG unlock string is checked the same way, one character per RPG gun.
            if (strUnlocked.Substring((StaticVariables.iSelectedRPGGun - 1), 1) == "0") {
                obj_Locked.SetActive(true);
                obj_UnLocked.SetActive(false);
                iCostOfGun                                          = RPGGunDetails[StaticVariables.iSelectedRPGGun - 1].i_GunCost;
                if (StaticVariables.isHalfPricePurchase) iCostOfGun                                          = iCostOfGun / 2;
                txt_GunCost.text                                    = "" + iCostOfGun;
                txt_WatchVideoCount.text                            = "" + (getVideoCount() - PlayerPrefs.GetInt(StaticVariables.str_WatchVideoToUnlock + StaticVariables.iSelectedRPGGun));
            } else {
                obj_UnLocked.SetActive(true);
                obj_Locked.SetActive(false);
                // Only the reload row exists here, so iCostClip, iCostAccuracy and iCostDamage
                // stay 0 in RPG state.
                if (_iReloadTimeUpgrade < RPGGunDetails[StaticVariables.iSelectedRPGGun - 1].i_Reloadtime.Length - 1) {
                    txt_ReloadTimeUpgradeVal_RPG.gameObject.SetActive(true);
                    txt_ReloadTimeUpgradeCost_RPG.gameObject.SetActive(true);
                    txt_ReloadTimeUpgradeComplete_RPG.gameObject.SetActive(false);
                    txt_ReloadTimeUpgradeComplete_RPG.transform.parent.gameObject.GetComponent<Button>().enabled = true;
                    txt_ReloadTimeUpgradeComplete_RPG.transform.parent.gameObject.GetComponent<Button>().interactable = true;
                    txt_ReloadTimeUpgradeComplete_RPG.transform.parent.gameObject.GetComponent<Image>().raycastTarget = true;
                    iCostReloadTime                                 = RPGGunDetails[StaticVariables.iSelectedRPGGun - 1].i_Reloadtime_UpgradeCost[_iReloadTimeUpgrade + 1];
                    if (StaticVariables.isHalfPriceUpgrade) iCostReloadTime                                 = iCostReloadTime / 2;
                    txt_ReloadTimeUpgradeVal_RPG.text               = "-" + RPGGunDetails[StaticVariables.iSelectedRPGGun - 1].i_Reloadtime[_iReloadTimeUpgrade + 1] + " s";
                    txt_ReloadTimeUpgradeCost_RPG.text              = "" + iCostReloadTime;
                } else {
                    txt_ReloadTimeUpgradeCost_RPG.gameObject.SetActive(false);
                    txt_ReloadTimeUpgradeVal_RPG.gameObject.SetActive(false);
                    txt_ReloadTimeUpgradeComplete_RPG.gameObject.SetActive(true);
                    txt_ReloadTimeUpgradeComplete_RPG.transform.parent.gameObject.GetComponent<Button>().enabled = false;
                    txt_ReloadTimeUpgradeComplete_RPG.transform.parent.gameObject.GetComponent<Button>().interactable = false;
                    txt_ReloadTimeUpgradeComplete_RPG.transform.parent.gameObject.GetComponent<Image>().raycastTarget = false;
                }
            }
        }
    }

    /// <summary>
    /// Waits delayTime, raises the bottom bar 100 local units above its cached rest over 0.25 s,
    /// and after 0.2 s sets GunSelection, which is what lets OnButtonClick act; until then presses
    /// only play the sound. It must be started as a coroutine by the caller.
    /// </summary>
    public IEnumerator OnEntryAnimation(float delayTime = 0.0f) {
       
        yield return new WaitForSeconds(delayTime);
        iTween.MoveTo(obj_BottomBar, iTween.Hash("y", _bottomBarPosY + 100.0f, "time", .25f, "easetype", iTween.EaseType.easeOutSine, "islocal", true));
        yield return new WaitForSeconds(0.2f);
        StaticVariables.mPopUpState = ePOPUP_STATE.GunSelection;
    }

    /// <summary>
    /// Lowers the bar back to its rest position over 0.2 s, then after 0.5 s deactivates this
    /// object, which runs OnDisable and clears Instance. It does not change the popup state itself.
    /// </summary>
    public IEnumerator OnExitAnimation(float delayTime = 0.0f) {
        yield return new WaitForSeconds(delayTime);
        iTween.MoveTo(obj_BottomBar, iTween.Hash("y", _bottomBarPosY, "time", .2f, "easetype", iTween.EaseType.easeOutSine, "islocal", true));

        yield return new WaitForSeconds(0.5f);
        this.gameObject.SetActive(false);
    }


    //DISABLED GUN INSTRUCTION
    void ShowGunInstrucion() {
        // Picks the message by which level list holds the selected level, checked in order:
        // assault, train and stealth lists first, then sniper, RPG, and boss, which also names
        // Assault. A level in none of the lists keeps the previous text.
        if (StaticVariables._iAssualtLevels.Contains(StaticVariables.iSelectedLevel) || StaticVariables._iTrainLevels.Contains(StaticVariables.iSelectedLevel) || StaticVariables._iStealthLevels.Contains(StaticVariables.iSelectedLevel)) {
            Text_GunIns.text = "Selected Mission is based on Assault Gun, \nso user cannot able to select other guns.";
        } else if (StaticVariables._iSniperLevels.Contains(StaticVariables.iSelectedLevel)) {
            Text_GunIns.text = "Selected Mission is based on Sniper Gun, \nso user cannot able to select other guns.";
        } else if (StaticVariables._iRPGLevels.Contains(StaticVariables.iSelectedLevel)) {
            Text_GunIns.text = "Selected Mission is based on RPG Gun, \nso user cannot able to select other guns.";
        }else if (StaticVariables._iBossLevels.Contains(StaticVariables.iSelectedLevel)) {
            Text_GunIns.text = "Selected Mission is based on Assault Gun, \nso user cannot able to select other guns.";
        }

       

        // State goes to None so selection clicks are ignored, and the popup's entry animation
        // receives GunDisabledInstruction, the state under which OnButtonClick handles its Close
        // button.
        StaticVariables.mPopUpState                                 = ePOPUP_STATE.None;
        obj_GunIns.SetActive(true);
        StartCoroutine(obj_GunIns.GetComponent<PopUpAnimation>().OnEntryAnimation(ePOPUP_STATE.GunDisabledInstruction, 0f));
    }
}
