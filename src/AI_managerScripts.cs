/*
 * Spawns every kind of enemy for a level and tracks which ones are still alive. Each Create method
 * instantiates a prefab, adds it to AI_CharactersList and names it with the running
 * createdPlayerCount. It then gives the type's component its path, delay and life, and marks that
 * a spawn happened. Dead enemies leave the list; AI_RobotScript, for example, removes itself in
 * DelayForGameOver. Update reports to LevelManager once the list empties after a spawn, and the
 * static Instance is null while this component is disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class AI_managerScripts : MonoBehaviour
{

    public static AI_managerScripts Instance;

    /// <summary>
    /// Running spawn count used in names. It resets to zero when all enemies are gone, so names
    /// repeat in a later wave.
    /// </summary>
    public int createdPlayerCount;

    [Space]
    [Header("AI_ListComponent")]
    public List<GameObject> AI_CharactersList;

    /// <summary>
    /// Set by every spawn and cleared after reporting, so OnAllAIKilled fires once per emptied wave
    /// and never before the first spawn.
    /// </summary>
    bool isCallLevelManager;

    private void OnEnable()
    {
        Instance = this;
    }

    private void OnDisable()
    {
        // Cleared on disable, so callers reaching this through Instance find null instead of a
        // disabled manager.
        Instance = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Example: three spawns, then three removals. On the first frame with an empty list,
        // LevelManager is told once, and later empty frames do nothing until another spawn.
        if (AI_CharactersList.Count==0 && isCallLevelManager)
        {
            isCallLevelManager = false;
            createdPlayerCount = 0;
            LevelManager.Instance.OnAllAIKilled();
        }
    }

    //To-Be Called-AI-Created Function
    public void CreateAIFunction(GameObject AIPrefab, Transform _stPos, Transform coverPoint,int AiLevel, AICoverState eCoverState)
    {

        // Soldiers spawn unrotated and are then scaled by 1.2.
        GameObject newplayer = Instantiate(AIPrefab, _stPos.position, Quaternion.identity);
		AI_CharactersList.Add(newplayer);
        newplayer.transform.localScale = Vector3.one * 1.2f;

        newplayer.name = "AI_Soldier" + createdPlayerCount;
        // The level is both stored on the soldier and shown on its own text label.
        newplayer.GetComponent<AI_BehaviuorScript>().mi_AILevel = AiLevel;
        newplayer.GetComponent<AI_BehaviuorScript>().txt_AILevel.text = "" + AiLevel;
        newplayer.GetComponent<AI_BehaviuorScript>()._Maicoverstate = eCoverState;
        // The alert coroutine runs on this manager, with a random 0.5 to 2 s delay so soldiers
        // don't react in unison. Deactivating the manager's GameObject stops it.
        StartCoroutine( newplayer.GetComponent<AI_BehaviuorScript>().DelayOnAlert(Random.Range(0.5f,2f), coverPoint));
        createdPlayerCount++;
        isCallLevelManager = true;


    }

    public void CreateDroneAIFunction(GameObject AIPrefab, Transform _stPos, Transform _endPoint, int AiLevel,float delayToStartMovement)
    {
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position, Quaternion.identity);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "Drone" + createdPlayerCount;
        newPlayer.GetComponent<DroneScript>().mi_AILevel = AiLevel;
        // Drone life is 100 per level; for example, level 3 gives 300.
        newPlayer.GetComponent<DroneScript>().mfLifeTIme = 100 * AiLevel;

        newPlayer.GetComponent<DroneScript>().mtStartPos = _stPos;
        newPlayer.GetComponent<DroneScript>().mtEndpos = _endPoint;

        StartCoroutine(newPlayer.GetComponent<DroneScript>().DelayOnAlert(delayToStartMovement));

        createdPlayerCount++;
        isCallLevelManager = true;
    }

    public void CreatePatrollingAI(GameObject AIPrefab, Transform _stPos,Transform _endPoint, float delayToStartMovement)
    {
        // Patrollers spawn unrotated. Their delay is stored for their own script rather than
        // started as a coroutine here.
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position, Quaternion.identity);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "AIPatrolling_" + createdPlayerCount;
        newPlayer.GetComponent<AI_PatrollingScript>().mtStartPos = _stPos.transform;
        newPlayer.GetComponent<AI_PatrollingScript>().mtEndPos = _endPoint.transform;
        newPlayer.GetComponent<AI_PatrollingScript>().mfPatrollingDelay = delayToStartMovement;

        createdPlayerCount++;
        isCallLevelManager = true;
    }

    public void CreateTruck(GameObject AIPrefab, Transform _stPos, Transform _endPoint, float delayToStartMovement)
    {
        // Vehicles take the start point's rotation, unlike soldiers.
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position, _stPos.rotation);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "AITruck_" + createdPlayerCount;

        List<Transform> _pointList = new List<Transform>();

        // Each child of _endPoint becomes a waypoint, in sibling order.
        for (int i = 0; i < _endPoint.childCount; i++)
        {
            _pointList.Add(_endPoint.GetChild(i));
        }

        newPlayer.GetComponent<JeepMovement_Script>().m_TargetList = _pointList;
        newPlayer.GetComponent<JeepMovement_Script>().f_StartDelay = delayToStartMovement;

        createdPlayerCount++;
        isCallLevelManager = true;
    }

    /// <summary>
    /// Works the same as CreateTruck apart from the name prefix.
    /// </summary>
    public void CreateJeep(GameObject AIPrefab, Transform _stPos, Transform _endPoint, float delayToStartMovement)
    {
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position, _stPos.rotation);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "AIJeep_" + createdPlayerCount;

        List<Transform> _pointList = new List<Transform>();

        for (int i = 0; i < _endPoint.childCount; i++)
        {
            _pointList.Add(_endPoint.GetChild(i));
        }

        newPlayer.GetComponent<JeepMovement_Script>().m_TargetList = _pointList;
        newPlayer.GetComponent<JeepMovement_Script>().f_StartDelay = delayToStartMovement;

        createdPlayerCount++;
        isCallLevelManager = true;
    }

    public void CreateJeepMoveShoot(GameObject AIPrefab, Transform _stPos, Transform _endPoint, float delayToStartMovement,int level)
    {
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position, _stPos.rotation);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "AIJeep_" + createdPlayerCount;

        List<Transform> _pointList = new List<Transform>();

        for (int i = 0; i < _endPoint.childCount; i++)
        {
            _pointList.Add(_endPoint.GetChild(i));
        }

        newPlayer.GetComponent<JeepMovement_Script>().m_TargetList = _pointList;
        newPlayer.GetComponent<JeepMovement_Script>().f_StartDelay = delayToStartMovement;

        // The shooter component is looked up on the vehicle's first child, so the prefab must keep
        // it there. Its level is set before SetAiConfigurationFunction is called.
        newPlayer.transform.GetChild(0).gameObject.GetComponent<AI_JeepArmy>() .mi_AILevel = level;
        newPlayer.transform.GetChild(0).gameObject.GetComponent<AI_JeepArmy>().SetAiConfigurationFunction();

        createdPlayerCount++;
        isCallLevelManager = true;
    }

    public void CreateJeepTrain(GameObject AIPrefab, Transform _stPos, Transform _endPoint, float delayToStartMovement, int level)
    {
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position , _stPos.rotation);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "AIJeep_" + createdPlayerCount;

        List<Transform> _pointList = new List<Transform>();
        // Unlike the other vehicles, _endPoint itself is the only target, not its children.
        _pointList.Add(_endPoint);

        newPlayer.GetComponent<JeepMovement_Script>().m_TargetList = _pointList;
        newPlayer.GetComponent<JeepMovement_Script>().f_StartDelay = delayToStartMovement;

        newPlayer.transform.GetChild(0).gameObject.GetComponent<AI_JeepArmy>().mi_AILevel = level;
        newPlayer.transform.GetChild(0).gameObject.GetComponent<AI_JeepArmy>().SetAiConfigurationFunction();

        createdPlayerCount++;
        isCallLevelManager = true;
    }

    public void CreateAIBossRobot(GameObject AIPrefab, Transform _stPos, Transform _endPointParent, float delayToStartMovement, int lifeLevel)
    {
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position, _stPos.rotation);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "AIPlayer_Boss_Robot_" + createdPlayerCount;

        List<Transform> _pointList = new List<Transform>();

        for (int i = 0; i < _endPointParent.childCount; i++)
        {
            _pointList.Add(_endPointParent.GetChild(i));
        }

        // AI_RobotScript reads RobotPath only after its start delay, so setting it after
        // Instantiate is still in time.
        newPlayer.GetComponent<AI_RobotScript>().RobotPath = _pointList;        newPlayer.GetComponent<AI_RobotScript>().fDelayToStart = delayToStartMovement;

        print(lifeLevel);
        // Bosses get 500 life per level; for example, level 2 gives 1000, which becomes the
        // robot's health-bar maximum.
        newPlayer.GetComponent<AI_RobotScript>().mfLifeTIme = lifeLevel * 500;

        createdPlayerCount++;
        isCallLevelManager = true;
    }

    public void CreateAIBossHuman(GameObject AIPrefab, Transform _stPos, Transform _endPointParent, float delayToStartMovement, int lifeLevel)
    {
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position, _stPos.rotation);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "AIPlayer_Boss_Human_" + createdPlayerCount;

        List<Transform> _pointList = new List<Transform>();

        for (int i = 0; i < _endPointParent.childCount; i++)
        {
            _pointList.Add(_endPointParent.GetChild(i));
        }

        newPlayer.GetComponent<AI_BossScript>().BossPath = _pointList;
        newPlayer.GetComponent<AI_BossScript>().fDelayToStart = delayToStartMovement;

        newPlayer.GetComponent<AI_BossScript>().mfLifeTIme = lifeLevel * 500;

        createdPlayerCount++;
        isCallLevelManager = true;
    }

    public void CreateAIHelicopter(GameObject AIPrefab, Transform _stPos, Transform _endPoint, float delayToStartMovement, int lifeLevel)
    {
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position, _stPos.rotation);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "AIPlayer_Helicopter_" + createdPlayerCount;

        newPlayer.GetComponent<ChopperScript>().mtStartPos = _stPos;
        newPlayer.GetComponent<ChopperScript>().mtEndpos = _endPoint;
        newPlayer.GetComponent<ChopperScript>().fDelayToStart = delayToStartMovement;
        // Helicopters get 125 life per level.
        newPlayer.GetComponent<ChopperScript>().m_fLife = lifeLevel * 125;

        createdPlayerCount++;
        isCallLevelManager = true;
    }

    public void CreateAIHelicopterBoss(GameObject AIPrefab, Transform _stPos, Transform _endPoint, float delayToStartMovement, int lifeLevel)
    {
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position, _stPos.rotation);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "AIPlayer_Boss_Helicopter_" + createdPlayerCount;

        List<Transform> _pointList = new List<Transform>();

        for (int i = 0; i < _endPoint.childCount; i++)
        {
            _pointList.Add(_endPoint.GetChild(i));
        }

        newPlayer.GetComponent<testFlight>().FLightPath = _pointList;
        // The flight coroutine runs on this manager, not on the helicopter, and waits the movement
        // delay.
        StartCoroutine(newPlayer.GetComponent<testFlight>().NextPontCheck(delayToStartMovement));
        // The helicopter boss gets 100 life per level.
        newPlayer.GetComponent<testFlight>().mfLifeTIme = lifeLevel * 100;

        createdPlayerCount++;
        isCallLevelManager = true;
    }

    public void CreateAIBodyGuard(GameObject AIPrefab, Transform _stPos, Transform _endPointParent, float delayToStartMovement, int lifeLevel)
    {
        GameObject newPlayer = Instantiate(AIPrefab, _stPos.position, Quaternion.identity);
        AI_CharactersList.Add(newPlayer);

        newPlayer.name = "AIPlayer_Boss_BodyGuard_" + createdPlayerCount;

        List<Transform> _pointList = new List<Transform>();

        for (int i = 0; i < _endPointParent.childCount; i++)
        {
            _pointList.Add(_endPointParent.GetChild(i));
        }

        newPlayer.GetComponent<BossGuardScript>()._myPath = _pointList;
        newPlayer.GetComponent<BossGuardScript>().fDelayToStart = delayToStartMovement;

        createdPlayerCount++;
        isCallLevelManager = true;


        bool left = false;

        for (int i = 0; i < 4; i++)
        {
            // Guards are not added to AI_CharactersList, so they don't hold back the all-killed
            // report.
            GameObject newPlayer1 = Instantiate(LevelManager.Instance.BodyGurad_AI_Prefab, _stPos.position, Quaternion.identity);

            // Each guard is named by its index in the boss's guard list.
            newPlayer1.name = "AIPlayer_Boss_BodyGuard_" + newPlayer.GetComponent<BossGuardScript>().myGuards.Count;

            newPlayer.GetComponent<BossGuardScript>().myGuards.Add(newPlayer1);

            newPlayer1.GetComponent<AI_BodyguardScript>().SideLeft = left;


            // The first two guards flank the boss's start point and walk to the path's first
            // child. The last two stand at its second child, facing the way it does, and walk to
            // its third, so the path parent needs at least three children.
            if (newPlayer.GetComponent<BossGuardScript>().myGuards.Count <= 2)
            {
                if (left)
                {
                    // Guards spawn unrotated, so right here is world +X: guard 1 stands one unit
                    // toward +X of the start, and guard 2 one unit toward -X.
                    newPlayer1.transform.position = _stPos.position - newPlayer1.transform.right * 1;
                }
                else
                {
                    newPlayer1.transform.position = _stPos.position + newPlayer1.transform.right * 1;
                }

                newPlayer1.GetComponent<AI_BodyguardScript>().StartPOs = _stPos;
                newPlayer1.GetComponent<AI_BodyguardScript>().EndPOs = _endPointParent.GetChild(0);
            }
            else
            {
                if (left)
                {
                    newPlayer1.transform.position = _endPointParent.GetChild(1).position + newPlayer1.transform.right * 1;
                }
                else
                {
                    newPlayer1.transform.position = _endPointParent.GetChild(1).position - newPlayer1.transform.right * 1;
                }

                // Rotation is applied after placement, so the offset above is still along world X:
                // guard 3 sits toward -X of the second point, and guard 4 toward +X.
                newPlayer1.transform.rotation = _endPointParent.GetChild(1).rotation;

                newPlayer1.GetComponent<AI_BodyguardScript>().StartPOs = _endPointParent.GetChild(1);
                newPlayer1.GetComponent<AI_BodyguardScript>().EndPOs = _endPointParent.GetChild(2);

            }

            // An odd count after this add sends the next guard left, so guards 1 to 4 get SideLeft
            // false, true, false, true.
            if (newPlayer.GetComponent<BossGuardScript>().myGuards.Count %2 !=0)
            {
                left = true;
            }

            else
            {
                left = false;
            }


            
        }
    }





}
