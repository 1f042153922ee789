/*
 * While follow is true, copies Target's position and rotation onto this transform every frame, in
 * edit mode as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class IKController : MonoBehaviour
{
    private Transform hand;
    public Transform Target;
    public bool follow = true;

    void Start()
    {
        hand = transform;      

    }
    void Update()
    {

        if (follow)
        {
            hand.position = Target.position;
            hand.rotation = Target.rotation;
        }       

    }
}
