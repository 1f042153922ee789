/*
 * Each test loads a level, caches the spawned player in a static field, then drives input lines
 * through Game.Do and inspects the weapon holder, the guns and the interact overlay. Holder and
 * Overlay read that cached player, so Spawned or Target must run before either is used. Target
 * parks the level's crate in the line of fire with enough health to survive a magazine. Pick and
 * PickLevelGun bring a gun within reach and grab it with Ability2. Shots turns the crate's lost
 * health into a count of hits for the gun that is active once the commands have run.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// Jobs 6-8: interacting, guns, inventory.
public class GunTests
{
    /// <summary>
    /// Shared by every helper and test. It is safe to reuse only because Game turns off parallel
    /// test runs for the assembly.
    /// </summary>
    static Player player;
    static WeaponHolder Holder => player.GetComponent<FPScontroller>().WeaponHolder;
    /// <summary>
    /// The text EnterAct writes for the object in reach. The tests expect an empty string when
    /// nothing is in range or in view.
    /// </summary>
    static string Overlay => player.GetComponent<EnterAct>().EnteractText.text;

    static void Spawned(int character = 0)
    {
        // The character index picks an entry in the menu dropdown, and 0 keeps the first one.
        Game.ToLevel(character: character);
        player = Game.One<Player>();
    }

    static Enviroment Target()
    {
        Spawned();
        var crate = Game.Named<Enviroment>("Crate");
        // This spot is a few units ahead of the spawn at the origin, so shots fired straight ahead
        // hit the crate. The 1000 health keeps it standing through a full magazine, so Shots can
        // keep subtracting.
        crate.transform.position = new Vector3(0.45f, 1.15f, 6);
        crate.health = 1000;
        return crate;
    }

    static Gun Pick(GameObject prefab)
    {
        Transform eye = player.GetComponent<EnterAct>().camera.transform;
        // The gun is placed 3 units along the camera's forward axis, inside pickup reach. It is
        // turned half a turn about Y. Ability2 is pressed for a frame and then released, and the
        // 2-frame wait before it lets the new gun come into range.
        Gun gun = Object.Instantiate(prefab, eye.position + eye.forward * 3, Quaternion.Euler(0, 180, 0)).GetComponent<Gun>();
        Game.Do("wait 2", "Ability2", "wait 1", "Ability2 up", "wait 1");
        return gun;
    }

    /// <summary>Turns by turn degrees to the level's gun of that name and picks it up.</summary>
    static Gun PickLevelGun(string name, float turn)
    {
        // Look input is turn / 0.4, held for one frame and then zeroed. A turn of -26.57° sends
        // "Look -66.425 0". Invariant formatting keeps the decimal point a dot in any culture.
        Game.Do(System.FormattableString.Invariant($"Look {turn / 0.4f} 0"), "wait 1", "Look 0 0", "wait 2", "Ability2", "wait 1", "Ability2 up", "wait 1");
        return Game.Named<Gun>(name);
    }

    static int Shots(Enviroment target, params string[] commands)
    {
        int before = target.health;
        Game.Do(commands);
        // Integer division by the active gun's blueprint damage counts the hits. With damage d and
        // 3 hits, (1000 - (1000 - 3d)) / d = 3. The cast throws if the active weapon is not a Gun.
        return (before - target.health) / ((Gun)Holder.weapons[Holder.curretnWpnActive]).bluePrint.damage;
    }

    [Fact]
    public void OverlayShowsWithinRadiusAndAbility2ReachesOneFurther()
    {
        Spawned();
        Gun pistol = Game.Named<Gun>("Pistol");
        Assert.Equal("(E): PickUp -> {Pistol};", Overlay);
        // With raduis at 3.5 the prompt disappears, yet Ability2 still grabs the pistol. Pickup
        // reach is therefore radius + 1, as InteractTests checks directly.
        pistol.raduis = 3.5f;
        Game.Do("wait 1");
        Assert.Equal("", Overlay);
        Game.Do("Ability2", "wait 1", "Ability2 up", "wait 1");
        Assert.Same(pistol, Holder.weapons[0]);
        Assert.Equal("(E): Interact", Overlay);
        // Pitching the view away for 20 frames takes the held gun's prompt out of sight.
        Game.Do("Look 0 20", "wait 20");
        Assert.Equal("", Overlay);
    }

    [Fact]
    public void PickedUpGunFiresOnceAClickAndEjectsShells()
    {
        Enviroment target = Target();
        // No Pick here: the level's own pistol is already in reach at the spawn.
        Game.Do("Ability2", "wait 1", "Ability2 up", "wait 2");
        Gun pistol = (Gun)Holder.weapons[0];
        Assert.Same(Holder.transform, pistol.transform.parent);
        Assert.Equal(9, pistol.gameObject.layer);
        Assert.Equal(pistol.LeftHandIK.position, Holder.followLeft.transform.position);
        Assert.Equal(new Vector3(0.2f, -0.2f, 0.4f), pistol.transform.localPosition);

        // Holding Attack for 30 frames lands one hit, so this gun fires once per press.
        Assert.Equal(1, Shots(target, "Attack", "wait 30"));
        Assert.True(pistol.ShootFX.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("SHOOT", pistol.animController.currentState);
        // The shot makes the level's hand monster switch to following.
        Assert.Equal(Enemy.MainStates.Follow, Game.One<HandMonster>().currentState);
        GameObject shell = Object.FindObjectsOfType<GameObject>(true).First(g => g.name == "Shell_9mm(Clone)");
        Assert.False(Leviathan.Find.FindChild(shell.transform, "Bullet_9").activeSelf);
        // The ejected shell has left the gun and shows no bullet.
        Assert.Null(shell.transform.parent);
        // a kick of negative pitch eases back on its own side, not the long way round
        pistol.bluePrint.recoilRot.x = -4;
        // Releasing Attack first makes this a new click.
        Assert.Equal(1, Shots(target, "Attack up", "Attack", "wait 4"));
        // DeltaAngle maps 356° to -4, so every frame must stay between -4 and 0. Going the long
        // way round would pass through positive angles.
        for (int frame = 0; frame < 40; frame++, Game.Do("wait 1"))
            Assert.InRange(Mathf.DeltaAngle(0, pistol.transform.localEulerAngles.x), -4, 0);
        Assert.True(Quaternion.Euler(0, 180, 0) == pistol.transform.localRotation);
        Game.Do("wait 130");
        // After 130 more frames the shell has been destroyed. Unity's overloaded == reports a
        // destroyed object as null.
        Assert.True(shell == null);
    }

    [Fact]
    public void EveryRoundFiresThenNoneUntilReload()
    {
        Enviroment target = Target();
        Pick(Prefabs.Guns[0]);
        // Fifteen "Attack, wait 5" pairs are flattened into thirty commands. Only 12 hit, and then
        // the magazine is empty.
        Assert.Equal(12, Shots(target, Enumerable.Repeat("Attack\nwait 5", 15).SelectMany(c => c.Split('\n')).ToArray()));
        // Ability3 reloads, after which a shot lands again.
        Assert.Equal(1, Shots(target, "Ability3", "wait 1", "Ability3 up", "Attack", "wait 5"));
    }

    [Fact]
    public void ShootTypesFireTheirWay()
    {
        Enviroment target = Target();
        // The blueprint is changed before Pick, so the new rifle starts with 4 rounds. One burst
        // uses 3 and the next click finds only 1.
        Prefabs.Blueprints[2].MagSize = 4;
        Gun rifle = Pick(Prefabs.Guns[2]);
        Assert.Equal(3, Shots(target, "Attack", "wait 30"));
        Assert.Equal(1, Shots(target, "Attack", "wait 30"));
        rifle.bluePrint.shootType = BluePrintGun.ShootType.BoltAction;
        // As a bolt action, the rifle fires nothing on this click even after the reload.
        Assert.Equal(0, Shots(target, "Ability3", "wait 1", "Ability3 up", "Attack", "wait 30"));
        Gun smg = Pick(Prefabs.Guns[1]);
        Assert.Same(smg, Holder.weapons[1]);
        // Held for 30 frames, the SMG keeps firing, landing 8 to 10 hits. It stops once Attack is
        // released.
        Assert.InRange(Shots(target, "Attack", "wait 30"), 8, 10);
        Assert.Equal(0, Shots(target, "Attack up", "wait 10"));
    }

    [Fact]
    public void ThirdGunSwapsTheHeldOneOrTakesTheTanksThirdSlotAndOnlyTheActiveOneIsOut()
    {
        Spawned();
        // 26.57° is the angle whose tangent is 0.5. The SMG lies that far to the left, and turning
        // twice as far to the right ends at +26.57° for the rifle.
        Gun pistol = PickLevelGun("Pistol", 0), smg = PickLevelGun("SMG", -26.57f);
        Assert.Equal(new Weapon[] { pistol, smg, null }, Holder.weapons);
        Assert.Equal(1, Holder.curretnWpnActive);
        Gun rifle = PickLevelGun("Burst Rifle", 2 * 26.57f);
        // The rifle takes the active slot 1, and the SMG is dropped at DropItemPos as a live
        // physics object on layer 6.
        Assert.Equal(new Weapon[] { pistol, rifle, null }, Holder.weapons);
        Assert.Null(smg.transform.parent);
        Game.Near(0, Vector3.Distance(Holder.DropItemPos.position, smg.transform.position), 0.05);
        Assert.Equal(6, smg.gameObject.layer);
        Assert.False(smg.GetComponent<Rigidbody>().isKinematic);
        Assert.True(smg.GetComponent<BoxCollider>().enabled);
        Assert.False(pistol.gameObject.activeSelf);
        Enviroment crate = Game.Named<Enviroment>("Crate");
        // Look -150 for one frame turns -60° (150 × 0.4). This crate was not given Target's extra
        // health, so the rifle destroys it.
        Game.Do("Look -150 0", "wait 1", "Look 0 0", "wait 2", "Attack", "wait 30");
        Assert.True(crate == null);
        Game.Do("wait 100");
        // Effect clones are gone 100 frames later.
        Assert.DoesNotContain(Object.FindObjectsOfType<GameObject>(), g => g.name.EndsWith("FX(Clone)"));

        // Character 1 fills all three slots, and only the last gun picked stays active.
        Spawned(1);
        Weapon[] picked = { PickLevelGun("Pistol", 0), PickLevelGun("SMG", -26.57f), PickLevelGun("Burst Rifle", 2 * 26.57f) };
        Assert.Equal(picked, Holder.weapons);
        Assert.Equal(new[] { false, false, true }, picked.Select(gun => gun.gameObject.activeSelf));
    }

    [Fact]
    public void AimMovesToTheSightedAimPositionAndLookSways()
    {
        Target();
        Gun smg = Pick(Prefabs.Guns[1]);
        Transform sight = smg.transform.Cast<Transform>().First(t => t.name == "RedDot(Clone)");
        // The red dot sight sits 0.12 above the SMG's origin.
        Assert.Equal(new Vector3(0, 0.12f, 0), sight.localPosition);
        Game.Do("Aim", "wait 60");
        Game.Near(0, Vector3.Distance(new Vector3(0, -0.136f, 0.3f), smg.transform.localPosition), 0.001);
        Game.Do("Aim up", "wait 60", "Look 20 0", "wait 3");
        // Once aim is released, a sideways look sways the gun's x below 0.19.
        Assert.True(smg.transform.localPosition.x < 0.19f);
    }

    [Fact]
    public void InventoryFreesTheCursorWhileOpen()
    {
        Spawned();
        GameObject panel = Leviathan.Find.FindChild(player.transform, "InventoryPanel");
        Game.Do("Inventory", "wait 1", "Inventory up", "wait 1");
        // Opening the inventory confines and shows the cursor, and closing it locks and hides the
        // cursor again.
        Assert.True(panel.activeSelf);
        Assert.Equal(CursorLockMode.Confined, Cursor.lockState);
        Assert.True(Cursor.visible);
        Game.Do("Inventory", "wait 1", "Inventory up", "wait 1");
        Assert.False(panel.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
    }
}
