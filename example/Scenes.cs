// The three scenes of the build, made when SceneManager loads them: 0 title, 1 menu, 2 level.
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Build;

public static class Scenes
{
    public static void Load(Scene scene, LoadSceneMode mode)
    {
        // Build index 0 is the title and 1 the menu; every other index, 2 included, builds the
        // level.
        if (scene.buildIndex == 0) Title();
        else if (scene.buildIndex == 1) Menu();
        else Level();
    }

    static void Title()
    {
        var events = new GameObject("UIEventSystem").AddComponent<UIEventSystem>();
        // Windows are UI objects with no parent, so they sit at the scene root.
        var window = UI("TitleWindow", null);
        window.AddComponent<UIEntity>();
        UI("Title", window).AddComponent<Text>().text = "Title";
        // play calls LoadScene on the UIEventSystem with argument 1, opening the menu scene.
        Button("play", window, events, "LoadScene", 1);
        Button("quit", window, events, "exitApp");
        Button("debug", window, window.AddComponent<DebugUIElements>(), "UIEventFired");
        new GameObject("Cube", typeof(MeshRenderer)).AddComponent<Rotate_Cube>().speed = new Vector3(0, 1, 0);
    }

    static void Menu()
    {
        new GameObject("UIEventSystem").AddComponent<UIEventSystem>();
        // The library's lists are written by reflection from the built prefabs, with the red dot
        // as its one attachment.
        var library = new GameObject("AssetLiberary").AddComponent<AssetLiberary>();
        Set(library, "Characters", Prefabs.Characters);
        Set(library, "Guns", Prefabs.Guns);
        Set(library, "Attachments", new[] { Prefabs.Sight });
        var characters = UI("CharacterWindow", null);
        var options = UI("OptionsWindow", null);
        var menuObject = new GameObject("MenuManager");
        var menu = menuObject.AddComponent<MenuManager>();
        // The character window is the starting window, and the options and characters buttons call
        // InFocus on each other's UIEntity to switch between the two.
        menu.StartingWidnow = characters.AddComponent<UIEntity>();
        menu.CharacterSelect = UI("select", characters).AddComponent<TMP_Dropdown>();
        // The dropdown gets a TMP_Text caption child, and each value change calls OnValueChanged
        // on the menu.
        menu.CharacterSelect.captionText = UI("Caption", menu.CharacterSelect.gameObject).AddComponent<TMP_Text>();
        menu.CharacterSelect.onValueChanged.AddPersistentListener(menu, "OnValueChanged");
        Button("start", characters, menu, "startGame");
        Button("back", characters, menu, "back");
        Button("options", characters, options.AddComponent<UIEntity>(), "InFocus");
        Button("characters", options, menu.StartingWidnow, "InFocus");
        // The preview spot is 3 ahead of the origin and turned 180 degrees to face back towards
        // it.
        menu.spawnLocation = Child("PreviewSpot", null, new Vector3(0, 0, 3)).transform;
        menu.spawnLocation.rotation = Quaternion.Euler(0, 180, 0);
        // weapons gets a single slot, left empty here.
        menu.weapons = new GameObject[1];
        var stats = UI("Stats", null).AddComponent<StatsUI>();
        // Each slider's maximum sets its stat's full scale: health and armor 200; STR, AGL and INT
        // 10; battery and speed 20.
        stats.sliders = new[]
        {
            Slider("Health", stats.gameObject, 200), Slider("STR", stats.gameObject, 10), Slider("AGL", stats.gameObject, 10),
            Slider("INT", stats.gameObject, 10), Slider("Armor", stats.gameObject, 200), Slider("Battery", stats.gameObject, 20),
            Slider("Speed", stats.gameObject, 20)
        };
    }

    static void Level()
    {
        new GameObject("LevelManager").AddComponent<LevelManager>();
        new GameObject("UIEventSystem").AddComponent<UIEventSystem>();
        new GameObject("EnemyEventSystem").AddComponent<EnemyEventSystem>();
        var loading = UI("LoadingScreen", null);
        loading.AddComponent<LoadingScreenManager>();
        Slider("LoadingBar", loading, 1).gameObject.AddComponent<loadingBar>();
        new GameObject("NavMesh", typeof(NavMeshSurface)).AddComponent<bakeNavMesh>();
        new GameObject("PlayerSpawnPos").AddComponent<PlayerSpawnPos>();

        // The three guns sit 2 apart at x -2, 0 and 2, 4 ahead at height 1.6, turned to face the
        // origin.
        Place(Prefabs.Guns[0], new Vector3(0, 1.6f, 4), Quaternion.Euler(0, 180, 0));
        Place(Prefabs.Guns[1], new Vector3(-2, 1.6f, 4), Quaternion.Euler(0, 180, 0));
        Place(Prefabs.Guns[2], new Vector3(2, 1.6f, 4), Quaternion.Euler(0, 180, 0));
        var ammo = new GameObject("Ammo");
        ammo.transform.position = new Vector3(0, 1.6f, 9);
        Box(ammo, new Vector3(0.4f, 0.4f, 0.4f));
        ammo.AddComponent<Ammo>().ItemName = "9mm Ammo";
        var crate = new GameObject("Crate", typeof(MeshRenderer));
        crate.transform.position = new Vector3(-4, 1, 6);
        Box(crate, new Vector3(1, 2, 1));
        var crateBody = crate.AddComponent<Enviroment>();
        crateBody.isDestoryable = true;
        crateBody.health = 10;
        crateBody.damageFX = Prefabs.HitFX;
        crateBody.destoryFX = Prefabs.DestroyFX;
        Place(Prefabs.SecurityCamera, new Vector3(8, 3, 12), Quaternion.identity);
        // The spawner gets the hand monster prefab, a spawn interval of 2 and a unit count of 2.
        var spawner = new GameObject("HandMonsterSpawner").AddComponent<Spawner>();
        spawner.transform.position = new Vector3(-10, 0.9f, 15);
        spawner.listOfentities = Prefabs.HandMonster;
        spawner.spawnInterval = 2;
        spawner.numUnits = 2;
        // The Scout, like the spawner, sits at height 0.9, just under half the height of its
        // 2-high box.
        Place(Prefabs.Scout, new Vector3(10, 0.9f, 20), Quaternion.identity);

        var volume = new GameObject("PostProcess").AddComponent<Volume>();
        volume.profile = Prefabs.Profile;
        volume.gameObject.AddComponent<GlitchEffectsManipulationExample>().volume = volume;
        new GameObject("Pipeline").AddComponent<AutoLoadPipelineAsset>().pipelineAsset = Prefabs.Pipeline;
        // The render texture is 256 by 256 with a 24-bit depth buffer, written by reflection into
        // the texture field.
        Set(new GameObject("WeaponView").AddComponent<RenderTextureAutoResolution>(), "texture", new RenderTexture(256, 256, 24) { name = "WeaponView" });
    }

    static GameObject Place(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        // Instantiate names the copy with a (Clone) suffix, and restoring the prefab's name lets
        // show and press find it by name.
        GameObject placed = Object.Instantiate(prefab, position, rotation);
        placed.name = prefab.name;
        return placed;
    }
}
