/*
 * Fills the top bar texts from saved stars and shared counters. It shows a mission highlight when
 * any achievement has status 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarScript : MonoBehaviour {

	public Text txt_StarCount , txt_MissionCount , text_AvaliableHealth;

	public GameObject obj_HighlightMission;
	
	void CheckForClaim()
	{
		if(obj_HighlightMission == null)
			return;
		
		int iTotal = 0;
		// It reads keys str_AchievementStatus plus 1 through 25. A single key equal to 1 turns the
		// highlight on.
		for (int i = 1; i <= 25; i++)
		{
			if(PlayerPrefs.GetInt( StaticVariables.str_AchievementStatus + i) == 1)
			{
				iTotal++;
			}
		}
		if(iTotal > 0)
			obj_HighlightMission.SetActive(true);
		else 
			obj_HighlightMission.SetActive(false);
		
	}

	void OnEnable()
	{
		UpdateText();
	}
	
	public void UpdateText()
	{
		txt_StarCount.text = "" + PlayerPrefs.GetInt(StaticVariables.str_TotalStarsData);
		// The denominators 25 and 10 are fixed in this text.
		txt_MissionCount.text = "" + StaticVariables.iCompletedAchievements +"/25";
		text_AvaliableHealth.text ="" + StaticVariables.iHealth + "/10";
		CheckForClaim();
	}

}
