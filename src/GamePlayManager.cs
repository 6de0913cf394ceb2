/*
 * Level singleton that hands failures to InGameUIManager's failed page and settles the retrieve
 * choice, either resuming play or failing the level with a detection reason.
 */
using UnityEngine;

namespace WorldWarII
{
	public class GamePlayManager : MonoBehaviour {
		public static GamePlayManager Instance;

		void Awake()
		{
			Instance = this;
		}

		public void OnLevelFailed()
		{
			InGameUIManager.Instance.ShowLevelFailedPage();
		}

		/// <summary>
		/// true returns to play, false fails the level.
		/// </summary>
		public void OnRetriveState(bool isRetrive)
		{
			if (isRetrive)
			{
				StaticVariables.mPopUpState = ePOPUP_STATE.InGame;
			}
			else
			{
				StaticVariables.str_LevelFailedReason = "You were detected!!";
				OnLevelFailed();
			}
		}
	}
}
