/*
 * Weapon is the base for held items. It finds the Player and PlayerInput in its parents and stores
 * its starting local position in currentPos, which subclasses offset from. getPlayer repeats the
 * lookup after the item is reparented under a player.
 */
using Leviathan;
using UnityEngine;

public class Weapon : Item
{
    public Player ref_player { get; private set; }
    public LayerMask layer { get; set; }

    protected PlayerInput input;

    protected Vector3 currentPos;

    private void Awake()
    {
        currentPos = transform.localPosition;
        ref_player = Find.FindInParent<Player>(transform);
        input = Find.FindInParent<PlayerInput>(transform);
    }

    public void getPlayer()
    {
        ref_player = Find.FindInParent<Player>(transform);
        input = Find.FindInParent<PlayerInput>(transform);
    }

    private void Start()
    {
        layer = gameObject.layer;
    }
}
