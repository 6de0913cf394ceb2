using UnityEngine;

/// <summary>
/// The player, tagged Player, with a child named PlayerLookAt that the enemies aim at.
/// </summary>
public class PlayerBehaviour : MonoBehaviour {
	public float fHealth = 100;

	// Called directly and by SendMessage("Damage", n).
	public void Damage(int val)
	{
		fHealth -= val;
		if (fHealth < 0)
		{
			fHealth = 0;
		}
		InGameUIManager.Instance.SetLifeForMainPlayer(fHealth / 100f);
	}

	public void OnRetriveCallback(bool isRetrive)
	{
		if (isRetrive)
		{
			fHealth = 100;
			InGameUIManager.Instance.SetLifeForMainPlayer(1f);
		}
	}
}
