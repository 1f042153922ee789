/*
 * Tracks the player's health: Start reads the maximum from the Player's rig, fills health to it
 * and subscribes to the Player's damage and heal events, which make every later change; reaching
 * zero or less calls Player.Death.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{


    [SerializeField] int maximuimHealth;
    Player player;
    #region Property DataHandling
    public int MaxHealth
    {
        get
        {
            return maximuimHealth;
        }
    }
    public int CurrentHealth { get; private set; }

    #endregion

    #region Start
    void Start()
    {
        player = GetComponent<Player>();
        maximuimHealth = player.Rig.Health;
        CurrentHealth = MaxHealth;

        player.HealthDamage += takeDamage;
        player.HealHealth += healDamage;
    }
    #endregion
    #region Main Methods
    void healDamage(int amount)
    {
        // Damage can push health below zero, so healing lifts it to zero first: healing 5 at -3
        // gives 5, not 2.
        if (CurrentHealth < 0)
            CurrentHealth = 0;

        //preventative logic for overhealing
        if (CurrentHealth + amount < MaxHealth)
            CurrentHealth += amount;
        else
            CurrentHealth = MaxHealth;
    }
    void takeDamage(int amount)
    {
        CurrentHealth -= amount;
        //health ran out
        if (CurrentHealth <= 0)
            player.Death();
    }
    #endregion
}
