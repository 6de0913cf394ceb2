/*
 * Each frame, copies three mission strings from StarRewardsManager into texts and shows a tick for
 * each completed mission. This needs at least three entries in _MissionCompletedStatus.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateMissionString : MonoBehaviour {

    public Text txt_Mission1Str, txt_Mission2Str, txt_Mission3Str;

    public GameObject Tick1, Tick2, Tick3;

    // Update is called once per frame
    void Update()
    {
        // If no manager instance exists, the texts and ticks keep their last values.
        if (StarRewardsManager.Instance)
        {

            txt_Mission1Str.text = StarRewardsManager.Instance._MissionCompletedStatus[0].str_Mission;
            txt_Mission2Str.text = StarRewardsManager.Instance._MissionCompletedStatus[1].str_Mission;
            txt_Mission3Str.text = StarRewardsManager.Instance._MissionCompletedStatus[2].str_Mission;

            // Each tick mirrors isCompleted, so a mission that becomes incomplete again hides its
            // tick.
            if (StarRewardsManager.Instance._MissionCompletedStatus[0].isCompleted)
            {
                Tick1.SetActive(true);
            }
            else
            {
                Tick1.SetActive(false);
            }
            if (StarRewardsManager.Instance._MissionCompletedStatus[1].isCompleted)
            {
                Tick2.SetActive(true);
            }
            else
            {
                Tick2.SetActive(false);
            }
            if (StarRewardsManager.Instance._MissionCompletedStatus[2].isCompleted)
            {
                Tick3.SetActive(true);
            }
            else
            {
                Tick3.SetActive(false);
            }

        }
    }
}
