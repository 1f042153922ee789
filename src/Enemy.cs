/*
 * Base for NavMeshAgent enemies. FixedUpdate runs a state machine that starts a Roam coroutine on
 * entering Raom or Idle and stops it on entering Follow. Roam does not move the agent itself: it
 * broadcasts a random point through EnemyEventSystem.AIRoam with this entity's Id, and OnAIRaom
 * applies it only on a matching Id. OnDetect switches to Follow and raises PlayerSpotted, which
 * subclasses handle in OnSeeAEnemy. takeDamage splits each hit between health and armour, and at
 * zero health it spawns destoryFX and calls the OnDestory hook.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(UnityEngine.AI.NavMeshAgent))]
public class Enemy : Entity
{

    /// <summary>
    /// OnDetect, followUnil and subclasses write this field. stateMachine reacts only when it
    /// differs from lastState.
    /// </summary>
    public MainStates currentState = MainStates.Idle;
    [Range(1,10)]
    public float moveSpeed = 2;
    [Tooltip("when sees player braodcasts there posistion to all near by unity x units away")]
    public int sensorRange = 15;
    public bool isDestoryable = false;
    public int health;
    public int armor; 
    [Tooltip("% damage res"),Range(0,100)]
    public int damageRes;
    /// <summary>
    /// Half-width of the random roam square for Raom; ildDistane below is the same for Idle.
    /// </summary>
    public int raomDistance = 30;
    public int ildDistane = 30;

    //aniamtion timer for idle state and raom state
    [Tooltip("amount of time between each random distance set for raom and idle")]
    public float timeInterval = 3;
    public float agroDuration = 10; //duration agro takes to forgot player
    [Tooltip("whenever this object take damge spawn prefab FX")]
    public GameObject damageFX;
    [Tooltip("whenever this object on death spawn prefab FX")]
    public GameObject destoryFX;

    protected UnityEngine.AI.NavMeshAgent agent;
    protected Vector3 moveToPos;

    protected SensorToolkit.TriggerSensor triggerSensor;
    protected MeshCollider FOVCollider;

    protected GameObject PlayerRef;
    protected bool canFollow;

    protected MainStates lastState;
    /// <summary>
    /// Handle of the running Roam coroutine, kept so that entering Follow can stop it.
    /// </summary>
    Coroutine roaming;

    public enum MainStates
    {
        Raom,
        Idle,
        Follow
    }

    void Start()
    {
        //no state is entered yet, so the first step enters the starting one
        lastState = MainStates.Follow;
        triggerSensor = GetComponentInChildren<SensorToolkit.TriggerSensor>();
        FOVCollider = GetComponentInChildren<MeshCollider>();
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        agent.speed = moveSpeed;
        // Relies on EnemyEventSystem.current having been set by its Awake before this Start runs.
        EnemyEventSystem.current.OnPlayerSpotted += OnSeeAEnemy;
        EnemyEventSystem.current.OnAIRoam += OnAIRaom;
    }


    public void FixedUpdate()
    {
        stateMachine();
        LateFixedUpdate();
    }

    private void OnDestroy()
    {
        // Unsubscribing keeps the shared events from calling back into a destroyed enemy.
        EnemyEventSystem.current.OnPlayerSpotted -= OnSeeAEnemy;
        EnemyEventSystem.current.OnAIRoam -= OnAIRaom;
    }

    public void vision()
    {
        if (triggerSensor.DetectedObjects != null)
        {
           
            // Targets the first detected object and steers to it. Each call starts another
            // followUnil timer.
            PlayerRef = triggerSensor.DetectedObjects[0];
            agent.SetDestination(PlayerRef.transform.position);
            canFollow = true;
            StartCoroutine(followUnil());
        }
    }
    /// <summary>
    /// After agroDuration seconds it drops the target and sets Raom, which stateMachine acts on at
    /// the next physics step.
    /// </summary>
    IEnumerator followUnil()
    {
        yield return new WaitForSeconds(agroDuration);
        canFollow = false;
        PlayerRef = null;
        currentState = MainStates.Raom;
    }




    protected virtual void LateFixedUpdate()
    {

    }

    protected virtual void OnDestory()
    {

    }
    protected virtual void OnSeeAEnemy(Vector3 enemyPos, float alertRange)
    {

    }

    protected void OnAIRaom(Vector3 targetPos, int id)
    {
        // Every enemy receives every AIRoam broadcast. Ids come from Entity's counter, so only the
        // enemy that raised it moves.
        if (id == Id)
        {
            moveToPos = targetPos;
            agent.SetDestination(targetPos);
        }
    }




    public void OnDetect()
    {

        currentState = MainStates.Follow;
        // Setting Follow makes stateMachine stop roaming. Subscribers compare their distance to
        // the spotted position against sensorRange.
        EnemyEventSystem.current.PlayerSpotted(triggerSensor.DetectedObjects[0].transform.position, sensorRange);
    }

    #region main statemachine

    /// <summary>
    /// Acts only on transitions. A Roam that isn't stopped, for example on a Raom to Idle switch,
    /// ends at its next loop check after one more wait and broadcast.
    /// </summary>
    void stateMachine()
    {
        if (currentState != lastState)
        {
            switch (currentState)
            {
                case MainStates.Raom:

                    roaming = StartCoroutine(Roam(MainStates.Raom, raomDistance));
                    lastState = MainStates.Raom;
                    break;
                case MainStates.Idle:
                    
                    roaming = StartCoroutine(Roam(MainStates.Idle, ildDistane));
                    lastState = MainStates.Idle;
                    break;
                case MainStates.Follow:
                    if (roaming != null)
                        StopCoroutine(roaming);
                    lastState = MainStates.Follow;
                    break;
                default:
                    break;
            }

        }
    }

    IEnumerator Roam(MainStates breakWhenhanged, float distance)
    {

        while (currentState == breakWhenhanged)
        {
            // The int overload of Random.Range excludes the max, so it returns -1 or 0. With the
            // default 3 the wait is 2 or 3 seconds.
            yield return new WaitForSeconds(timeInterval + UnityEngine.Random.Range(-1,1) );
            // The float Range is inclusive. With a distance of 30 the point lies in a 60 by 60
            // square around the current position, at the same height.
            var pos = transform.position + new Vector3(UnityEngine.Random.Range(-distance, distance), 0, UnityEngine.Random.Range(-distance, distance));
            EnemyEventSystem.current.AIRoam(pos,Id);
        }

    }
    #endregion

    #region Damage FX and destory FX
    public override void DamageFX(Vector3 pos, Vector3 rot)
    {
        // The effect is placed at the hit point with an Euler rotation, and it is only scheduled
        // for removal after 2 s while this object is active.
        GameObject FX = Instantiate(damageFX);
        FX.transform.position = pos;
        FX.transform.rotation = Quaternion.Euler(rot);
        if (gameObject.activeSelf == true)
        {
            Destroy(FX, 2f);
        }
    }

    

    /// <summary>
    /// Does nothing unless isDestoryable is set. With armor and health both above 1, amount 20, pen
    /// 25 and damageRes 10: health loses 5, and armour loses max(0, 15 - 2) = 13. Otherwise health
    /// takes the full amount.
    /// </summary>
    public override void takeDamage(int amount, int armourPenPercent)
    {
        if (isDestoryable)
        {
            int armouredDamage; 
            if (health > 0)
            {
                if (armor > 1 && health > 1)
                {
                    //lowers health based on take health based about num
                    armouredDamage = (int)(amount * (armourPenPercent / 100f));
                    health -= armouredDamage;
                    //lowers armor  based about armorPenPercent
                    armor -= Mathf.Max(0, (amount - armouredDamage) - (int)(amount * (damageRes / 100f)));
                }
                else
                {//lowers health based on take health based about num
                    health -= amount;
                }
            }
            if (health <= 0)
            {

                //destroyed once
                isDestoryable = false;
                // The death effect spawns at this object's position, is removed after 2 s, and the
                // MeshRenderer is hidden only if one exists.
                GameObject FX = Instantiate(destoryFX);
                FX.transform.position = this.gameObject.transform.position;
                Destroy(FX, 2f);
                if (gameObject.GetComponent<MeshRenderer>()!= null)
                {
                    gameObject.GetComponent<MeshRenderer>().enabled  = false;
                }
                // The base hook is empty. HandMonster and Scout destroy the object here.
                OnDestory();
            }
        }

    }

    #endregion



}
