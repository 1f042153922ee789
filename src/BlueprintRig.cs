using UnityEngine;

[CreateAssetMenu(fileName ="Blue Prints",menuName ="Rig")]
public class BluePrintRig : ScriptableObject
{
    [Header("Main Stats")]

    //strength
    //this determines inventroy weight, melle stats
    public int STR;
    //agility
    //this determines the speed at which an entity moves slower or faster than normal and their jump hight
    public int AGL;
    //internet
    //this determins how fast client scripts can be recharged less is faster
    public int INT;
    //this represents how much weight this entity can withstand
    public int WeightCapacity;
    //this represnts how much weight an entity can have in it's inventory compared to their weight capasity
    public int InventorySize;
    //hitpoints
    public int Health;
    //armour hit points
    public int Armor;
    //how long sprinting will last 
    public int BatteryCapacity;
    // percentage of resistostance 
    public int DamageRes;
    /// <summary>
    /// controller settings must be stored here for no destory purposes
    /// </summary>
    /// 
    public float SprintSpeed;
    public float MoveSpeed;
    public float JumpHight;


}
