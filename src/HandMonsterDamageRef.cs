using Leviathan;
using UnityEngine;

//this script is used for ref to stuff
//you could take thsi out and jsut use the public void functions in the HandMonster.cs



public class HandMonsterDamageRef : MonoBehaviour
{
    HandMonster agent;
    void Start()
    {
        agent = Find.FindInParent<HandMonster>(transform);
    }


    public void DealDamage()
    {
        agent.AttackDamage();
    }


}
