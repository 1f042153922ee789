/*
 * Enemy that switches to Follow toward a PlayerSpotted position within its alertRange, chases its
 * target every physics step while canFollow is set, and destroys its object when killed.
 */
using UnityEngine;

public class Scout : Enemy
{
    protected override void OnDestory()
    {
        base.OnDestory();
        Destroy(this.gameObject);
    }

    protected override void OnSeeAEnemy(Vector3 enemyPos, float alertRange)
    {
        base.OnSeeAEnemy(enemyPos, alertRange);
        if (Vector3.Distance(transform.position, enemyPos) <= alertRange)
        {
            currentState = MainStates.Follow;
            agent.SetDestination(enemyPos);
        }
    }

    protected override void LateFixedUpdate()
    {

        if (canFollow)
        {
            agent.SetDestination(PlayerRef.transform.position);
        }
    }
}
