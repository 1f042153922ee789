/*
 * Spawns copies of one prefab at this object's position and rotation: numUnits of them, each after
 * waiting spawnInterval seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject listOfentities;
    public float spawnInterval;
    public int numUnits;
    void Start()
    { 
        StartCoroutine(timer(spawnInterval, numUnits));
    }


    IEnumerator timer(float seconds,int interations)
    {
        // Zero or negative numUnits spawns nothing. The first spawn waits one interval, so 3 units
        // at 2 s arrive at 2, 4 and 6 s.
        for(int i = 0; i < interations; i++)
        {
            yield return new WaitForSeconds(seconds);
            Instantiate(listOfentities, gameObject.transform.position, transform.rotation);
        }
    }


}
