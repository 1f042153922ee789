// The assets that Unity's project would hold, built in code with blank art: rigs, gun blueprints,
// prefabs and tiles.
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using static Build;
using Side = LevelTile.TileSideType;

public static class Prefabs
{
    public static BluePrintRig[] Rigs;
    public static BluePrintGun[] Blueprints;
    public static GameObject[] Characters, Guns;
    public static GameObject Shell, Sight, HitFX, DestroyFX, HandMonster, Scout, SecurityCamera;
    public static VolumeProfile Profile;
    public static UniversalRenderPipelineAsset Pipeline;

    public static void Create()
    {
        // AssetMode is on for the whole build and cleared at the end, so every object made in
        // between is made while it is set.
        Engine.AssetMode = true;
        // Arguments map in order to health, STR, AGL, INT, armor, battery, damage resistance,
        // move, sprint and jump; e.g. Ranger has health 100, armor 50, move 5, sprint 8 and jump
        // 1.5.
        Rigs = new[] { Rig("Ranger", 100, 5, 6, 4, 50, 10, 10, 5, 8, 1.5f), Rig("Tank", 150, 8, 3, 2, 100, 6, 30, 4, 6, 1f) };
        Shell = new GameObject("Shell_9mm");
        Shell.AddComponent<Rigidbody>();
        Child("Bullet_9", Shell);
        Child("Casing", Shell);
        // Sight must exist before GunPrefab is handed it for the SMG.
        Sight = new GameObject("RedDot");
        Sight.AddComponent<Sight>().sightDot = Child("Dot", Sight, new Vector3(0, 0.03f, 0)).transform;
        Child("AttachmentPos", Sight, new Vector3(0, -0.02f, 0));
        HitFX = new GameObject("HitFX", typeof(ParticleSystem));
        DestroyFX = new GameObject("DestroyFX", typeof(ParticleSystem));
        // After the shoot type come fire rate, damage, armor penetration, magazine size and shots
        // per burst; e.g. the Burst Rifle has fire rate 3 and fires 3-shot bursts of 15 damage
        // with 40 penetration from a 24-round magazine.
        Blueprints = new[]
        {
            Gun("Pistol", BluePrintGun.ShootType.SemiAuto, 2, 20, 30, 12, 1),
            Gun("SMG", BluePrintGun.ShootType.FullAuto, 1, 10, 20, 30, 1),
            Gun("Burst Rifle", BluePrintGun.ShootType.Burrst, 3, 15, 40, 24, 3)
        };
        // Guns line up with Blueprints by index, and only the SMG gets the red dot sight.
        Guns = new[] { GunPrefab(Blueprints[0], null), GunPrefab(Blueprints[1], Sight), GunPrefab(Blueprints[2], null) };
        // Characters line up with Rigs by index; only the second, Tank, may hold a third weapon.
        Characters = new[] { Character(Rigs[0]), Character(Rigs[1]) };
        Characters[1].GetComponent<FPScontroller>().WeaponHolder.canHaveThridWpn = true;
        HandMonster = Monster();
        Scout = ScoutPrefab();
        SecurityCamera = Camera();
        // Tiles are registered under three resource groups: one starter tile, four level tiles and
        // one tile that blocks on every side.
        Engine.AddResource("StarterTiles", Tile("StartRoom", Side.inside, Side.outside, Side.inside, Side.outside));
        Engine.AddResource("LevelTiles", Tile("Hall", Side.inside, Side.outside, Side.inside, Side.outside));
        Engine.AddResource("LevelTiles", Tile("Cross", Side.inside, Side.inside, Side.inside, Side.inside));
        Engine.AddResource("LevelTiles", Tile("Yard", Side.outside, Side.outside, Side.outside, Side.outside));
        Engine.AddResource("LevelTiles", Tile("Corner", Side.inside, Side.inside, Side.outside, Side.outside));
        Engine.AddResource("BlockerTiles", Tile("Wall", Side.blocker, Side.blocker, Side.blocker, Side.blocker));
        Profile = ScriptableObject.CreateInstance<VolumeProfile>();
        // Only the first glitch effect has its enable flag set here; the others keep their
        // defaults.
        Profile.Add<Limitless_Glitch1>().enable.value = true;
        Profile.Add<LimitlessGlitch10>();
        Profile.Add<LimitlessGlitch11>();
        Profile.Add<LimitlessGlitch12>();
        Profile.Add<LimitlessGlitch16>();
        Profile.Add<LimitlessGlitch18>();
        Profile.Add<CustomTexV>();
        Pipeline = ScriptableObject.CreateInstance<UniversalRenderPipelineAsset>();
        Engine.AssetMode = false;
    }

