/*
 * The tests press menu buttons through Game and check which UI windows exist, which scene is
 * active, and the character preview. One test covers moving between the title, character and
 * options windows, the debug event and quitting. Another covers the character dropdown, the
 * preview rig, its stat sliders, and starting the game into scene 2. The last checks that the
 * preview turns only while Click is held.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 1-3: title screen, UI windows, character select, turning the preview.
public class MenuTests
{
    /// <summary>
    /// FindObjectsOfType skips inactive objects, so a window only counts while it is active.
    /// </summary>
    static bool Visible(string name) => Object.FindObjectsOfType<UIEntity>().Any(w => w.name == name);

    [Fact]
    public void TitleWindowsAndQuit()
    {
        Game.Start();
        Assert.True(Visible("TitleWindow"));
        var log = new StringWriter();
        TextWriter console = System.Console.Out;
        // Console output is captured only around the debug press, so the event's message can be
        // searched for.
        System.Console.SetOut(log);
        Game.Do("press debug");
        System.Console.SetOut(console);
        Assert.Contains("this Event has Fired", log.ToString());
        Game.Do("press play", "wait 2");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Visible("CharacterWindow") && !Visible("OptionsWindow"));
        Game.Do("press options", "wait 1");
        Assert.True(Visible("OptionsWindow") && !Visible("CharacterWindow"));
        Game.Do("press characters", "press back", "wait 1");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // Going back to scene 0 destroys the persistent preview player.
        Assert.True(DoNotDestroy.Player == null);
        Assert.False(Host.Quit);
        Game.Do("press quit");
        Assert.True(Host.Quit);
    }

    [Fact]
    public void CharacterSelectShowsTheChosenRig()
    {
        Game.Start();
        Game.Do("press play", "wait 3");
        Assert.Equal(new[] { "Ranger", "Tank" }, Game.One<TMP_Dropdown>().options.Select(o => o.text));
        Player preview = Game.One<Player>();
        Assert.Equal("Ranger", preview.Rig.name);
        Assert.Equal(new Vector3(0, 0.9f, 3), preview.transform.position);
        Assert.Same(preview.gameObject, DoNotDestroy.Player);
        Assert.Equal("Burst Rifle(Clone)", preview.GetComponent<FPScontroller>().WeaponHolder.weapons[0].name);
        FPScontroller asset = Prefabs.Characters[0].GetComponent<FPScontroller>();
        Assert.False(asset.isInMainMneu);
        // The preview's gun and menu flag do not carry over to the prefab asset.
        Assert.Null(asset.WeaponHolder.weapons[0]);
        Assert.False(Leviathan.Find.FindChild(preview.transform, "HUD").activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        float[] Stats() => Game.One<StatsUI>().sliders.Select(s => s.value).ToArray();
        // These are the Ranger's slider values. The Tank's values below differ in every slot.
        Assert.Equal(new float[] { 100, 5, 6, 4, 50, 10, 13 }, Stats());

        Game.Do("press select 1", "wait 2");
        // Choosing another character destroys the previous preview and spawns a new one.
        Assert.True(preview == null);
        Assert.Equal("Tank", Game.One<Player>().Rig.name);
        Assert.Equal(new float[] { 150, 8, 3, 2, 100, 6, 10 }, Stats());

        Game.Do("press start", "wait 1");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(DoNotDestroy.Player);
    }

    [Fact]
    public void ClickAndLookTurnThePreviewAboutY()
    {
        Game.Start();
        // Look without Click leaves the preview at 180°.
        Game.Do("press play", "wait 3", "Look 5 3", "wait 10");
        Transform preview = Game.One<Player>().transform;
        Transform camera = Game.One<Look>().transform;
        Game.Near(180, preview.eulerAngles.y);
        Game.Do("Click", "wait 10");
        float turned = preview.eulerAngles.y;
        Assert.True(System.Math.Abs(turned - 180) > 10);
        // While Click is held, the look turns only the preview, and the camera's pitch stays at 0.
        Game.Near(0, camera.localEulerAngles.x);
        Game.Do("Click up", "wait 10");
        // After release the preview stays where it was turned.
        Game.Near(turned, preview.eulerAngles.y);
    }
}
