using UnityEngine;
using WorldWarII;

/// <summary>
/// The player to protect. The level fails once when its health reaches zero.
/// </summary>
public class ProtectPlayerNavmeshHandler : MonoBehaviour {
	public float fHealth = 100;
	bool isDead;

	void Start()
	{
		InGameUIManager.Instance.EnableProtectedPlayerUI();
	}

	public void DeductHealth(int val)
	{
		if (isDead)
		{
			return;
		}
		fHealth -= val;
		if (fHealth < 0)
		{
			fHealth = 0;
		}
		InGameUIManager.Instance.SetLifeForProtectedPlayer(fHealth / 100f);
		if (fHealth <= 0)
		{
			isDead = true;
			StaticVariables.str_LevelFailedReason = "The protected player died!!";
			GamePlayManager.Instance.OnLevelFailed();
		}
	}
}
