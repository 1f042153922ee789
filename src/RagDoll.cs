/*
 * Toggles a character between animated and physics-driven. Whenever isRagDollState differs from
 * the last applied value, it switches the Animator and IKHandler off or on, makes the child
 * rigidbodies dynamic or kinematic, and enables or disables the child colliders.
 */
using UnityEngine;

public class RagDoll : MonoBehaviour
{

    IKHandler IK;

    private Rigidbody[] rigi;
    private Collider[] colliders;
    private bool lastState;
    public bool isRagDollState = false;
    public Animator anim { get; private set; }
    // Start is called before the first frame update
    void Start()
    {
        IK = GetComponent<IKHandler>();
        // GetComponentsInChildren also includes this object's own components.
        rigi =  GetComponentsInChildren<Rigidbody>();
        colliders = GetComponentsInChildren<Collider>();
        anim = GetComponent<Animator>();
        // Starts in the animated state. Since lastState is then false, Update acts only once the
        // flag turns true.
        ToogelRagDollFX(false);

    }

    // Update is called once per frame
    void Update()
    {
        if (lastState != isRagDollState)
        {
            ToogelRagDollFX(isRagDollState);
        }
    }

    private void ToogelRagDollFX(bool state)
    {

        anim.enabled = !state;

        IK.ikLeftActive = !state;
        IK.ikRightActive = !state;
        IK.enabled = !state;

        foreach (Rigidbody r in rigi)
        {
            r.isKinematic = !state;
        }
        foreach (Collider c in colliders)
        {
            // Colliders are enabled only in the ragdoll state.
            c.enabled = state;
        }
        lastState = state;
    }


}
