using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(EnterAct))]
[RequireComponent(typeof(CharacterController))]
public class FPScontroller : MonoBehaviour {

    Transform HUD;
    #region enum
    enum Status
    {
        idle,
        walk,
        sprint,
        crouch,
        jump
    }
    #endregion

    #region Varables

    //cashout input 
    EnterAct input;
    //player movement
    CharacterController controller;
    //currentSpeed movement
    float currentSpeed;
    //movement direction
    Vector3 lastMove;
    Vector3 move;
    float x;
    float z;
    [SerializeField][Range(0.01f,0.5f)]
    float dectRadius = 0.2f;
    bool grounded;
    Vector3 velocity;
    Vector3 groundSphereCheck;
    public WeaponHolder WeaponHolder;

    [Header("contoller settings")]
    // the amount of gravity applied to character, less is softer falling (always keep negitive)
    [Tooltip("the amount of gravity applied to character, less is softer falling (always keep negitive)")]
    [SerializeField] float gravity = -9.81f;

    //how fast and smooth moving comes to a stop
    [Tooltip("how fast and smooth moving comes to a stop")]
    [SerializeField] float mvSmoothing = 2.3f;
    // how maximuim jump hight
    [Tooltip("how maximuim jump hight")]
    public float jumpHieght = 3f;
    //speed of controller walking 
    [Tooltip("how fast you move")]
    public float moveSpeed = 10f;
    //speed of contoller sprint  
    [Tooltip("how fast you move when pressing shift")]
    public float sprintSpeed = 20f;

    [Tooltip("controller collider hieght")]
    public float standingHeight = 1.8f;

    [Header("Mouse Settings")]

    //how fast mouse mooves in realtion to camera 
    [Tooltip("how fast the mouse moves in relation to the camera")]
    public float mouseSensitivity = 10f;

    //how smooth the camreya comes to a stop after no mouse input
    [Tooltip("how smooth the camera comes to a stop after no mouse input")]
    public float smoothing = 0.9f;

    bool setlocked = true;

    Status status = Status.idle;
    public bool isInMainMneu;
    #endregion

    #region refrence getters
    public bool getGrounded()
    {
        return grounded;
    }
    public string getStatus()
    {
        return status.ToString();
    }

    #endregion

    #region Main methods 
    // Start is called before the first frame update
    void Start()
    {
        HUD = Leviathan.Find.FindChild(this.transform, "HUD").transform;
        input = GetComponent<EnterAct>();
        controller = GetComponent<CharacterController>();
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

     

    }
    private void Awake()
    {
        mouseSensitivity = 20;
    }

    private void Update()
    {
        if(!isInMainMneu)
        {
            HUD.gameObject.SetActive(true);
        }
        if (isInMainMneu)
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            HUD.gameObject.SetActive(false);
        }
        x = input.Move.x;
        z = input.Move.y;
        //this correlates the movement to the direction of the user it must be a vector 

