/*
 * Each frame checkState turns grounded, crouch, move and look input into an animation state name
 * held in currentState, and FixedUpdate hands it to the Animator. While jumping or airborne,
 * FixedUpdate plays "jump" directly. Otherwise it starts a cross-fade only when currentState
 * differs from fadingTo, the last state it asked for. lastLook keeps the previous frame's look
 * input so turning can be detected. lastCrouched, set half a second after crouching begins, lets a
 * transition clip play before crouch idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FPSAnimController : MonoBehaviour {


    [SerializeField] public Animator anim;
    PlayerInput userIn;
    FPScontroller contoller;
    Vector2 lastLook;
    string currentState;
    string fadingTo;
    bool lastCrouched = false;

    private void Start()
    {
        userIn = GetComponent<PlayerInput>();
        contoller = GetComponent<FPScontroller>();
        
    }
    // Update is called once per frame
    void Update () {

        checkState();

        // Stored after checkState runs, so the turning test there compares against the previous
        // frame's look.
        lastLook = userIn.Look;

    }

    private void FixedUpdate()
    {
        if (userIn.Jump || !contoller.getGrounded())
        {
            anim.Play("jump");
            // Recording "jump" makes fadingTo differ from the grounded state after landing, so a
            // cross-fade back starts.
            fadingTo = "jump";
        }
        else if (fadingTo != currentState)
        {
            // Updated before the coroutine starts so each state change launches one fade instead
            // of one per fixed step.
            fadingTo = currentState;
            StartCoroutine(waitFade());
        }
    }
    //wait till the animation is done 
    IEnumerator waitFade()
    {
        // The 0.15 is a normalized transition duration on layer 0; if the Animator reports a
        // transition, the state is replayed after 0.15 seconds.
        anim.CrossFade(currentState,0.15f,0);
        if (anim.IsInTransition(0))
        {
            yield return new WaitForSeconds(0.15f);
            anim.PlayInFixedTime(currentState);
        }
        
        

    }

    /// <summary>
    /// The blocks run in order and later ones overwrite earlier ones, with jump and idle applied
    /// last. If no branch matches, currentState keeps its previous value. Example: grounded, not
    /// crouching, Move (0,1) with Sprint gives "sprint", and the last block leaves it because Move
    /// is not zero.
    /// </summary>
    public void checkState()
    {

        //This section is for base stances such as walking
        if (contoller.getGrounded() && !userIn.Crouch)
        {
            //turning
            if (userIn.Move.x == 0 && userIn.Move.y == 0 && userIn.Look.x != lastLook.x)
                currentState = "turning";
            else
                //sprint
                if (userIn.Move.y > 0 && userIn.Sprint)
                currentState = "sprint";
            else

                //walking forward
                if (userIn.Move.y > 0 && !userIn.Sprint)
                currentState = "walking forward";
            else
                //walking backwards
                if (userIn.Move.y < 0)
                currentState = "walking backward";
            else
                //strafing Right
                if (userIn.Move.x > 0 && userIn.Move.y == 0 && userIn.Move.x > -1)
                currentState = "strafe right";
            else
                //strafing Left
                if (userIn.Move.x < 0 && userIn.Move.y == 0 &&  userIn.Move.x < 1)
                currentState = "strafe left";
        }

        // Sprinting forward while crouched matches no branch here, so the previous state name is
        // kept.
        if (contoller.getGrounded() && userIn.Crouch)
        {

            //crouch walking
            if (userIn.Move.y > 0 && !userIn.Sprint)
                currentState = "Walk Crouching Forward";
            else
                //crouch walking backward
                if (userIn.Move.y < 0)
                currentState = "Walk Crouching Backward";
            else
                //crouch walking right
                if (userIn.Move.x > 0 && userIn.Move.y == 0 && userIn.Move.x > -1)
                currentState = "Walk Crouching Left";
            else
                //crouch walking left
                if (userIn.Move.x < 0 && userIn.Move.y == 0 && userIn.Move.x < 1)
                currentState = "Walk Crouching Right";

        }

        //jump and idle layers on top of base 
        if (userIn.Jump || !contoller.getGrounded())
        {
            currentState = "jump";
            Debug.Log("jump " +  userIn.Jump);
        }
        else if (userIn.Move.x == 0 && userIn.Move.y == 0 && contoller.getGrounded() && !userIn.Crouch)
        {
           currentState = "idle";
            Debug.Log("idle is fireing");
        }
        else if (userIn.Move.x == 0 && userIn.Move.y == 0 && contoller.getGrounded() && userIn.Crouch) 
        {
            // While lastCrouched lags behind Crouch, the transition clip is chosen and a new wait
            // coroutine starts every frame. After half a second lastCrouched catches up and
            // "Crouch Idle" is used. Releasing crouch resets lastCrouched, so the transition plays
            // again on the next crouch.
            if (lastCrouched != userIn.Crouch)
            {
                currentState = "Crouch Idle to Standing idle";
                StartCoroutine(wait());
            }
            //wait for Bool to become true
            
            if (lastCrouched == userIn.Crouch)
            {
                currentState = "Crouch Idle";
                Debug.Log("idle is fireing");
            }

        }

        //store player stance for delay 
        if (!userIn.Crouch)
            lastCrouched = false;
    }


    IEnumerator wait()
    {
        yield return new WaitForSeconds(.5f);
        lastCrouched = userIn.Crouch;

    }
}