    static BluePrintRig Rig(string name, int health, int str, int agl, int intel, int armor, int battery, int res, float move, float sprint, float jump)
    {
        var rig = ScriptableObject.CreateInstance<BluePrintRig>();
        rig.name = name;
        rig.Health = health;
        rig.STR = str;
        rig.AGL = agl;
        rig.INT = intel;
        rig.Armor = armor;
        rig.BatteryCapacity = battery;
        rig.DamageRes = res;
        rig.MoveSpeed = move;
        rig.SprintSpeed = sprint;
        rig.JumpHight = jump;
        return rig;
    }

    static BluePrintGun Gun(string name, BluePrintGun.ShootType type, float fireRate, int damage, int pen, int mag, int burst)
    {
        var gun = ScriptableObject.CreateInstance<BluePrintGun>();
        gun.name = name;
        gun.shootType = type;
        gun.fireRate = fireRate;
        gun.damage = damage;
        gun.armorPen = pen;
        gun.MagSize = mag;
        gun.ShotsPerBurst = burst;
        // Every gun shares the same aim speed, recoil, swap and reload speed, hand positions and a
        // sound detection range of 40.
        gun.ads_Speed = 10;
        gun.reciolUp = 2;
        gun.reciolSide = 1;
        gun.SwapSpeed = 1;
        gun.RealodSpeed = 1;
        gun.HIP_POS = new Vector3(0.2f, -0.2f, 0.4f);
        gun.ADS_POS = new Vector3(0, -0.1f, 0.3f);
        gun.recoilRot = new Vector3(4, 0, 2);
        gun.reciolPos = new Vector3(1, 1, 3);
        // Every blueprint fires the one shared Shell prefab, so Shell must be built before Gun is
        // called.
        gun.Bullet = Shell;
        gun.soundDetectionRange = 40;
        return gun;
    }

    static GameObject GunPrefab(BluePrintGun blueprint, GameObject sight)
    {
        var root = new GameObject(blueprint.name);
        var gun = root.AddComponent<Gun>();
        Box(root, new Vector3(0.2f, 0.3f, 0.6f));
        // The Animator is fetched, not added, so it must already be on root after
        // AddComponent<Gun>; its SHOOT clip calls ejectShell at time 0.
        root.GetComponent<Animator>().runtimeAnimatorController = Clips(("SHOOT", "ejectShell", 0));
        gun.bluePrint = blueprint;
        // A null sight leaves the gun without one.
        gun.sight = sight;
        Child("ShellEjection", root, new Vector3(0.05f, 0.05f, 0));
        Child("SightPos", root, new Vector3(0, 0.12f, 0));
        gun.LeftHandIK = Child("LeftHandIK", root, new Vector3(-0.1f, -0.1f, -0.2f)).transform;
        gun.RightHandIK = Child("RightHandIK", root, new Vector3(0.05f, -0.1f, 0.1f)).transform;
        gun.ShootFX = Child("Muzzle", root, new Vector3(0, 0, -0.35f), typeof(ParticleSystem));
        return root;
    }

