/*
 * Each fixed step holds keepAtZero at its parent's origin with no rotation, and puts this object
 * at the bottom of the CharacterController capsule, which follows height changes.
 */
using UnityEngine;

public class FeetLeveler : MonoBehaviour
{
    CharacterController controller;
    public GameObject keepAtZero;
    private void Start()
    {
        controller = Leviathan.Find.FindInParent<CharacterController>(transform);
    }
    // Update is called once per frame
    void FixedUpdate()
    {
        keepAtZero.transform.localPosition = Vector3.zero;
        keepAtZero.transform.localRotation = Quaternion.Euler(Vector3.zero);

        transform.localPosition = new Vector3(0, -(controller.height/2), 0);
        

    }
    
}
