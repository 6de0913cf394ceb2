/*
 * Handles one enemy bullet's impact. On collision the bullet disables its own BoxCollider and
 * routes damage by the hit object's tag to the player, a protected character or a cover. It then
 * plays a matching sound and effect and destroys itself. BulletHitFunction holds the player-damage
 * rules, which depend on the selected gun state and the level.
 */
using UnityEngine;

public class AI_bulletScript : MonoBehaviour
{

    public GameObject CoverHitExplosion, bloodEffect;

    /// <summary>
    /// Damage dealt to covers and protected characters. BulletHitFunction overwrites it with 1 or 5
    /// when it damages the player.
    /// </summary>
    public int iBulletHitVal=5;

    GameObject hitEffect;

    public void BulletHitFunction(GameObject player)
    {
		// In sniper mode, each hit on a Player root costs a flat 25. The level rule below and the
		// PlayerBehaviour branch are skipped.
		if (StaticVariables.mGunSelectedState==eLEVEL_GUN_STATE.Sniper)
		{
            Debug.Log("STEALTH KILL_0");
			if (player.transform.root.CompareTag("Player"))
			{
                Debug.Log("STEALTH KILL_1");
                player.transform.root.SendMessage("Damage", 25);
			}

            return;
		}

        if (player.transform.root.CompareTag("Player"))
        {
            // Level 1 deals 1 damage and any other level deals 5. The assignment inside the
            // argument also stores that value in iBulletHitVal.
            if (StaticVariables.iSelectedLevel == 1)
                player.transform.root.SendMessage("Damage", iBulletHitVal = 1);
            else
                player.transform.root.SendMessage("Damage", iBulletHitVal = 5);
        }



        #region bodyguard begin
        else if (player.GetComponentInParent<PlayerBehaviour>())
        {

            if (StaticVariables.iSelectedLevel == 1)
                player.GetComponentInParent<PlayerBehaviour>().Damage(iBulletHitVal = 1);
            else
                player.GetComponentInParent<PlayerBehaviour>().Damage(iBulletHitVal = 5);

        }
        #endregion
    }

    void OnCollisionEnter(Collision col)
    {
        ///Used for disable-collider
        gameObject.GetComponent<BoxCollider>().enabled = false;


        if (col.gameObject.tag == "Bone" || col.gameObject.tag == "Player")
        {
			// A hit on any part of a protected player (its root carries ProtectPlayerNavmeshHandler)
			// goes to that root's health.
			if (col.transform.root.gameObject.GetComponent<ProtectPlayerNavmeshHandler>())
                col.transform.root.gameObject.GetComponent<ProtectPlayerNavmeshHandler>().DeductHealth(iBulletHitVal);
            else
                BulletHitFunction(col.gameObject);
        }

        else if (col.gameObject.tag == "Cover")
        {
            // Cover damage counts only while its CoverScript has isEnabledUI set. That component
            // sits on the collider's parent.
            if (col.transform.parent.GetComponent<CoverScript>().isEnabledUI)
            {
                col.transform.parent.GetComponent<CoverScript>().f_CoverCurrentHealth -= iBulletHitVal;
            }
        }

		else if (col.gameObject.tag == "PlayerProtect")
		{
			if(col.gameObject.GetComponent<ProtectPlayerNavmeshHandler>())
                col.gameObject.GetComponent<ProtectPlayerNavmeshHandler>().DeductHealth(iBulletHitVal);
		}



        // Any tag outside Bone, PlayerProtect and Player, covers and scenery included, gets the
        // cover impact sound and effect. Character hits get blood.
        if (col.gameObject.tag != "Bone" && col.gameObject.tag != "PlayerProtect" && col.gameObject.tag !="Player")
        {
            if (SoundsHandler.Instance)
            {
                SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Impact_Cover);
            }
            
            hitEffect = Instantiate(CoverHitExplosion, this.transform.position, Quaternion.identity);

            if (hitEffect)
            {
                Destroy(hitEffect, 1);
            }
        }
        else
        {
            if (SoundsHandler.Instance)
            {
                SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Impact_Player);
            }
            hitEffect = Instantiate(bloodEffect, this.transform.position, Quaternion.identity);

            if (hitEffect)
            {
                Destroy(hitEffect, 1);
            }

        }
    

    // The bullet survives only when the hit object is named exactly "bullet", and its collider
    // stays disabled then.
    if (col.gameObject.name !="bullet"){
      Destroy(gameObject);  
        }



    }

}
