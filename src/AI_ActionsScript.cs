using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the shooting enemies (AI_RobotScript): guns, target, bullet and life bar set on the prefab.
/// </summary>
public abstract class AI_ActionsScript : MonoBehaviour
{
    public Transform[] GunPoint;
    public Transform T_aiTarget;
    public GameObject _goBulletPrefab;
    public GameObject _DroneExplossion;
    public float pmfBulletSpeed;
    public int miShootingFreaquency = 3;
    public Image ImLifeBar;
    public GameObject LifeBar_Canvas;

    public abstract IEnumerator ShootingFreaquency(float mDelay);

    public abstract void TriggerPress();

    public abstract void OnUpdateHealthCount();
}
