/*
 * Checks that Interacts sets the item's player reference only within raduis + 1. With raduis 2,
 * the reference stays null at distance 3.5 and is set at 2.5.
 */
using UnityEngine;
using Xunit;

// Interactable.Interacts: within its radius + 1 only.
public class InteractTests
{
    [Fact]
    public void InteractsWithinRadiusPlusOneOnly()
    {
        var player = Game.Spawn<Player>();
        var ammo = new GameObject("Ammo").AddComponent<Ammo>();
        ammo.raduis = 2;
        ammo.transform.position = new Vector3(0, 0, 3.5f);
        ammo.Interacts(player);
        Assert.Null(ammo._playerRef);
        ammo.transform.position = new Vector3(0, 0, 2.5f);
        ammo.Interacts(player);
        Assert.Equal(player.transform, ammo._playerRef);
    }
}
