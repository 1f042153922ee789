/*
 * Enemy that drives its Animator through string states. Update chooses IDLE or WALK from agent
 * motion. The trigger callbacks set ATTACK while the player is within stopping distance plus 0.2,
 * and AttackDamage hurts the player only if it is still in reach. While canFollow, each physics
 * step re-targets the player. A PlayerSpotted broadcast within alertRange switches it to Follow
 * toward the reported position.
 */
using UnityEngine;

public class HandMonster : Enemy
{
    private string state = "null";
    Animator anim;
    private float randomScale;
    public int attackSpeed;
    private int currentSpeed;
    public int damage;
    public int ArmorPen;

    void Awake()
    {
        // The transform argument fills the includeInactive flag and converts to true, so inactive
        // children are searched as well.
        anim = GetComponentInChildren<Animator>(transform);

        // Each instance gets a uniform scale between 0.08 and 0.10 on its animated child.
        randomScale = Random.Range(0.08f, 0.10f);
        anim.transform.localScale = new Vector3(randomScale, randomScale, randomScale);
    }

    protected override void LateFixedUpdate()
    {
        base.LateFixedUpdate();
        if (canFollow)
        {
            agent.SetDestination(PlayerRef.transform.position);
        }
    }
    #region aggro stuff
    void Update()
    {
        AnimState();
        // "null" is the starting value and means no clip has been chosen yet.
        if (state != "null")
        {
            anim.Play(state);
        } 
    }


    private void AnimState()
    {
        // IDLE needs both a stopped agent and no target. WALK replaces only states other than WALK
        // and ATTACK, so ATTACK stays until the trigger callbacks change it.
        if (agent.velocity.magnitude == 0 && PlayerRef == null)
        {
            state = "IDLE";
            Debug.Log("idle playing");
            return;
        }
        else if (agent.remainingDistance >= 0.3f  && state != "WALK" && state != "ATTACK" )
        {
            
            state = "WALK";
        }
    }


    #endregion

    #region reworked aggro
    private void OnTriggerStay(Collider other)
    {
        Debug.Log("i hit somthing" );
        //chases player
        if (other.GetComponent<Player>() != null)
        {
            
            // Any Player staying in the trigger becomes the target.
            PlayerRef = other.GetComponent<Player>().gameObject;
            //within the reach of AttackDamage
            if (Vector3.Distance(PlayerRef.transform.position, transform.position) <= agent.stoppingDistance + 0.2f)
            {
                state = "ATTACK";
            }
            else if (state == "ATTACK")
            {
                //out of reach again, so it chases
                state = "WALK";
            }
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        //chases player
        if (other.GetComponent<Player>() != null)
        {
            
            PlayerRef = other.GetComponent<Player>().gameObject;
            // Entering sets ATTACK at any distance. The next OnTriggerStay drops it to WALK if the
            // player is out of reach.
            state = "ATTACK";
        }
    }
    // chanced loss aggro a la minecraft
    private void OnTriggerExit(Collider other)
    {
        // Any collider leaving resets the state to IDLE, and PlayerRef is kept.
        state = "IDLE";
    }

    public void AttackDamage()
    {
        // Reached through HandMonsterDamageRef.DealDamage. Reach is checked again here, so a swing
        // that lands after the player has stepped away deals nothing.
        if(PlayerRef != null && Vector3.Distance(PlayerRef.transform.position, transform.position) <= agent.stoppingDistance + 0.2f)
        {
            var player = PlayerRef.GetComponent<Player>();
            // The effect is placed at moveToPos, the last roam destination, rather than at the
            // player.
            player.DamageFX(moveToPos, Vector3.zero);
            player.takeDamage(damage, ArmorPen);
        }
        
    }
    #endregion
    protected override void OnDestory()
    {
        base.OnDestory();
        Debug.Log("UNIT DEAD");

        // The base hook is empty, so this Destroy is what removes the monster.
        Destroy(this.gameObject);
    }



    protected override void OnSeeAEnemy(Vector3 enemyPos, float alertRange)
    {
        base.OnSeeAEnemy(enemyPos, alertRange);
        // Reacts only when the spotted position lies within alertRange of this monster.
        if (Vector3.Distance( transform.position, enemyPos) <= alertRange)
        {
            currentState = MainStates.Follow;
            agent.SetDestination(enemyPos);
        }
    }

}
