/*
 * Drives a boss robot that walks between waypoints and fires at the object named "PlayerLookAt".
 * After a start delay it keeps picking a random RobotPath waypoint for its NavMeshAgent. While it
 * stands at a waypoint, Update sets the shoot flag, plays the fire animation and turns it toward
 * the target, and a self-restarting coroutine fires from up to two gun points. The robot takes no
 * damage and cannot die while GunPointList still holds entries. Once that list is empty, hits
 * lower mfCurrrentLife, and DestroyingGun scatters the parts, grants rewards and later takes the
 * robot off AI_managerScripts' list of live enemies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class AI_RobotScript : AI_ActionsScript {

    private NavMeshAgent agent;

   

    /// <summary>
    /// Gates movement, firing and destruction. It is set true on enable and false only in
    /// DestroyingGun.
    /// </summary>
    private bool mbAlive;

    /// <summary>
    /// Guns still attached. OnEnable fills it from the inherited GunPoint array, and only the first
    /// two entries ever fire.
    /// </summary>
    public List<Transform> GunPointList;

    private Animator anim_Character;


    [HideInInspector]
    public float mfLifeTIme;

    public List<Transform> RobotPath = new List<Transform>(); ///Used to the target points

    public GameObject leftSideEffect;
    public GameObject RightSideEffect;

    /// <summary>
    /// Record which animation was last applied, so each animator parameter changes only on a switch
    /// and not every frame.
    /// </summary>
    bool mbwalk, mbIdle;

    private GameObject NewBullet;
    private GameObject NewBullet2;

    private int bulletNO;
    public float fDelayToStart = 5;
    bool mbShoot;
    bool mbFiring;
    /// <summary>
    /// Counts shooting ticks while mbShoot holds. A volley fires on every miShootingFreaquency-th
    /// tick.
    /// </summary>
    int miBulletNo = 0;

    public GameObject _bulletSpark;
    private GameObject bulletsparkExf;

   /// <summary>
   /// Separate from mbAlive: lethal damage clears this public flag, while movement, firing and
   /// destruction check mbAlive.
   /// </summary>
   [HideInInspector] public bool mbalive;
    public float mfCurrrentLife;

    public GameObject[] RobotParts;

    void OnEnable() {

        agent = GetComponent<NavMeshAgent>();
        mbAlive = true;
        mbFiring = false;
        T_aiTarget = GameObject.Find("PlayerLookAt").transform;
        anim_Character = gameObject.GetComponent<Animator>();

        for (int i = 0; i < GunPoint.Length; i++)
        {
            GunPointList.Add(GunPoint[i]);
        }

        print(mfCurrrentLife + " my life ");

        // fDelayToStart is both the wait before the first move and the period of every later
        // waypoint check.
        StartCoroutine(MoveBossDelay(fDelayToStart));
    }

    public IEnumerator MoveBossDelay(float delay) {

        yield return new WaitForSeconds(delay);

        // A new destination is chosen only once the agent has reached its current one, so the
        // robot finishes each leg before picking the next.
        if(agent.remainingDistance <= agent.stoppingDistance)
        {
            // The int overload of Random.Range excludes the upper bound, so any index from 0 to
            // Count-1 can come up, including the current waypoint again. An empty RobotPath throws
            // here.
            SettargetPosition(RobotPath[Random.Range(0,RobotPath.Count)]);
            // The firing loop starts on the first arrival only; it restarts itself while mbAlive
            // holds, and disabling the object ends it, so OnEnable clears mbFiring.
            if (!mbFiring)
            {
                mbFiring = true;
                StartCoroutine(ShootingFreaquency(0.3f));
            }
        }

        // Restarts itself with the same delay whatever the alive state. It ends only when the
        // object is disabled or destroyed.
        StartCoroutine(MoveBossDelay(delay));
    }

    //To Set the Target Position
    void SettargetPosition(Transform Obj)
    {
        if (gameObject != null)
        {
            agent.destination = Obj.position;
        }
    }


    // Update is called once per frame
    void Update()
    {

        // The agent is halted whenever the popup state is not InGame, and also after death, so
        // pause screens freeze movement.
        if (StaticVariables.mPopUpState != ePOPUP_STATE.InGame)
        {
            agent.Stop();
        }
        else
        {
            if (mbAlive == true)
            {
                agent.Resume();
            }
            else
            {
                agent.Stop();
            }
        }
        // While paused, the animation, aiming and mbShoot are left as they were.
        if (StaticVariables.mPopUpState != ePOPUP_STATE.InGame)
        {
            return;
        }

      

        // This is the same arrival test MoveBossDelay uses: standing at a waypoint means firing,
        // and moving means walking without fire.
        if (agent.remainingDistance<=agent.stoppingDistance)
        {

            mbShoot=true;
            ChangeAnimation();
            SmoothLooAtrotation();
        }

        else{

            mbShoot=false;
            ChangeAnimationTowalk();
        }

    

    }

    void SmoothLooAtrotation()
    {

        Vector3 LookDir = T_aiTarget.position - gameObject.transform.position;
        // Flattening the direction keeps the body upright while it turns toward the target. The
        // 10 * deltaTime factor gives a fast but frame-rate-scaled turn.
        LookDir.y = 0;
        Quaternion Look = Quaternion.LookRotation(LookDir);
        transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Look, 10 * Time.deltaTime);
    }


    //Animation-Idle-Enemy
    public void ChangeAnimation()
    {
        // mbIdle blocks repeats, so the Fire bool is set once per stop rather than every frame.
        if (mbIdle == false)
        {
            anim_Character.SetBool("Fire", true);
            mbIdle = true;
            mbwalk = false;
        }
    }

    public void ChangeAnimationTowalk()
    {

        if (mbwalk == false)
        {
            // Walk is a trigger, so setting it only on the switch from firing keeps it from being
            // queued again each frame.
            anim_Character.SetTrigger("Walk");
            anim_Character.SetBool("Fire", false);
            mbIdle = false;
            mbwalk = true;
        }

    }





    //To Call-ShootingFreaquency
    public override IEnumerator ShootingFreaquency(float mDelay)
    {

        // When not in game, this waits just one frame and then carries on.
        if (StaticVariables.mPopUpState != ePOPUP_STATE.InGame)
        {
            yield return null;
        }

        yield return new WaitForSeconds(mDelay);

        if (mbShoot)
        {

            miBulletNo++;

            // Example: with miShootingFreaquency 3 and the 0.3 s delay, volleys leave on ticks 3,
            // 6 and 9, so about every 0.9 s while stopped. A value of zero would make the modulo
            // throw.
            if (miBulletNo % miShootingFreaquency == 0)
            {
                // One offset per volley is added equally to x, y and z. It shifts the aim point
                // along a diagonal by up to one unit, so shots spread around the target.
                float randomConst = UnityEngine.Random.Range(-1.0f, 1.0f);
				if (GunPointList.Count!=0)
				{

                    NewBullet = Instantiate(_goBulletPrefab, GunPointList[0].transform.position, Quaternion.identity);

                    bulletsparkExf = Instantiate(_bulletSpark, GunPointList[0].transform.position, Quaternion.identity);


                    bulletsparkExf.GetComponent<ParticleSystem>().Play();
                    Destroy(bulletsparkExf, 0.3f);

                    Vector3 Pos = new Vector3(T_aiTarget.position.x + randomConst, T_aiTarget.position.y + randomConst, T_aiTarget.position.z + randomConst);

                    // The normalized direction times pmfBulletSpeed is applied once as a force at
                    // spawn. Each bullet is removed after 1 s whether or not it hits.
                    NewBullet.GetComponent<Rigidbody>().AddForce((Pos - GunPointList[0].transform.position).normalized * pmfBulletSpeed);

                    Destroy(NewBullet, 1f);

				}

				// The second gun fires in the same volley, aimed from its own position at the same
				// offset point.
				if(GunPointList.Count>1)
				{
                    NewBullet2 = Instantiate(_goBulletPrefab, GunPointList[1].transform.position, Quaternion.identity);

                    bulletsparkExf = Instantiate(_bulletSpark, GunPointList[1].transform.position, Quaternion.identity);

                    bulletsparkExf.GetComponent<ParticleSystem>().Play();
                    Destroy(bulletsparkExf, 0.3f);

                    Vector3 Pos1 = new Vector3(T_aiTarget.position.x + randomConst, T_aiTarget.position.y + randomConst, T_aiTarget.position.z + randomConst);

                    NewBullet2.GetComponent<Rigidbody>().AddForce((Pos1 - GunPointList[1].transform.position).normalized * pmfBulletSpeed);

                    Destroy(NewBullet2, 1f);
				}


            }

        }

        // Keeps firing by restarting itself until DestroyingGun sets mbAlive to false.
        if (mbAlive == true)
        {

            StartCoroutine(ShootingFreaquency(mDelay));
        }

    }


    //To Call-TriggerPress
    public override void TriggerPress()
    {

        // A trigger press only matters through DestroyingGun, which ignores the call while guns
        // remain.
        DestroyingGun();
    }

    /// <summary>
    ////Used to the Destroy-AI-Enemy
    /// </summary>
    public void DestroyingGun() {

        // The robot can only be destroyed once GunPointList is empty, and only once. While guns
        // remain, calls from TriggerPress or health loss do nothing.
        if ( GunPointList.Count == 0 && mbAlive ) {
            mbAlive = false;
            agent.Stop();
            // The 3 s delay gives the parts time to fly apart and the explosion time to play
            // before the object is removed.
            Destroy(gameObject, 3.0f);
            BlastingEffect();
            // Clearing mbAlive above keeps hits during the 3 s before Destroy from granting the
            // score, star reward and explosion again.
            InGameUIManager.Instance.UpdateScoreForLevel(3500);

            if (StarRewardsManager.Instance)
            {
                StarRewardsManager.Instance.OnKillEnemy();
            }

            GameObject missileExplosion = Instantiate(_DroneExplossion, transform.position + new Vector3(0, 2, 0), Quaternion.identity);

            Destroy(missileExplosion, 1f);

            // Removal from the manager's list waits half a second. Once that list is empty,
            // AI_managerScripts tells LevelManager that all enemies are killed.
            Invoke("DelayForGameOver", 0.5f);
        }
    }

    private void DelayForGameOver()
    {
        AI_managerScripts.Instance.AI_CharactersList.Remove(gameObject);
    }




    public override void OnUpdateHealthCount() //bullets are hitting 
	{

        mfCurrrentLife -= StaticVariables.i_Assault_BulletDamage;
        // Example: with mfLifeTIme 1000 (life level 2), mfCurrrentLife 1000 and 50 damage per hit,
        // the bar reads 0.95 after one hit. The robot counts as dead once the ratio drops below
        // 0.001, negative life included.
        float normalizedHealth = (mfCurrrentLife / mfLifeTIme);
        ImLifeBar.fillAmount = normalizedHealth;

        if (normalizedHealth < 0.001f)
        {
            mbalive = false;
            // DestroyingGun still does nothing while GunPointList has entries.
            DestroyingGun();
        }

        CheckForCanvas();
    }


    private void CheckForCanvas() {

        // Hides the bar once life is zero or below. The null check lets robots without a bar
        // canvas pass.
        if (mfCurrrentLife <= 0 && LifeBar_Canvas != null) {

            LifeBar_Canvas.SetActive(false);
        }
        
    }

    public void RobortLifeReduce() {

        // Damage is ignored until every gun is gone, which gives the fight two stages: the guns
        // first, then the body.
        if(GunPointList.Count == 0) {
            OnUpdateHealthCount();
        }

    }

    void BlastingEffect() {
        print(" blasting effect");
		// Each part needs a Rigidbody. Turning off kinematic mode hands the part to physics, and a
		// random impulse force and spin scatter it.
		for (int i = 0; i < RobotParts.Length; i++)
		{

            RobotParts[i].GetComponent<Rigidbody>().isKinematic = false;
            RobotParts[i].gameObject.GetComponent<Rigidbody>().AddForce(Random.Range(2, -2), 0, Random.Range(2, -2), ForceMode.Impulse);
            RobotParts[i].gameObject.GetComponent<Rigidbody>().AddTorque(Random.Range(5, -5), Random.Range(5, -5), Random.Range(5, -5), ForceMode.Impulse);
        }
    }
}
