using UnityEngine;

public class Look : MonoBehaviour
{
    public bool isLookOn = true;
    public bool isCamOn= true;

    Transform target;
    PlayerInput input;

    Transform playerBody;
    FPScontroller controller;
    Camera cam;

    //this component changes the bullet ray
    public WeaponHolder weaponHolder;

    float clampX = 90;

    float mouseX;
    float mouseY;

    public bool clampLook;

    public float xRotation { get; private set; }
    public float yRotation { get; private set; }

    void Awake()
    {
        cam = GetComponent<Camera>();
        target = Leviathan.Find.FindChild(transform, "FollowTarget").transform;
        input = GetComponentInParent<PlayerInput>();
        controller = GetComponentInParent<FPScontroller>();
        playerBody = controller.transform;
    }
    // Update is called once per frame
    void Update()
    {
        //is look on controlls both the UI and main menu version of cam. 
        isLookOn = !input.PauseInputs;

        //main menu VS in game 
        cam.enabled = isCamOn;

        if (clampLook)
            clampX = 0;
        else
            clampX = 90;


        if (isLookOn)
        {
            if (!isCamOn && input.Click)
            {
                LookingOnClick();
                }
                else 
            if (isCamOn)
            {
                Looking();
            }



            //set values for when weaponholder is null use basic movements 
            //ASSUNG every gun must have a Gun Component

            if (weaponHolder.weapons[weaponHolder.curretnWpnActive] != null &&
                weaponHolder.weapons[weaponHolder.curretnWpnActive] is Gun
                && input.Attack)
            {
                Gun gun = weaponHolder.weapons[weaponHolder.curretnWpnActive].GetComponent<Gun>();
                if (gun.fireRate_timer >= gun.bluePrint.fireRate)
                {
                    mouseX = gun.bluePrint.reciolSide / 10 + input.Look.x * controller.mouseSensitivity * Time.deltaTime;
                    mouseY = gun.bluePrint.reciolUp / 10 + input.Look.y * controller.mouseSensitivity * Time.deltaTime;
                }
                //if not then passthrough
                else
                {
                    mouseX = input.Look.x * controller.mouseSensitivity * Time.deltaTime;
                    mouseY = input.Look.y * controller.mouseSensitivity * Time.deltaTime;

                }
                
            }
            else
            {
                mouseX = input.Look.x * controller.mouseSensitivity * Time.deltaTime;
                mouseY = input.Look.y * controller.mouseSensitivity * Time.deltaTime;

            }

        

        }
    }

    void LookingOnClick()
    {
        //this splits the input between up/down and left/right 
        //Note: when you devide by 2 you can take a hair off the mouse movement when aiming
        if (input.Aim)
        {
            xRotation -= (mouseY / 2);
            yRotation += (mouseX / 2);


        }
        else
        {
            xRotation -= mouseY;
            yRotation += mouseX;


        }



        xRotation = Mathf.Clamp(xRotation, -clampX, clampX);


        // this occurs like before but instead we want a angular velocity by normalizing a smoothing value.
        target.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        this.transform.localRotation =Quaternion.Slerp(this.transform.localRotation, target.localRotation, controller.smoothing);

        Quaternion temp = Quaternion.Euler(0f, yRotation, 0f);
        playerBody.localRotation = Quaternion.Slerp(playerBody.localRotation, temp, controller.smoothing);
    }
    void Looking()
    {
        //this splits the input between up/down and left/right 
        //Note: when you devide by 2 you can take a hair off the mouse movement when aiming
        if (input.Aim)
        {
            xRotation -= (mouseY / 2);
            yRotation += (mouseX / 2);


        }
        else
        {
            xRotation -= mouseY;
            yRotation += mouseX;


        }

      

        xRotation = Mathf.Clamp(xRotation, -clampX, clampX);


        // this occurs like before but instead we want a angular velocity by normalizing a smoothing value.
        target.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
        this.transform.localRotation =Quaternion.Slerp(this.transform.localRotation, target.localRotation, controller.smoothing);

         Quaternion temp = Quaternion.Euler(0f, yRotation, 0f);
        playerBody.localRotation = Quaternion.Slerp(playerBody.localRotation, temp, controller.smoothing);
}
}
