// Plays Unity's part at run time: starts the player, turns typed commands into the Input System's
// messages, button clicks, frames and window resizes, and prints what the screen shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    static readonly string[] buttons = { "Jump", "Crouch", "Sprint", "Attack", "Aim", "Ability2", "Ability3", "Inventory", "Click" };
    public static bool Quit { get; private set; }

    /// <summary>
    /// Prefabs are built before the first scene loads because the scene builders read their fields,
    /// and Scenes.Load is hooked before LoadScene(0) so the title scene gets built; the final Frame
    /// then runs one frame.
    /// </summary>
    public static void Start(int seed)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(seed);
        Quit = false;
        Prefabs.Create();
        SceneManager.sceneLoaded += Scenes.Load;
        // Quit stops the frame loop in wait and is read by the caller's command loop.
        Application.quitting += () => Quit = true;
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>Runs one command line and returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string command = words[0];
        // Parses the i-th word with the invariant culture, so "0.5" means one half whatever the
        // machine's locale.
        float Number(int i) => float.Parse(words[i], System.Globalization.CultureInfo.InvariantCulture);
        switch (command)
        {
            case "wait":
                // Runs the given number of frames, or one if none is given: "wait 30" runs up to
                // 30 frames, stopping early once Quit is set. The count is truncated to an int.
                for (int i = 0; i < (words.Length > 1 ? (int)Number(1) : 1) && !Quit; i++)
                {
                    // While the cursor is locked, each frame first points at the screen centre,
                    // e.g. (960, 540) on a 1920 by 1080 screen.
                    if (Cursor.lockState == CursorLockMode.Locked) Send("OnPoint", new Vector2(Screen.width / 2f, Screen.height / 2f));
                    Engine.Frame();
                }
                return "";
            case "Move":
            case "Look":
            case "Point":
                // e.g. "Move 0 1" sends OnMove with Vector2(0, 1).
                Send("On" + command, new Vector2(Number(1), Number(2)));
                return "";
            case "press":
                // The name is every word after press up to the first integer word, and a trailing
                // integer counts as the number only when there are at least three words: "press
                // select 2" gives name select and number 2, while "press respawn" gives number -1.
                return Press(string.Join(" ", words.Skip(1).TakeWhile(w => !int.TryParse(w, out _))), words.Length > 2 && int.TryParse(words[^1], out int n) ? n : -1);
            case "show":
                // With arguments, the rest of the line names one object to inspect; alone, it
                // lists the whole screen.
                return words.Length > 1 ? Inspect(string.Join(" ", words.Skip(1))) : Show();
            case "resize":
                Screen.SetResolution((int)Number(1), (int)Number(2), false);
                return "";
        }
        if (buttons.Contains(command))
        {
            // Held buttons: "Jump" sends OnJump true and "Jump up" sends false; any other second
            // word still counts as pressed.
            Send("On" + command, !(words.Length > 1 && words[1] == "up"));
            return "";
        }
        return "unknown command: " + line;
    }

    static void Send(string message, object value)
    {
        // Only the first PlayerInput found gets the message; with none present the command does
        // nothing.
        PlayerInput input = UnityEngine.Object.FindObjectsOfType<PlayerInput>().FirstOrDefault();
        if (input != null) input.SendMessage(message, new InputValue(value));
    }

    static string Press(string name, int number)
    {
        // Buttons are matched by name before dropdowns, so a button wins when both share a name.
        Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name);
        if (button != null)
        {
            button.onClick.Invoke();
            return "";
        }
        TMP_Dropdown dropdown = UnityEngine.Object.FindObjectsOfType<TMP_Dropdown>().FirstOrDefault(d => d.name == name);
        if (dropdown == null) return "no button " + name + " on screen";
        // For a dropdown, the number is the option index, as listed by show.
        dropdown.value = number;
        return "";
    }

    /// <summary>What the screen shows.</summary>
    public static string Show()
    {
        // Lines come in a fixed order: scene index, windows, buttons, dropdown options, texts,
        // sliders, players, enemies, active effects, cursor.
        var lines = new List<string> { "scene: " + SceneManager.GetActiveScene().buildIndex };
        foreach (UIEntity window in UnityEngine.Object.FindObjectsOfType<UIEntity>()) lines.Add("window: " + window.name);
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>()) lines.Add("button: " + button.name);
        foreach (TMP_Dropdown dropdown in UnityEngine.Object.FindObjectsOfType<TMP_Dropdown>())
            lines.Add("dropdown " + dropdown.name + ": " + string.Join(", ", dropdown.options.Select((o, i) => i + " " + o.text)));
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) lines.Add("text " + text.name + ": " + text.text);
        foreach (TMP_Text text in UnityEngine.Object.FindObjectsOfType<TMP_Text>()) lines.Add("text " + text.name + ": " + text.text);
        // The value shows at most two decimals, e.g. 0.456 prints as 0.46.
        foreach (Slider slider in UnityEngine.Object.FindObjectsOfType<Slider>()) lines.Add("slider " + slider.name + ": " + slider.value.ToString("0.##") + " / " + slider.maxValue);
        foreach (Player player in UnityEngine.Object.FindObjectsOfType<Player>())
        {
            var controller = player.GetComponent<FPScontroller>();
            // Empty weapon slots print as a dash.
            string Weapon(Weapon w) => w == null ? "-" : w.name;
            lines.Add("player " + player.name + ": at " + player.transform.position + " facing " + player.transform.eulerAngles.y.ToString("0")
                + ", " + controller.getStatus() + (controller.getGrounded() ? ", grounded" : ", in the air")
                + ", health " + player.GetComponent<PlayerHealth>().CurrentHealth + ", armor " + player.GetComponent<PlayerArmor>().CurrentArmor
                + ", battery " + player.GetComponent<PlayerBattery>().PercentBattery.ToString("0") + "%"
                + ", weapons [" + string.Join(", ", controller.WeaponHolder.weapons.Select(Weapon)) + "] slot " + controller.WeaponHolder.curretnWpnActive);
        }
        foreach (Enemy enemy in UnityEngine.Object.FindObjectsOfType<Enemy>())
            lines.Add("enemy " + enemy.name + ": " + enemy.currentState + ", health " + enemy.health + ", armor " + enemy.armor + ", at " + enemy.transform.position);
        // An effect is listed only if it is active in the profile and also reports IsActive, and
        // each listed effect shows its own public fields.
        foreach (Volume volume in UnityEngine.Object.FindObjectsOfType<Volume>())
            foreach (VolumeComponent effect in volume.profile.components)
                if (effect.active && ((IPostProcessComponent)effect).IsActive())
                    lines.Add("effect: " + effect.GetType().Name + string.Concat(effect.GetType().GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public).Select(f => ", " + f.Name + " " + Format(f.GetValue(effect)))));
        lines.Add("cursor: " + Cursor.lockState + (Cursor.visible ? ", visible" : ", hidden"));
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>A live object as Unity's inspector shows it.</summary>
    public static string Inspect(string name)
    {
        // Inactive objects are searched too, and when several share the name an active one is
        // preferred.
        GameObject go = UnityEngine.Object.FindObjectsOfType<GameObject>(true).Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (go == null) return "no object " + name;
        Transform t = go.transform;
        var lines = new List<string>
        {
            go.name + (go.activeSelf ? "" : " (inactive)") + ", layer " + go.layer,
            "  Transform: position " + t.localPosition + ", rotation " + t.localEulerAngles + ", scale " + t.localScale + "; world " + t.position
        };
        // Skip(1) drops the Transform, which is always the first component and is already printed
        // above.
        foreach (Component c in go.GetComponents<Component>().Skip(1))
        {
            lines.Add("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : "") + ":");
            // Walks from the component's own type up to, but not including, MonoBehaviour,
            // Behaviour or Component, so the shared engine members are left out.
            for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (MemberInfo member in type.GetMembers(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object value;
                    try
                    {
                        // Private fields as the inspector shows them: the scripts' own [SerializeField] ones.
                        if (member is FieldInfo f && (f.IsPublic || type.Assembly != typeof(Component).Assembly && f.IsDefined(typeof(SerializeField)) && !f.Name.StartsWith("<"))) value = f.GetValue(c);
                        else if (member is PropertyInfo p && p.GetIndexParameters().Length == 0 && p.GetGetMethod() != null) value = p.GetValue(c);
                        else continue;
                    }
                    catch (Exception)
                    {
                        // A member whose getter throws is left out rather than ending the listing.
                        continue;
                    }
                    lines.Add("    " + member.Name + " = " + Format(value));
                }
        }
        return string.Join(Environment.NewLine, lines);
    }

    static string Format(object value)
    {
        switch (value)
        {
            case null:
                return "null";
            case UnityEngine.Object o:
                // Unity's bool check is false for destroyed objects, so they also print as null.
                return o ? o.name : "null";
            // string is matched before IEnumerable so text is not printed as a list of characters;
            // collections are formatted item by item, recursively.
            case string s:
                return s;
            case IEnumerable items:
                return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
            default:
                return value.ToString();
        }
    }
}
