/*
 * Each test spawns the first character in a level, reaches HUD parts by child name, and calls the
 * player's methods directly or presses the death screen buttons. HitsShowOnTheHud checks the
 * health and armor bars, the armor crack images and the blood vignette after each call to
 * takeDamage. DeathThenRespawnOrMenu checks what death turns off, that ResetPlayerState turns
 * controls back on, and that respawn and menu work. The remaining tests check battery drain while
 * sprinting and how often the FPS counter is rewritten.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 11-13: player hurt and dead, HUD, respawn, battery, FPS counter.
public class PlayerTests
{
    static Player player;
    static GameObject Part(string name) => Leviathan.Find.FindChild(player.transform, name);

    static void Spawned()
    {
        Game.ToLevel();
        player = Game.One<Player>();
    }

    [Fact]
    public void HitsShowOnTheHud()
    {
        Spawned();
        Image[] cracks = Enumerable.Range(0, 5).Select(i => Part("ArmorCrack" + i).GetComponent<Image>()).ToArray();
        Image blood = Part("BloodVignette").GetComponent<Image>();
        bool[] Cracked() => cracks.Select(c => c.enabled).ToArray();
        Game.Do("wait 2");
        Assert.Equal(new[] { false, false, false, false, false }, Cracked());
        Assert.Equal(0, blood.color.a);

        // One hit of 20 and 25 leaves health at 95 and armor at 37, cracks the first two images,
        // and shows no blood.
        player.takeDamage(20, 25);
        Game.Do("wait 2");
        Assert.Equal(95, Part("HealthBar").GetComponent<Slider>().value);
        Assert.Equal(37, Part("ArmorBar").GetComponent<Slider>().value);
        Assert.Equal(new[] { true, true, false, false, false }, Cracked());
        Assert.Equal(0.0f, blood.color.a);
        player.takeDamage(20, 0);
        Game.Do("wait 2");
        Assert.Equal(new[] { true, true, false, true, true }, Cracked());
        // Health at 55 brings the vignette's alpha to 0.2.
        player.takeDamage(40, 100);
        Game.Do("wait 2");
        Assert.Equal(55, Part("HealthBar").GetComponent<Slider>().value);
        Assert.Equal(0.2f, blood.color.a);
        player.takeDamage(20, 0);
        Game.Do("wait 2");
        // Once health and armor are low enough, every crack is shown.
        Assert.All(Cracked(), Assert.True);
    }

    [Fact]
    public void DeathThenRespawnOrMenu()
    {
        Spawned();
        // The monster is placed 12 ahead, facing the player, so its trigger sensor picks the
        // player up.
        Object.Instantiate(Prefabs.HandMonster, new Vector3(0, 0.9f, 12), Quaternion.Euler(0, 180, 0));
        Game.Do("wait 2");
        var sensor = Object.FindObjectsOfType<SensorToolkit.TriggerSensor>().Last();
        Assert.Contains(player.gameObject, sensor.DetectedObjects);
        player.takeDamage(200, 100);
        Game.Do("wait 2");
        Assert.False(player.GetComponent<EnterAct>().enabled);
        Assert.False(player.GetComponent<FPScontroller>().enabled);
        Assert.False(player.weaponCam.enabled);
        Assert.False(Part("Model").GetComponent<Animator>().enabled);
        Assert.False(Part("Spine").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Part("Spine").GetComponent<BoxCollider>().enabled);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        Assert.Equal(0, player.gameObject.layer);
        // Death moves the player to layer 0, and the sensor drops it.
        Assert.Empty(sensor.DetectedObjects);
        Assert.True(player.DeathUI.gameObject.activeSelf);
        // ResetPlayerState turns the controls back on directly.
        player.ResetPlayerState();
        Assert.True(player.GetComponent<EnterAct>().enabled && player.GetComponent<FPScontroller>().enabled);

        Game.Do("press respawn", "wait 100");
        Assert.True(player == null);
        Player next = Game.One<Player>();
        Assert.Equal("Ranger", next.Rig.name);
        Assert.Equal(100, next.GetComponent<PlayerHealth>().CurrentHealth);
        // The respawned player is a fresh Ranger with 100 health on layer 3.
        Assert.Equal(3, next.gameObject.layer);
        player = next;
        player.takeDamage(200, 100);
        Game.Do("press menu", "wait 2");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SprintingDrainsTheBattery()
    {
        Spawned();
        Slider slider = Part("Battery").GetComponent<Slider>();
        Game.Do("Move 0 1", "wait 50");
        Assert.Equal(100, slider.value);
        Game.Do("Sprint", "wait 100");
        // 100 frames of sprinting take about 20 off the battery, and the fill turns to red 0.2,
        // green 0.8.
        Game.Near(80, slider.value, 1);
        Color fill = Part("BatteryFill").GetComponent<Image>().color;
        Game.Near(0.2, fill.r, 0.02);
        Game.Near(0.8, fill.g, 0.02);
    }

    [Fact]
    public void FpsCounterRefreshesAboutEveryTenFrames()
    {
        Spawned();
        Text counter = Part("FPS").GetComponent<Text>();
        Assert.Equal("FPS: 50", counter.text);
        int Refresh()
        {
            // Clearing the text and stepping frames until it is written again counts one refresh
            // interval. The first call lines up with the counter's cycle, and the second returns
            // 11.
            counter.text = "";
            int frames = 0;
            for (; counter.text == ""; frames++) Engine.Frame();
            return frames;
        }
        Refresh();
        Assert.Equal(11, Refresh());
        Assert.Equal("FPS: 50", counter.text);
    }
}
