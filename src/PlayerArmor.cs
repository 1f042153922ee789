using UnityEngine;

public class PlayerArmor : MonoBehaviour
{


    [SerializeField] int maximuimArmor;
    Player player;
    #region Property DataHandling
    public int MaxArmor
    {
        get
        {
            return maximuimArmor;
        }
        private set
        {
        }
    }
    public int CurrentArmor { get; private set; }

    #endregion

    #region Start
    // Start is called before the first frame update
     void Start()
    {
        player = GetComponent<Player>();
        maximuimArmor = player.Rig.Armor;
        CurrentArmor = MaxArmor;

        player.ArmorDamage += takeDamage;
        player.HealArmor += healDamage;
    }
    #endregion
    #region Main Methods
    void healDamage(int amount)
    {
        //checking lock to make sure that the player health is nat somehow negative. we should also account for health increasing MAXHEALTH
        if (CurrentArmor < 0)
            CurrentArmor = 0;

        //preventative logic for overhealing
        if (CurrentArmor + amount < MaxArmor)
            CurrentArmor += amount;
        else
            CurrentArmor = MaxArmor;
    }
    void takeDamage(int amount)
    {

        CurrentArmor -= amount;
        //failsafe 
        if (CurrentArmor < 0)
            CurrentArmor = 0;

    }
    #endregion 




}
