/*
 * Tracks a sprint battery: Awake reads the capacity from the Player's rig and starts the battery
 * full, then each physics step in which the FPScontroller status is exactly "sprint" takes away
 * one unit per second.
 */
using UnityEngine;

public class PlayerBattery : MonoBehaviour
{
    Player player;
    FPScontroller controller;

    //seconds of sprinting the battery holds (Rig.BatteryCapacity)
    public float MaxBattery { get; private set; }
    public float CurrentBattery { get; private set; }

    //0 to 100
    public float PercentBattery
    {
        get
        {
            return CurrentBattery / MaxBattery * 100;
        }
    }

    void Awake()
    {
        player = GetComponent<Player>();
        controller = GetComponent<FPScontroller>();
        MaxBattery = player.Rig.BatteryCapacity;
        CurrentBattery = MaxBattery;
    }

    //drains while the player sprints
    void FixedUpdate()
    {
        if (controller.getStatus() == "sprint")
        {
            // Clamping stops the charge at zero, and this class never adds charge back.
            CurrentBattery = Mathf.Clamp(CurrentBattery - Time.fixedDeltaTime, 0, MaxBattery);
        }
    }
}
