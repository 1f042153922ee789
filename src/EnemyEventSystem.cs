/*
 * Static hub for enemy messages. AIRoam and PlayerSpotted invoke their events on all subscribers
 * and do nothing when there are none. current is the last instance to run Awake.
 */
using UnityEngine;

public class EnemyEventSystem : MonoBehaviour
{
    public static EnemyEventSystem current;

    void Awake()
    {
        current = this;
    }

    public void AIRoam(Vector3 targetPos, int Id)
    {
        if (OnAIRoam != null)
        {
            OnAIRoam(targetPos,Id);
        }
    }

    public void PlayerSpotted(Vector3 playerPos, float alertRange)
    {
        if (OnPlayerSpotted != null)
        {
            OnPlayerSpotted(playerPos, alertRange);
        }
    }

    public event System.Action<Vector3, float> OnPlayerSpotted;
    public event System.Action<Vector3, int> OnAIRoam;
}
