/*
 * An Entity subclass that raises damage and heal events for other components, such as PlayerArmor,
 * to handle. Start copies the rig's movement values into FPScontroller. takeDamage splits each hit
 * between health and armor. Death disables control and shows the death UI, and respawn asks
 * LevelManager for a new level before destroying this object.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : Entity
{

    #region delegate Subscriptions

    public event Action<int> HealthDamage;
    public event Action<int> ArmorDamage;
    public event Action<int> HealHealth;
    public event Action<int> HealArmor;
    public event Action<float> OnBatteryChargeChanged;
    #endregion
    #region Unity Helpers 
    [Header("Manuel Dependencies")]
    [Tooltip("weapon camera for On death FX")]
    public Camera weaponCam;
    [Tooltip("transform of the Death UI")]
    public RectTransform DeathUI;
    EnterAct input;
    FPScontroller Controller;
    #endregion

    #region Static Vars
    static int playerCount;

    #endregion

    #region Physical Stats
    [Header("Stats")]
    public BluePrintRig Rig = null;
  
    // public multiplier for armour damage deflection  
    public int DamageRes;
    public bool isDestoryable = true;
    public float Weight = 50;

    #endregion
    #region Constructor + Methods
    /// <summary>
    /// The static counter gives each constructed instance a numbered name, such as player0, then
    /// player1.
    /// </summary>
    public Player()
    {
        eName = "player" + playerCount;
        playerCount++;

    }

    public void ResetPlayerState()
    {
        input.enabled = true;
        Controller.enabled = true;
    }
    #endregion
    #region Main Methods
    private void Start()
    {
        Debug.Log(this.toString());
        input = GetComponent<EnterAct>();
        Controller = GetComponent<FPScontroller>();
        DeathUI.gameObject.SetActive(false);

        // These copies overwrite the FPScontroller inspector values.
        Controller.moveSpeed = Rig.MoveSpeed;
        Controller.jumpHieght = Rig.JumpHight;
        Controller.sprintSpeed = Rig.SprintSpeed;
    }
   
   

    public override void DamageFX(Vector3 pos, Vector3 rot)
    {

        base.DamageFX(pos,rot);

 

    }
    public override void takeDamage(int amount, int armourPenPercent)
    {

        base.takeDamage(amount, armourPenPercent);

        if (isDestoryable)
        {
            // armourPenPercent is the share that reaches health, and the rest, minus DamageRes
            // percent of the hit, goes to armor. Example: amount 40, pen 25, DamageRes 10 gives 10
            // to health and max(0, 40 - 10 - 4) = 26 to armor.
            int tempHPAmount = (int)(amount * (armourPenPercent / 100f));
            HealthDamage(tempHPAmount);

            //(the amount armor takes) = total amount dealt - the amount that damges there HP from the same bullet - the resitistres that the armor adds 
            ArmorDamage(Mathf.Max(0, amount - tempHPAmount - (int)(amount * (DamageRes / 100f))));
        }
    }




    public void Death()
    {

            input.enabled = false;
            Controller.enabled = false;
            GetComponentInChildren<RagDoll>().isRagDollState = true;


            weaponCam.enabled = false;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            // Moves the object to Unity's Default layer.
            gameObject.layer = 0;
            DeathUI.gameObject.SetActive(true);
        
    }


    public void respawn()
    {
        // The new level is requested before this player object is destroyed.
        LevelManager.current.newLevel();

        Destroy(gameObject);

        //hud manager handles update the UI for other members though events that is set up in the UIElement Script 


    }
    #endregion
}