    static GameObject Character(BluePrintRig rig)
    {
        var root = new GameObject(rig.name) { layer = 3 };
        var player = root.AddComponent<Player>();
        var controller = root.AddComponent<FPScontroller>();
        // EnterAct and CharacterController are fetched, not added, so they must already be on root
        // once Player and FPScontroller are added.
        var input = root.GetComponent<EnterAct>();
        var body = root.GetComponent<CharacterController>();
        body.height = 1.8f;
        body.radius = 0.4f;
        root.AddComponent<PlayerHealth>();
        root.AddComponent<PlayerArmor>();
        root.AddComponent<PlayerBattery>();
        var animController = root.AddComponent<FPSAnimController>();
        player.Rig = rig;
        player.DamageRes = rig.DamageRes;

        // The camera sits 0.7 above the root, near the top of the 1.8-high body, and the follow
        // target and weapon holder are its children, so they move with it.
        var cam = Child("Camera", root, new Vector3(0, 0.7f, 0));
        input.camera = cam.AddComponent<UnityEngine.Camera>();
        var follow = Child("FollowTarget", cam);
        var holderObject = Child("WeaponHolder", cam, new Vector3(0.25f, -0.25f, 0.5f));
        var holder = holderObject.AddComponent<WeaponHolder>();
        holder.DropItemPos = Child("DropPos", holderObject, new Vector3(0, 0, 1)).transform;
        controller.WeaponHolder = holder;
        cam.AddComponent<Look>().weaponHolder = holder;
        // The weapon camera is a sibling of the main camera at the same height, and
        // MianCameraController gets the main camera as its target.
        var weaponCam = Child("WeaponCamera", root, new Vector3(0, 0.7f, 0));
        player.weaponCam = weaponCam.AddComponent<UnityEngine.Camera>();
        weaponCam.AddComponent<MianCameraController>().target = cam.transform;

        // The model is lowered by 0.9, half the body height, so its origin is at the bottom of a
        // CharacterController centred on the root.
        var model = Child("Model", root, new Vector3(0, -0.9f, 0));
        animController.anim = model.AddComponent<Animator>();
        var ik = model.AddComponent<IKHandler>();
        model.AddComponent<RagDoll>();
        var armature = Child("Armature", model);
        model.AddComponent<FeetLeveler>().keepAtZero = armature;
        var spine = Child("Spine", armature, new Vector3(0, 1.1f, 0), typeof(Rigidbody));
        Box(spine, new Vector3(0.4f, 0.7f, 0.3f));
        // The weapon holder and the IK handler share the same two hand objects, and both look
        // targets are the camera's follow target.
        holder.followLeft = Hand("LeftHand", armature, new Vector3(-0.2f, 1.3f, 0.4f));
        holder.followRight = Hand("RightHand", armature, new Vector3(0.2f, 1.3f, 0.4f));
        ik.leftHandObj = holder.followLeft.transform;
        ik.rightHandObj = holder.followRight.transform;
        ik.lookLObj = ik.lookRObj = follow.transform;
        // GunSocket sits under the armature but is given the weapon holder under the camera as the
        // transform to parent to.
        Child("GunSocket", armature).AddComponent<weaponParenting>().parentTo = holderObject.transform;

        var hud = UI("HUD", root);
        var hudManager = hud.AddComponent<HUDManager>();
        // The armor and health bars run from 0 to 1, while the battery bar runs to 100.
        Slider("ArmorBar", hud, 1);
        Slider("HealthBar", hud, 1);
        for (int i = 0; i < 5; i++) hudManager.ArmorDamage_imgs.Add(UI("ArmorCrack" + i, hud).AddComponent<Image>());
        hudManager.BloodVinette = UI("BloodVignette", hud).AddComponent<Image>();
        // The vignette starts red with zero alpha, so it is invisible until its alpha is raised.
        hudManager.BloodVinette.color = new Color(1, 0, 0, 0);
        var battery = Slider("Battery", hud, 100);
        var batteryUI = battery.gameObject.AddComponent<BatteryUI>();
        batteryUI.slider = battery;
        batteryUI.fill = UI("BatteryFill", battery.gameObject).AddComponent<Image>();
        batteryUI.gradient.SetKeys(new[] { new GradientColorKey(Color.red, 0), new GradientColorKey(Color.green, 1) }, new[] { new GradientAlphaKey(1, 0) });
        input.EnteractText = UI("InteractText", hud).AddComponent<TMP_Text>();
        var inventory = UI("Inventory", hud);
        var inventoryManager = inventory.AddComponent<InventoryManager>();
        // These fields are set by name through reflection: the inventory panel, and the drop
        // position shared with the weapon holder.
        Set(inventoryManager, "Inventory", UI("InventoryPanel", inventory));
        Set(inventoryManager, "itemDropPos", holder.DropItemPos);
        var fps = UI("FPS", hud);
        Set(fps.AddComponent<DebugFPSCounter>(), "_fpsText", fps.AddComponent<Text>());

        var death = UI("DeathUI", root);
        player.DeathUI = (RectTransform)death.transform;
        // respawn calls respawn on the Player; menu calls exitToMainMenu on a DeathUIPlayer added
        // to the death UI itself.
        Button("respawn", death, player, "respawn");
        Button("menu", death, death.AddComponent<DeathUIPlayer>(), "exitToMainMenu");
        return root;
    }

    static IKController Hand(string name, GameObject parent, Vector3 position)
    {
        var hand = Child(name, parent, position).AddComponent<IKController>();
        hand.follow = false;
        return hand;
    }

