/*
 * Destructible scenery entity. takeDamage splits each hit between health and armour. At zero
 * health it spawns destoryFX, hides the MeshRenderer and calls OnDestory, which by default
 * destroys the game object.
 */
using UnityEngine;

public class Enviroment : Entity
{
    public bool isDestoryable = false;
    public int health;
    public int armor;
    public int damageRes;
    public GameObject damageFX;
    public GameObject destoryFX;

    /// <summary>
    /// Subclasses can add steps after calling this base. Destroy is deferred to the end of the
    /// frame, so their code still runs.
    /// </summary>
    protected virtual void OnDestory()
    {
        Destroy(this.gameObject);
    }


    public override void DamageFX(Vector3 pos, Vector3 rot)
    {
        GameObject FX = Instantiate(damageFX);
        FX.transform.position = pos;
        FX.transform.rotation = Quaternion.Euler(rot);
        if (gameObject.activeSelf == true)
        {
            Destroy(FX, 2f);
        }
    }

    /// <summary>
    /// Does nothing unless isDestoryable is set. With armour and health above 1, amount 10, pen 50
    /// and damageRes 0: health loses 5 and armour loses 5. Otherwise health takes the full amount.
    /// </summary>
    public override void takeDamage(int amount, int armourPenPercent)
    {
        if (isDestoryable)
        {
            int armouredDamage;
            if (health > 0)
            {
                if (armor > 1 && health > 1)
                {
                    //lowers health based on take health based about num
                    armouredDamage = (int)(amount * (armourPenPercent / 100f));
                    health -= armouredDamage;
                    //lowers armor  based about armorPenPercent
                    armor -= Mathf.Max(0, (amount - armouredDamage) - (int)(amount * (damageRes / 100f)));
                }
                else
                {//lowers health based on take health based about num
                    health -= amount;
                }
            }
            // Reached only while isDestoryable is set, and the flag is cleared next, so this block
            // runs once.
            if (health <= 0)
            {
                //destroyed once
                isDestoryable = false;
                GameObject FX = Instantiate(destoryFX);
                FX.transform.position = this.gameObject.transform.position;
                Destroy(FX, 2f);
                // Expects a MeshRenderer on this object.
                gameObject.GetComponent<MeshRenderer>().enabled = false;
                OnDestory();
            }
        }
    }
}
