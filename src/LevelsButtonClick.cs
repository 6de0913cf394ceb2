/*
 * Adds a click listener that, only while the popup state is LevelSelection, reads the level number
 * from the parent's name and opens gun selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsButtonClick : MonoBehaviour 
{
	void Awake ()
    {
        Button btn = gameObject.GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
	}

    void TaskOnClick()
    {
		if(StaticVariables.mPopUpState == ePOPUP_STATE.LevelSelection)
		{
            string BGObjName = transform.parent.gameObject.name;

	        // Drops the first five characters, e.g. a parent named "Level12" gives 12.
	        StaticVariables.iSelectedLevel = int.Parse(BGObjName.Substring(5, BGObjName.Length-5));
			MenuHandler.Instance.OnButtonClick("GunSelect");
		}
    }
}