    static void Sensor(GameObject owner, Vector3 position, Vector3 size, params string[] methods)
    {
        var sensor = Child("sensor", owner, position);
        // The sensor is on the Ignore Raycast layer and uses a trigger MeshCollider scaled by
        // size; for enemies this is 12 by 4 by 12, placed 6 ahead.
        sensor.layer = LayerMask.NameToLayer("Ignore Raycast");
        sensor.transform.localScale = size;
        sensor.AddComponent<MeshCollider>().isTrigger = true;
        var trigger = sensor.AddComponent<SensorToolkit.TriggerSensor>();
        // Only objects on the Player layer are detected, through a one-bit layer mask.
        trigger.detectionLayers = 1 << LayerMask.NameToLayer("Player");
        // Each named method is added as a persistent listener on the MonoBehaviour that
        // GetComponent returns from the owner.
        foreach (string method in methods) trigger.OnDetected.AddPersistentListener(owner.GetComponent<MonoBehaviour>(), method);
    }

    static T Enemy<T>(string name, Vector3 size, bool trigger, int health, int armor) where T : Enemy
    {
        var root = new GameObject(name);
        var enemy = root.AddComponent<T>();
        Box(root, size, trigger);
        root.AddComponent<MeshRenderer>();
        enemy.isDestoryable = true;
        enemy.health = health;
        enemy.armor = armor;
        enemy.damageRes = 10;
        enemy.moveSpeed = 3;
        enemy.damageFX = HitFX;
        enemy.destoryFX = DestroyFX;
        // The NavMeshAgent is fetched, not added, so it must already be on root after
        // AddComponent<T>.
        root.GetComponent<NavMeshAgent>().stoppingDistance = 1.5f;
        Sensor(root, new Vector3(0, 0, 6), new Vector3(12, 4, 12), "OnDetect", "vision");
        return enemy;
    }

    static GameObject Monster()
    {
        // The hand monster's collider is a 3 by 2 by 3 trigger, and its sensor calls both OnDetect
        // and vision.
        var monster = Enemy<HandMonster>("HandMonster", new Vector3(3, 2, 3), true, 30, 20);
        monster.damage = 10;
        monster.ArmorPen = 20;
        var model = Child("Model", monster.gameObject);
        // The ATTACK clip calls DealDamage at time 0.5.
        model.AddComponent<Animator>().runtimeAnimatorController = Clips(("ATTACK", "DealDamage", 0.5f));
        model.AddComponent<HandMonsterDamageRef>();
        return monster.gameObject;
    }

    static GameObject ScoutPrefab()
    {
        var scout = Enemy<Scout>("Scout", new Vector3(1, 2, 1), false, 20, 0);
        scout.currentState = global::Enemy.MainStates.Raom;
        scout.raomDistance = 10;
        return scout.gameObject;
    }

    /// <summary>
    /// This method's name hides the Camera type inside Prefabs, which is why Character writes
    /// UnityEngine.Camera in full.
    /// </summary>
    static GameObject Camera()
    {
        var root = new GameObject("SecurityCam");
        var cam = root.AddComponent<SecurityCam>();
        Box(root, new Vector3(0.5f, 0.5f, 1));
        root.AddComponent<MeshRenderer>();
        cam.isDestoryable = true;
        cam.health = 20;
        cam.damageFX = HitFX;
        cam.destoryFX = DestroyFX;
        Child("Spot Light", root);
        Sensor(root, new Vector3(0, -2, -6), new Vector3(8, 4, 10), "OnDetect");
        return root;
    }

    static GameObject Tile(string name, Side north, Side east, Side south, Side west)
    {
        var root = new GameObject(name);
        // Sides are stored as north, east, south, west, so Corner is inside on north and east and
        // outside on south and west.
        root.AddComponent<LevelTile>().Sides = new[] { north, east, south, west };
        // The floor is a 50 by 50 box, 1 thick and centred 0.5 below the root, so its top is level
        // with the root.
        Box(Child("Floor", root, new Vector3(0, -0.5f, 0), typeof(MeshRenderer)), new Vector3(50, 1, 50));
        var outline = Child("Outline", root);
        outline.layer = LayerMask.NameToLayer("Ignore Raycast");
        // The outline is a unit trigger box on the Ignore Raycast layer, and RoomOutline is given
        // the tile's size of 50.
        Box(outline, Vector3.one, true);
        outline.AddComponent<RoomOutline>().size = 50;
        return root;
    }
}
