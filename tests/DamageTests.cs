/*
 * Spawns a HandMonster, SecurityCam or Player per test, calls takeDamage with two numbers, and
 * checks how the hit splits between health and armour and when the target is disabled or removed.
 * In most expected values, health loses the first number times the second over 100. Armour loses
 * the rest less a further amount, and never goes below zero.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The damage rules that hurting enemies, things and the player rest on.
public class DamageTests
{
    [Fact]
    public void EnemyArmourTakesWhatPenLeavesLessResistance()
    {
        var monster = Game.Spawn<HandMonster>();
        // 20 at 30: health goes from 30 to 24, and armour loses the remaining 14 less 2, so 12.
        monster.takeDamage(20, 30);
        Assert.Equal(30 - 6, monster.health);
        Assert.Equal(20 - (20 - 6 - 2), monster.armor);
        monster.damageRes = 50;
        // At damageRes 50, 20 at 80 costs 16 health and leaves 4 for armour, which is expected to
        // lose nothing.
        monster.takeDamage(20, 80);
        Assert.Equal(30 - 6 - 16, monster.health);
        Assert.Equal(20 - (20 - 6 - 2), monster.armor);
    }

    [Fact]
    public void EnemyWithoutArmourLosesAllToHealth()
    {
        var monster = Game.Spawn<HandMonster>();
        // With armour 1, all 20 go to health, taking it from 30 to 10, and the armour stays at 1.
        monster.armor = 1;
        monster.takeDamage(20, 30);
        Assert.Equal(10, monster.health);
        Assert.Equal(1, monster.armor);
    }

    [Fact]
    public void EnemyNotDestroyableTakesNothing()
    {
        var monster = Game.Spawn<HandMonster>();
        monster.isDestoryable = false;
        monster.takeDamage(20, 30);
        Assert.Equal(30, monster.health);
    }

    [Fact]
    public void KillingHitDestroysTheEnemyOnce()
    {
        var monster = Game.Spawn<HandMonster>();
        monster.health = 5;
        monster.takeDamage(10, 100);
        Assert.False(monster.GetComponent<MeshRenderer>().enabled);
        // A second hit on the dying monster must not add a second DestroyFX(Clone).
        monster.takeDamage(10, 100);
        Engine.Frame();
        Assert.True(monster == null);
        Assert.Single(Object.FindObjectsOfType<GameObject>(), g => g.name == "DestroyFX(Clone)");
    }

    [Fact]
    public void EnviromentSplitsDamageAndIsRemovedOnTheLastHit()
    {
        var camera = Game.Spawn<SecurityCam>();
        camera.armor = 10;
        camera.damageRes = 10;
        // 10 at 50 with resistance 10 costs 5 health and 10 - 5 - 1 = 4 armour.
        camera.takeDamage(10, 50);
        Assert.Equal(15, camera.health);
        Assert.Equal(10 - (10 - 5 - 1), camera.armor);
        camera.damageRes = 80;
        camera.takeDamage(10, 50);
        Assert.Equal(10, camera.health);
        Assert.Equal(10 - (10 - 5 - 1), camera.armor);
        camera.health = 4;
        camera.takeDamage(10, 50);
        Engine.Frame();
        Assert.True(camera == null);
    }

    [Fact]
    public void PlayerHitReachesHealthAndArmour()
    {
        var player = Game.Spawn<Player>();
        // The player sums start from 100 health and 50 armour: 20 at 25 costs 5 health and 13
        // armour, leaving 37.
        player.takeDamage(20, 25);
        Assert.Equal(100 - 5, player.GetComponent<PlayerHealth>().CurrentHealth);
        Assert.Equal(50 - (20 - 5 - 2), player.GetComponent<PlayerArmor>().CurrentArmor);
        player.takeDamage(20, 100);
        Assert.Equal(100 - 5 - 20, player.GetComponent<PlayerHealth>().CurrentHealth);
        Assert.Equal(50 - (20 - 5 - 2), player.GetComponent<PlayerArmor>().CurrentArmor);
        Assert.True(player.GetComponent<FPScontroller>().enabled);
    }

    [Fact]
    public void PlayerDiesWhenHealthRunsOut()
    {
        var player = Game.Spawn<Player>();
        player.takeDamage(100, 100);
        Assert.False(player.GetComponent<FPScontroller>().enabled);
        Assert.False(player.GetComponent<EnterAct>().enabled);
        Assert.Equal(0, player.gameObject.layer);
        Assert.True(player.DeathUI.gameObject.activeSelf);
    }

    [Fact]
    public void PlayerLivesOnWhenArmourRunsOut()
    {
        var player = Game.Spawn<Player>();
        // 70 at 0 sends nothing to health, and armour is expected to end at 0, not below.
        player.takeDamage(70, 0);
        Assert.Equal(100, player.GetComponent<PlayerHealth>().CurrentHealth);
        Assert.Equal(0, player.GetComponent<PlayerArmor>().CurrentArmor);
        Assert.True(player.GetComponent<FPScontroller>().enabled);
    }
}
