/*
 * Drives Animator inverse kinematics per hand. For each active hand, OnAnimatorIK sets full-weight
 * position and rotation goals toward its target transform and a head look-at toward its look
 * object. For inactive hands it zeroes the weights. Update calls animator.Update(0), which
 * evaluates the Animator without advancing time, and ExecuteInEditMode makes that run in the
 * editor too.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
[ExecuteInEditMode]
public class IKHandler : MonoBehaviour
{

    protected Animator animator;
    /// <summary>
    /// Look-at weight from 0 to 1, applied when a look object is set.
    /// </summary>
    public float HeadLook = 0.5f;

    //IK rigt controles
    public bool ikRightActive = false;
    public Transform rightHandObj = null;
    public Transform lookRObj = null;

    // IK left controles
    public bool ikLeftActive = false;
    public Transform leftHandObj = null;
    public Transform lookLObj = null;

    void Start ()
    {
        animator = GetComponent<Animator>(); 

    }
    void Update()
    {
        animator.Update(0);
    }

    void OnAnimatorIK()
    {
        // animator stays null until Start has run.
        if (animator)
        {
            if (ikRightActive)
            {
                if (lookRObj != null) // make hte head looka
                {
                    // Both hands share the Animator's single look-at. When both are active with
                    // look objects, the left block runs later and wins.
                    animator.SetLookAtWeight(HeadLook);
                    animator.SetLookAtPosition(lookRObj.position);
                }
                if (rightHandObj != null) // move hand towards the ik
                {
                     animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);
                     animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1);
                     animator.SetIKPosition(AvatarIKGoal.RightHand, rightHandObj.position);
                     animator.SetIKRotation(AvatarIKGoal.RightHand, rightHandObj.rotation);
                }
            }
            else
            {
                animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0); // no effect
                animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 0); // no effect
                // The left block runs after this one, so an active left hand turns back on the
                // look-at zeroed here.
                animator.SetLookAtWeight(0); // no effect
            }

            if (ikLeftActive)
            {
                if (lookLObj != null) // make hte head looka
                {
                    animator.SetLookAtWeight(HeadLook);
                    animator.SetLookAtPosition(lookLObj.position);
                    // This left-hand rotation goal is overwritten below whenever leftHandObj is
                    // set.
                    animator.SetIKRotation(AvatarIKGoal.LeftHand, lookLObj.rotation);
                }
                if (leftHandObj != null) // move hand towards the ik
                {
                    animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1);
                    animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1);
                    animator.SetIKPosition(AvatarIKGoal.LeftHand, leftHandObj.position);
                    animator.SetIKRotation(AvatarIKGoal.LeftHand, leftHandObj.rotation);
                }
            }
            else
            {
                animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 0); // no effect
                animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 0); // no effect
                // The look-at is cleared only when neither hand is active, so an active right hand
                // keeps its head look.
                if (!ikRightActive)
                    animator.SetLookAtWeight(0); // no effect
            }
        }
    }

}
