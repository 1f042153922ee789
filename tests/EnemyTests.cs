/*
 * Loads the level through Spawned, which also stores the level's Player in a static field, and
 * adds HandMonster prefabs with Monster. It drives the player with Game.Do input scripts, then
 * checks MainStates, Animator state names, distances, and the player's health and armour. Monster
 * runs one Engine.Frame after Instantiate so the new monster gets a frame before it is read. The
 * static player is shared by the whole class, so each test calls Spawned first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 9-10: enemies alert, follow, roam, spawn and attack; hurting enemies and things.
public class EnemyTests
{
    static Player player;

    static HandMonster Monster(Vector3 at, float turn = 0)
    {
        var monster = Object.Instantiate(Prefabs.HandMonster, at, Quaternion.Euler(0, turn, 0)).GetComponent<HandMonster>();
        Engine.Frame();
        return monster;
    }

    static void Spawned()
    {
        Game.ToLevel();
        player = Game.One<Player>();
    }

    static string Anim(Enemy enemy) => enemy.GetComponentInChildren<Animator>().currentState;

    [Fact]
    public void WalkingAlertsAMonsterThatWalksUpAndHits()
    {
        Spawned();
        HandMonster monster = Monster(new Vector3(3, 0.9f, 4));
        Game.Do("wait 5");
        Assert.Equal(Enemy.MainStates.Idle, monster.currentState);
        Assert.Equal("IDLE", Anim(monster));
        // Standing for 5 waits leaves the monster idle; 2 waits of walking are expected to alert
        // it.
        Game.Do("Move 0 1", "wait 2", "Move 0 0");
        Assert.Equal(Enemy.MainStates.Follow, monster.currentState);
        Game.Do("wait 10");
        Assert.Equal("WALK", Anim(monster));
        Game.Do("wait 60");
        Assert.Equal("ATTACK", Anim(monster));
        // An attacking monster is expected 1.2 to 1.7 from the player. Chasing after the step back
        // keeps it 1.7 to 1.88 away, just outside that band.
        Assert.InRange(Vector3.Distance(monster.transform.position, player.transform.position), 1.2f, 1.7f);
        Game.Do("wait 30");
        // 30 waits of attacks are expected to cost 2 health and 7 armour.
        Assert.Equal(100 - 2, player.GetComponent<PlayerHealth>().CurrentHealth);
        Assert.Equal(50 - 7, player.GetComponent<PlayerArmor>().CurrentArmor);
        // stepping back out of its reach, still inside its trigger: it chases walking
        Game.Do("Move 0 -1", "wait 40");
        Assert.Equal("WALK", Anim(monster));
        Assert.InRange(Vector3.Distance(monster.transform.position, player.transform.position), 1.7f, 1.88f);
        Game.Do("Move 0 0", "wait 60");
        Assert.Equal("ATTACK", Anim(monster));
    }

    [Fact]
    public void NoiseAlertsOnlyWithinItsRange()
    {
        Spawned();
        // Measured from the origin, near is 4 along +x and turned to face +x, shotRange is 35
        // along -x, and far is 45 along -x.
        HandMonster near = Monster(new Vector3(4, 0.9f, 0), 90), far = Monster(new Vector3(-45, 0.9f, 0)), shotRange = Monster(new Vector3(-35, 0.9f, 0));
        Game.Do("Crouch", "Move 0 1", "wait 2", "Move 0 0");
        Assert.Equal(Enemy.MainStates.Idle, near.currentState);
        Game.Do("Crouch up", "wait 30", "Move 0 1", "wait 2", "Move 0 0");
        Assert.Equal(Enemy.MainStates.Follow, near.currentState);
        Assert.Equal(Enemy.MainStates.Idle, shotRange.currentState);
        // The noise of Ability2 then Attack is expected to reach 35 away but not 45.
        Game.Do("Ability2", "wait 1", "Ability2 up", "Attack", "wait 10");
        Assert.Equal(Enemy.MainStates.Follow, shotRange.currentState);
        Assert.Equal(Enemy.MainStates.Idle, far.currentState);
    }

    [Fact]
    public void MonstersSentByAShotSpotThePlayerWhereTheyWalkAndHit()
    {
        Spawned();
        // Wait, aim, shoot, back away and wait 400: the player is only expected to lose 1 to 100
        // health to the monsters that come.
        Game.Do("wait 150", "Ability2", "wait 1", "Ability2 up", "Attack", "wait 5", "Move 0 -1", "wait 40", "Move 0 0", "wait 400");
        Assert.InRange(player.GetComponent<PlayerHealth>().CurrentHealth, 0, 99);
    }

    [Fact]
    public void SensorsAlertThenVisionChasesAndGivesUp()
    {
        Spawned();
        HandMonster other = Monster(new Vector3(8, 0.9f, 12)), beyond = Monster(new Vector3(-30, 0.9f, 20));
        Assert.Equal(Enemy.MainStates.Idle, other.currentState);
        // watcher skips Monster's extra frame, faces -z towards the origin, and has agroDuration
        // 1, so within 60 waits it is expected to be in Raom.
        var watcher = Object.Instantiate(Prefabs.HandMonster, new Vector3(0, 0.9f, 12), Quaternion.Euler(0, 180, 0)).GetComponent<HandMonster>();
        watcher.agroDuration = 1;
        Game.Do("wait 30");
        // The nearer idle monster is expected to follow within 30 waits while the far one stays
        // idle. The far one is only expected to follow after the walk that puts the player in the
        // camera's TriggerSensor.
        Assert.Equal(Enemy.MainStates.Follow, other.currentState);
        Assert.Equal(Enemy.MainStates.Idle, beyond.currentState);
        Game.Do("wait 30");
        Assert.Equal(Enemy.MainStates.Raom, watcher.currentState);

        SecurityCam camera = Game.One<SecurityCam>();
        Game.Do("Move 1 1", "wait 60", "Move 0 0", "wait 2");
        Assert.Contains(player.gameObject, camera.GetComponentInChildren<SensorToolkit.TriggerSensor>().DetectedObjects);
        Assert.Equal(Enemy.MainStates.Follow, beyond.currentState);
    }

    [Fact]
    public void RoamingGoesToItsOwnRandomPointsAndSpawnerMakesCopies()
    {
        Spawned();
        Scout scout = Game.One<Scout>();
        // TryAdd keeps each monster's first seen position, so copies made by the spawner are
        // recorded where they appeared.
        var firstSeen = Object.FindObjectsOfType<HandMonster>().ToDictionary(m => m, m => m.transform.position);
        HandMonster idle = Monster(new Vector3(20, 0.9f, 0));
        // The roam order carries an id other than idle's, and idle is expected to be still at its
        // start at frame 50.
        EnemyEventSystem.current.AIRoam(new Vector3(20, 0.9f, 40), idle.getId() + 1000);
        Vector3 start = scout.transform.position;
        for (int frame = 0; frame < 250; frame++)
        {
            if (frame == 50) Assert.Equal(new Vector3(20, 0.9f, 0), idle.transform.position);
            Game.Do("wait 1");
            foreach (HandMonster m in Object.FindObjectsOfType<HandMonster>()) firstSeen.TryAdd(m, m.transform.position);
        }
        Assert.NotEqual(start, scout.transform.position);
        Assert.InRange(Vector3.Distance(scout.transform.position, new Vector3(10, 0.9f, 20)), 0, 10 * 3);
        Assert.InRange(Vector3.Distance(idle.transform.position, new Vector3(20, 0.9f, 0)), 0.5f, 30 * 3);

        // Every recorded monster except idle, level monsters included, must number exactly two,
        // with distinct ids, both first seen at (-10, 0.9, 15).
        HandMonster[] spawned = firstSeen.Keys.Where(m => m != idle).ToArray();
        Assert.Equal(2, spawned.Length);
        Assert.NotEqual(spawned[0].getId(), spawned[1].getId());
        Assert.All(spawned, m => Assert.Equal(new Vector3(-10, 0.9f, 15), firstSeen[m]));
    }

    [Fact]
    public void ShotsShowDamageThenDestroyWhatTheyHit()
    {
        Spawned();
        HandMonster monster = Monster(new Vector3(0.45f, 0.9f, 12));
        Game.Do("Ability2", "wait 1", "Ability2 up", "Attack", "wait 6");
        // The shot is expected to cost 6 health and to leave one HitFX(Clone) within 0.5 of z
        // 10.5, removed within 100 waits.
        Assert.Equal(30 - 6, monster.health);
        GameObject fx = Object.FindObjectsOfType<GameObject>().Single(g => g.name == "HitFX(Clone)");
        Game.Near(10.5, fx.transform.position.z, 0.5);
        Game.Do("wait 100");
        Assert.True(fx == null);

        Enemy scout = Game.One<Scout>();
        SecurityCam camera = Game.One<SecurityCam>();
        var crate = Game.Named<Enviroment>("Crate");
        GameObject light = Leviathan.Find.FindChild(camera.transform, "Spot Light");
        foreach (IDamagable target in new IDamagable[] { monster, scout, camera, crate })
            for (int hit = 0; hit < 2; hit++) target.takeDamage(100, 100);
        // Before any frame passes, the camera must already be hidden: its renderer, spot light and
        // child MeshCollider, searched including inactive objects, are all off.
        Assert.False(camera.GetComponent<MeshRenderer>().enabled);
        Assert.False(light.activeSelf);
        Assert.False(camera.GetComponentInChildren<MeshCollider>(true).enabled);
        Game.Do("wait 1");
        Assert.True(monster == null && scout == null && camera == null && crate == null);
        Assert.Equal(4, Object.FindObjectsOfType<GameObject>().Count(g => g.name == "DestroyFX(Clone)"));
        Game.Do("wait 100");
        Assert.DoesNotContain(Object.FindObjectsOfType<GameObject>(), g => g.name == "DestroyFX(Clone)");
    }
}
