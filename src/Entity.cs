/*
 * Base for game objects that have an id, a team and a name. Each construction assigns Id as
 * 1111111111 plus a static counter. Unity trigger and collision callbacks are forwarded to virtual
 * hooks, and takeDamage and DamageFX are empty virtuals for subclasses to override.
 */
using UnityEngine;
public class Entity : MonoBehaviour , IDamagable
{

    protected int Id;
    [SerializeField]
    protected int teamId;
    [SerializeField]
    protected string eName;
    /// <summary>
    /// Shared by every Entity subtype and only ever incremented. getCount returns the number of
    /// constructions so far.
    /// </summary>
    static int count;
    public Entity() 
    {
        // For example, the third instance constructed gets 1111111113.
        Id = 1111111111 + count;
        eName = "null";
        count++;
    }

    public Entity(string name, int teamId)
    {
        Id = 1111111111 + count;
        eName = name;
        this.teamId = teamId;
        count++;
    }

    public int getId()
    {
        return Id;
    }
    public int getCount()
    {
        return count;
    }

    public string getname()
    {
        return eName;
    }

    

    public string toString()
    {
        return "name: " + eName +
                " Id: " + Id.ToString();
                

    }
    #region Collider And Trigger methods
    public virtual void EntityAnyEnter()
    {
    }
    public virtual void EntityAnyExit()
    {
    }
    public virtual void EntityAnyStay()
    {

    }
    #endregion

    #region Collider And Trigger calls

    /// <summary>
    /// Trigger and collision enters both call the same parameterless hook, so overrides cannot tell
    /// which one fired or what was touched.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        EntityAnyEnter();
    }
    void OnCollisionEnter(Collision collision)
    {
        EntityAnyEnter();
    }
    void OnTriggerExit(Collider other)
    {
        EntityAnyExit();
    }
    void OnCollisionExit(Collision collision)
    {
        EntityAnyExit();
    }
    void OnTriggerStay(Collider other)
    {
        EntityAnyStay();
    }
    void OnCollisionStay(Collision collision)
    {
        EntityAnyStay();
    }
    #endregion

    public virtual void takeDamage(int amount, int armourPenPercent)
    {
    }

    public virtual void DamageFX(Vector3 pos, Vector3 rot)
    {}
}