        // x * the xz axis of the transform to create a direction that FOLLOWS the player rotation. if you dont multiply by the xz of the transform you might get a direction that is calibrated to the world and it will cause issus
        move = transform.right * x + transform.forward * z; 
        groundCheck();
        statusCheck();
       
    }
    private void FixedUpdate()
    {
        if(!isInMainMneu)
            ExicuteOrder();
        Debug.Log(status);

    }
    #endregion
    #region Movement Methods 
    void groundCheck()
    {
        groundSphereCheck = new Vector3(
        transform.position.x,
        -(controller.height/2 + dectRadius) + transform.position.y,
        transform.position.z);

        int player = LayerMask.NameToLayer("Player");
       

        grounded = Physics.CheckSphere(groundSphereCheck, dectRadius, ~(1 << player), QueryTriggerInteraction.Ignore);

    }

    #region Movement Helper methods
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(groundSphereCheck, dectRadius);
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, 6);
        Gizmos.DrawWireSphere(transform.position, 2.5f);

    }

    void statusCheck()
    {
        if (input.Move != Vector2.zero)
        {
            lastMove = transform.right * x + transform.forward * z;

        }

        if (input.Move == Vector2.zero)
        {
            status = Status.idle;
        }
        if (input.Move != Vector2.zero && !input.Jump && !input.Crouch && (!input.Sprint || input.Move.y <= 0))
        {
            status = Status.walk;
            stand();
            return;
        }

        if (grounded && input.Jump)
        {
            status = Status.jump;
            return;
        }
      
       if (input.Move != Vector2.zero && input.Sprint && !input.Crouch && input.Move.y > 0)
       {
            status = Status.sprint;
            stand();
            return;
       }
       if (input.Crouch)
       {
            status = Status.crouch;
            return;
       }
       if (!input.Crouch)
       {
            stand();

       }

    }

    private void ExicuteOrder()
    {
        switch (status)
        {
            case Status.walk:
                controller.Move(walk());
                controller.Move(applyGravity());
                EnemyEventSystem.current.PlayerSpotted(transform.position, 6);


                break;
            case Status.idle:
                controller.Move(idle());
                controller.Move(applyGravity());
                break;

            case Status.jump:
                input.Jump = false;
                controller.Move(jump());
                controller.Move(applyGravity());
                break;
            case Status.sprint:
                controller.Move(sprint());
                controller.Move(applyGravity());
               
                break;

            case Status.crouch:
                notStanding();

                if(input.Move != Vector2.zero)
                    controller.Move(crouch());

                controller.Move(applyGravity());
                EnemyEventSystem.current.PlayerSpotted(transform.position, 2.5f);

                break;
            default:
                controller.Move(idle());
                controller.Move(applyGravity());
                break;
        }
    }
   

    /// <summary>
    /// apply gravity to velocity float, if on ground velocity is defaulted to 0 and returned as vector3
    /// </summary>
    /// <returns></returns>
    Vector3 applyGravity()
    {
        if (grounded && velocity.y < 0)
        {
            velocity.y = -2;
        }
        else
            velocity.y += gravity * Time.fixedDeltaTime;

        return velocity * Time.fixedDeltaTime;

    }
    /// <summary>
    /// basic movement in the direction where character is pressing key
    /// </summary>
    /// <returns></returns>
    Vector3 walk()
    {
        //smooths movement out from idle to max speed to 0
        currentSpeed = Mathf.Lerp(currentSpeed, moveSpeed, mvSmoothing * Time.fixedDeltaTime);

        return move * currentSpeed * Time.fixedDeltaTime;

    }

    /// <summary>
    /// ensure smooth stopping at slower weights and directional stop 
    /// </summary>
    /// <returns></returns>
    Vector3 idle()
    {
        //smooths movement out from idle to 0
        currentSpeed = Mathf.Lerp(currentSpeed, 0, mvSmoothing * Time.fixedDeltaTime);

        return lastMove * currentSpeed * Time.fixedDeltaTime;
    }

    /// <summary>
    /// basic jump function that creates jump velocity from velocity vector 3 * input
    /// </summary>
    /// <returns>vector3</returns>
    Vector3 jump()
    {
        //figure out how hight to jump based on math correlating to gravity 
        velocity.y = Mathf.Sqrt(jumpHieght * -2f * gravity);
        return move * currentSpeed* Time.fixedDeltaTime;

    }

    IEnumerator trunFalse()
    {
        yield return new WaitForFixedUpdate();
        input.Jump = false;

    }

    Vector3 sprint()
    {
        //smooths movment out less smooth than walk
        currentSpeed = Mathf.Lerp(currentSpeed, sprintSpeed, mvSmoothing * Time.fixedDeltaTime);

        return move * currentSpeed * Time.fixedDeltaTime;

    }

    Vector3 crouch()
    {
        currentSpeed = Mathf.Lerp(currentSpeed, moveSpeed / 2, mvSmoothing * Time.fixedDeltaTime);

        return move * currentSpeed * Time.fixedDeltaTime;
    }
    void notStanding()
    {
        if (controller.height != standingHeight / 2)
        {
            controller.height = Mathf.Lerp(controller.height, standingHeight / 2, mvSmoothing * Time.fixedDeltaTime);
        
        }

    }
    void stand()
    {
        if (controller.height < standingHeight -0.01f)
        {
            controller.height = Mathf.Lerp(controller.height, standingHeight, mvSmoothing * Time.fixedDeltaTime);

        }
    }

    #endregion
    #endregion


}
