/*
 * Fills one achievement row from an AchievementDetails and a status stored in PlayerPrefs, and
 * shows exactly one of three claim buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionDetails : MonoBehaviour {

    public Text txt_Title;
    public Text txt_Des;
    public Text txt_RewardsCoin;
    public Text txt_RewardsLife;
    public GameObject RewardsLife;

    public GameObject btn_Claim;
    public GameObject btn_ClaimDisable;
    public GameObject Btn_Claimed;

	public void SetData( AchievementDetails details, int id)
    {
        // All three buttons are hidden first so that only the branch below decides which one
        // shows, even when a row is reused.
        btn_Claim.SetActive(false);
        btn_ClaimDisable.SetActive(false);
        Btn_Claimed.SetActive(false);


        txt_Title.text = details.Title;
        txt_Des.text = details.Description;
        txt_RewardsCoin.text = ""+ details.CashReward;
        txt_RewardsLife.text = "" + details.HealthReward;

        if(details.HealthReward <= 0)
        {
            RewardsLife.SetActive(false);
        }
        else
        {
            RewardsLife.SetActive(true);
        }

        // With no saved key, the disabled button shows. A stored 1 shows Claim, and any other
        // stored value shows Claimed. The key is str_AchievementStatus followed by id.
        if(!PlayerPrefs.HasKey(StaticVariables.str_AchievementStatus + "" + id))
        {
            btn_ClaimDisable.SetActive(true);
        }
        else
        {
            if(PlayerPrefs.GetInt(StaticVariables.str_AchievementStatus + "" + id) == 1)
            {
                btn_Claim.SetActive(true);
            }
            else
            {
                Btn_Claimed.SetActive(true);
            }
        }


    }
}
