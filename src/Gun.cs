/*
 * Gun is a pickup weapon whose stats all come from a BluePrintGun. Interact puts it into a free
 * slot of the player's WeaponHolder, or drops the active weapon and takes its slot, and setWeapon
 * then parents it to the holder with physics off. Start reads the blueprint, attaches the sight
 * and works out the aiming position. While the gun is held, FixedUpdate runs InputCheck, which
 * moves it between hip and aim, fires through shoot and FireShot, reloads and eases the rotation
 * back. Update adds weapon sway. InputCheck stores currentPos each step, and sway and recoil both
 * offset from it.
 */
using Leviathan;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Animator))]
public class Gun : Weapon
{
    /// <summary>
    /// Supplies the magazine size, hip and aim positions, fire rate and shoot type, damage, recoil,
    /// swap and reload speeds, and the prefab that ejectShell spawns.
    /// </summary>
    public BluePrintGun bluePrint;

    [Header("Attaachments")]
    public GameObject sight;

    [Header("animation controls")]
    public bool isAnimating;

    public bool parentToMag;
    public bool parentToBolt;

    //player reffrences
    public Transform LeftHandIK;

    public Transform RightHandIK;

    //vfx

    public GameObject ShootFX;
    public bool applyRootMotion;

    [Range(0.01F, 0.001f)]
    public float weaponSway = 0.05f;

    //pos
    private Vector3 WPN_HIP_POS;

    private Vector3 WPN_ADS_POS;

    private Transform shellejctPos;

    //Behavior
    public float mass = 2;

    private AudioSource audioSource;
    private Camera main_cam;
    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// Rounds left in the magazine. Start and reload fill it from MagSize and FireShot lowers it by
    /// one; while it is zero, shoot only logs.
    /// </summary>
    private int currentshots;

    //sight
    private Transform sightAttchmentPos;

    public bool isRealoding;

    public Animator animController { get; private set; }
    /// <summary>
    /// Counts calls to shoot since the last shot, not seconds; see shoot.
    /// </summary>
    public int fireRate_timer { get; set; }

    //Is the player holding the weapon
    public bool isHeld { get; set; }

    /// <summary>
    /// Set from the interacting player in Interact; dropGun and setWeapon need it set first.
    /// </summary>
    public WeaponHolder weaponHolder { get; set; }

    //sighting in attachments
    private void sightEquip()
    {
        // A sight is instantiated only when the prefab carries a Sight component. The field then
        // holds the instance, so the aim offset and layer changes act on the attached copy; any
        // other value is cleared to null.
        if (sight != null && sight.GetComponent<Sight>() != null)
        {
            GameObject sightInstance = Instantiate(sight);
            sight = sightInstance;
            sightInstance.transform.parent = transform;
            // A yaw of 180 matches the gun's own rest rotation, which InputCheck eases back to.
            sightInstance.transform.localEulerAngles = new Vector3(0, 180, 0);
            // Placed at the SightPos child's local position plus the sight's attachmentPos. Start
            // finds sightAttchmentPos before it calls this.
            sightInstance.transform.localPosition = sightAttchmentPos.localPosition + sightInstance.GetComponent<Sight>().attachmentPos;
        }
        else
        {
            sight = null;
        }
    }

    //picksup and equips the gun into the player

    public override void UIOverlayInterface()
    {
        base.UIOverlayInterface();
        // UIOverlay calls this just before it reads the text, so the prompt shows this gun's
        // current ItemName.
        UIOverlayInterfaceText = "(E): PickUp -> {" + ItemName + "};";
    }

    public override void Interact()
    {
        base.Interact();

        Debug.Log("equpeed attempted");
        // Interactable.Interacts sets _playerRef just before it calls Interact.
        weaponHolder = _playerRef.GetComponent<FPScontroller>().WeaponHolder;
        int WpnAmount = 2;
        if (weaponHolder.canHaveThridWpn)
        {
            WpnAmount = 3;
        }
        else
        {
            WpnAmount = 2;
        }
        // Example: with two slots and slot 1 active, (1 + 1) % 2 = 0; with a third slot and slot 2
        // active, (2 + 1) % 3 = 0.
        int nextwpn = (weaponHolder.curretnWpnActive + 1) % WpnAmount;//@1 to switch to what ever weapon is vacant
        Debug.Log("weaponholerder size = " + weaponHolder.weapons.Length.ToString() + "trying to acess " + (weaponHolder.curretnWpnActive - 1).ToString());
        // Three cases: fill the active slot if it is empty; otherwise switch to the next slot if
        // that one is empty; otherwise drop the active weapon and take its slot.
        if (weaponHolder.weapons[weaponHolder.curretnWpnActive] == null)//if there is no weapon equpiped
        {
            weaponHolder.weapons[weaponHolder.curretnWpnActive] = gameObject.GetComponent<Weapon>();
            setWeapon();
        }
        else if (weaponHolder.weapons[nextwpn] == null)
        {
            weaponHolder.curretnWpnActive = nextwpn;//@1 go to the vacant slot
            weaponHolder.weapons[weaponHolder.curretnWpnActive] = gameObject.GetComponent<Weapon>();
            setWeapon();
        }
        else
        {
            // Empties the active slot by dropping its gun; this gun is then written into the same
            // slot.
            dropGun();

            weaponHolder.weapons[weaponHolder.curretnWpnActive] = gameObject.GetComponent<Weapon>();
            setWeapon();
        }
    }

    private void dropGun()
    {
        // Drops whatever sits in the active slot, which must carry a Gun component.
        Gun gunToDrop = weaponHolder.weapons[weaponHolder.curretnWpnActive].GetComponent<Gun>();//@1
        gunToDrop.animController.enabled = false;
        gunToDrop.isHeld = false;
        // Hand IK following is switched off here, and setWeapon switches it back on with this
        // gun's targets.
        weaponHolder.followLeft.Target = null;
        weaponHolder.followLeft.follow = false;
        weaponHolder.followRight.Target = null;
        weaponHolder.followRight.follow = false;
        gunToDrop.transform.parent = null;
        gunToDrop.GetComponent<Rigidbody>().isKinematic = false;
        gunToDrop.GetComponent<Rigidbody>().useGravity = true;
        gunToDrop.GetComponent<BoxCollider>().enabled = true;
        // The dropped gun starts at rest at the holder's DropItemPos, with gravity and its
        // collider enabled again.
        gunToDrop.GetComponent<Rigidbody>().velocity = Vector3.zero;
        gunToDrop.transform.position = weaponHolder.DropItemPos.position;
        foreach (Transform t in gunToDrop.GetComponentsInChildren<Transform>())
        {
            t.gameObject.layer = 6;//ignore layer
        }
        if (sight != null)
        {
            foreach (Transform t in sight.GetComponentsInChildren<Transform>())
            {
                t.gameObject.layer = 6;//ignore layer
            }
        }
    }

    public void setWeapon()
    {
        // With physics and the collider off, the gun moves only with its holder parent, and its
        // whole hierarchy goes to the gun layer.
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<BoxCollider>().enabled = false;
        foreach (Transform t in gameObject.GetComponentsInChildren<Transform>())
        {
            t.gameObject.layer = 9;//gun layer
        }
        transform.parent = weaponHolder.transform;
        isHeld = true;
        transform.localPosition = WPN_HIP_POS;
        // Runs after reparenting because the player and input lookups search parent objects, and
        // these include the player only once the gun sits under the holder.
        getPlayer();
        // main_cam is set only when the input is an EnterAct; while it stays null, Update skips
        // the sight ray.
        if (input is EnterAct)
        {
            main_cam = input.GetComponent<EnterAct>().camera;
        }
        weaponHolder.followLeft.Target = LeftHandIK;
        weaponHolder.followLeft.follow = true;
        weaponHolder.followRight.Target = RightHandIK;
        weaponHolder.followRight.follow = true;

        animController = GetComponent<Animator>();
        animController.Play("PICKUP");
        if (sight != null)
        {
            foreach (Transform t in sight.GetComponentsInChildren<Transform>())
            {
                t.gameObject.layer = 9;//gun layer
            }
        }
    }

    private void Awake()
    {
        // Caching the Animator here lets OnEnable, which runs before Start, set the swap and
        // reload speeds.
        isHeld = false;
        GetComponent<Rigidbody>().mass = mass;
        animController = GetComponent<Animator>();
    }

    // Start is called before the first frame update
    private void Start()
    {
        currentshots = bluePrint.MagSize;
        audioSource = GetComponent<AudioSource>();
        animController = GetComponent<Animator>();
        ItemName = bluePrint.name;
        ItemName = bluePrint.name;
        WPN_HIP_POS = bluePrint.HIP_POS;
        // The gun's hierarchy must contain children named ShellEjection and SightPos.
        shellejctPos = Find.FindChild(this.transform, "ShellEjection").transform;
        sightAttchmentPos = Find.FindChild(this.transform, "SightPos").transform;
        // Must run before the aim calculation, because sightEquip swaps the prefab for its
        // instance or clears it.
        sightEquip();
        if (sight != null)
        {
            // With a sight, the aim position is the blueprint ADS_POS minus the SightPos local
            // position scaled by the sight's sightPosOffest.
            WPN_ADS_POS = bluePrint.ADS_POS - sightAttchmentPos.localPosition * sight.GetComponent<Sight>().sightPosOffest;
        }
        else
        {
            WPN_ADS_POS = bluePrint.ADS_POS;
        }
    }

    private void OnEnable()
    {
        // Guards against running before the Animator has been cached.
        if (animController != null)
        {
            animController.SetFloat("SwapSpeed", bluePrint.SwapSpeed);
            animController.SetFloat("ReloadSpeed", bluePrint.RealodSpeed);
        }
    }

    private void FixedUpdate()
    {
        // A dropped gun has its Animator disabled on every physics step. A held gun has it enabled
        // and gets root motion copied from applyRootMotion.
        if (!isHeld)
        {
            animController.enabled = false;
        }
        else
        {
            animController.enabled = true;
            animController.applyRootMotion = applyRootMotion;

            // Aiming, shooting and reloading all go through InputCheck, so they run at the physics
            // rate and fireRate_timer counts physics steps.
            if (!isAnimating)
            {
                InputCheck();
            }

            // Sprinting means the sprint input together with forward movement. The animator bool
            // is refreshed on every step, even while animating.
            if (input.Sprint && input.Move.y > 0)
            {
                animController.SetBool("isSprinting", true);
            }
            else//back to normal
            {
                animController.SetBool("isSprinting", false);
            }
        }
    }

    //shooting

    private void shoot(BluePrintGun.ShootType shootType)
    {
        // Called only from InputCheck while the attack input is held.
        if (currentshots > 0)
        {
            switch (shootType)
            {
                case BluePrintGun.ShootType.Burrst:
                    // Example with fireRate 5: calls made with the counter at 0 to 5 only count
                    // up, and the next call fires, so a held trigger fires on every seventh call.
                    // Clearing the attack input means one press starts one burst.
                    if (fireRate_timer > bluePrint.fireRate)//if they hold doen
                    {
                        input.Attack = false;
                        // The counter is not reset until the coroutine's first FireShot, after the
                        // first burst delay.
                        StartCoroutine(BurstFire());
                    }
                    else
                    {
                        fireRate_timer++;
                    }
                    break;

                case BluePrintGun.ShootType.FullAuto:
                    //increase fireRate_time
                    if (fireRate_timer > bluePrint.fireRate)//if they hold down
                    {
                        FireShot();
                    }
                    else
                    {
                        fireRate_timer++;
                    }

                    break;

                case BluePrintGun.ShootType.SemiAuto:

                    // After a shot the attack input is cleared, so each shot needs a new press;
                    // presses that come too early still advance the counter.
                    if (fireRate_timer > bluePrint.fireRate && input.Attack)//if player clicked
                    {
                        FireShot();
                        input.Attack = false;
                    }
                    else
                    {
                        fireRate_timer++;
                    }

                    break;

                case BluePrintGun.ShootType.BoltAction:
                    break;
            }
        }
        else
        {
            //reload
            Debug.Log("need to reload");
        }
    }

    private IEnumerator BurstFire()
    {
        // Fires up to ShotsPerBurst shots, each after a wait of BurstFireRate seconds, and stops
        // early if the magazine empties.
        for (int shots = 0; shots < bluePrint.ShotsPerBurst && currentshots > 0; shots++)
        {
            yield return new WaitForSeconds(bluePrint.BurstFireRate);
            FireShot();
        }
    }

    //updae checks for the sight
    private void Update()
    {
        if (sight != null && main_cam != null)
        {
            // This mouse ray is only drawn for debugging; FireShot casts its own ray.
            ray = main_cam.ScreenPointToRay(input.mousePosition);

            Debug.DrawRay(ray.origin, ray.direction * 100, Color.red);
        }
        //debug
        //gun view direction
        Debug.DrawRay(transform.position, -transform.forward * 100, Color.green);
        if (!isAnimating && ref_player != null)//stablize the weapons when you look side to side
        {
            if (!input.Aim)
            {
                // A multiplier of 5 while aiming divides the sway offset by five.
                doWeaponSway(1f);//not aiming =1 multiplier
            }
            else
            {
                doWeaponSway(5f);//aiming = mult
            }
        }
    }

    private void FireShot()
    {
        // Animation speed falls as fireRate rises and is clamped to 1 to 5: fireRate 2 gives 3, 0
        // gives 5 and 6 gives 1. Burst guns use the burst delay instead, so BurstFireRate 0.1
        // gives 5 - 1 = 4.
        float animSpeed = Mathf.Clamp(-bluePrint.fireRate + 5, 1, 5);
        if (bluePrint.shootType == BluePrintGun.ShootType.Burrst)
        {
            animSpeed = Mathf.Clamp(5 - (bluePrint.BurstFireRate * 10), 1, 5);
        }
        animController.SetFloat("AnimSpeed", animSpeed);
        animController.Play("SHOOT");
        ShootFX.GetComponent<ParticleSystem>().Play();

        // Each shot alerts enemies around the player's position within the blueprint's
        // soundDetectionRange.
        EnemyEventSystem.current.PlayerSpotted(ref_player.transform.position, bluePrint.soundDetectionRange);

        //bulet paths
        ray = new Ray(transform.position, -transform.forward);
        // The shot travels along the gun's -forward, like the green debug ray. Only the first
        // collider hit takes damage, and only if it has an IDamagable.
        if (Physics.Raycast(ray, out hit, 1000000f))
        {
            IDamagable damagable = hit.collider.GetComponent<IDamagable>();
            if (damagable != null)
            {
                damagable.takeDamage(bluePrint.damage, bluePrint.armorPen);
                damagable.DamageFX(hit.point, hit.normal);
            }
        }

        applyReciol();

        currentshots--;
        // Resetting the counter starts the fire-rate wait again from zero.
        fireRate_timer = 0;//reset the firerate counter
    }

    //shell ejection
    public void ejectShell()
    {
        //create shelk
        GameObject shellInstantiate = Instantiate(bluePrint.Bullet, shellejctPos);
        shellInstantiate.transform.localRotation = Quaternion.Euler(Random.Range(-80, -90), Random.Range(0, 20), 0);
        // The spawned name must contain an underscore followed by at least one character. For
        // example, a clone named Shell_9mm(Clone) gives 9mm(Clone), so the child Bullet_9 is
        // hidden.
        string[] caliber = shellInstantiate.name.Split('_');
        Find.FindChild(shellInstantiate.transform, "Bullet_" + caliber[1].Substring(0, 1)).SetActive(false);
        // Pushed along the gun's -right with a force of 600 plus an upward part from 0 to 29,
        // because the integer Random.Range excludes its maximum.
        shellInstantiate.GetComponent<Rigidbody>().AddForce(((-gameObject.transform.right) * 600f) + new Vector3(0, Random.Range(0, 30), 0));
        // Unparented after the push so it stops moving with the gun.
        shellInstantiate.transform.parent = null;
        Transform[] shellChildren = shellInstantiate.GetComponentsInChildren<Transform>();
        foreach (Transform t in shellChildren)
        {
            t.gameObject.layer = 9;//gun layer
        }
        StartCoroutine(bullettimer(shellChildren, shellInstantiate));
    }

    private IEnumerator bullettimer(Transform[] children, GameObject obj)
    {
        // After half a second the shell moves from the gun layer to layer 0, and three seconds
        // after that it is destroyed, 3.5 seconds after ejection.
        yield return new WaitForSeconds(0.5f);
        foreach (Transform t in children)
        {
            t.gameObject.layer = 0;
        }

        yield return new WaitForSeconds(3);
        Destroy(obj);
    }

    //recoil pattern
    private void applyReciol()
    {
        //apply random factor to make aiming random
        Vector3 randomRot = new Vector3(Random.Range(bluePrint.recoilRot.x / 2, bluePrint.recoilRot.x), bluePrint.recoilRot.y + 180, Mathf.Clamp(Random.Range(-bluePrint.recoilRot.z, bluePrint.recoilRot.z), -bluePrint.recoilRot.z, bluePrint.recoilRot.z));
        // Pitch is a random value between half and all of recoilRot.x, yaw is recoilRot.y added to
        // the 180 rest yaw, and roll is random within ±recoilRot.z. InputCheck eases all three
        // back.
        transform.localRotation = Quaternion.Euler(randomRot);

        Vector3 randomPos;
        // The position kick is divided by 300 when aiming and by 100 at the hip, so an aimed kick
        // is a third as large. With reciolPos.x 3, x lands between +0.01 and 0 when aiming and
        // between +0.03 and 0 at the hip; y is a fixed offset and z moves back by up to z/300 or
        // z/100.
        if (input.Aim)
        {
            randomPos = new Vector3(Random.Range(WPN_ADS_POS.x + (bluePrint.reciolPos.x / 300), WPN_ADS_POS.x), WPN_ADS_POS.y + (bluePrint.reciolPos.y / 300), Random.Range(WPN_ADS_POS.z + -(bluePrint.reciolPos.z / 300), WPN_ADS_POS.z));
        }
        else
        {
            randomPos = new Vector3(Random.Range(WPN_HIP_POS.x + (bluePrint.reciolPos.x / 100), WPN_HIP_POS.x), WPN_HIP_POS.y + (bluePrint.reciolPos.y / 100), Random.Range(WPN_HIP_POS.z + -(bluePrint.reciolPos.z / 100), WPN_HIP_POS.z));
        }
        // Covers only 20 * deltaTime of the way from currentPos to the kicked position.
        transform.localPosition = Vector3.Slerp(currentPos, randomPos, 20f * Time.deltaTime);
    }

    private void doWeaponSway(float aimMod)
    {
        if (!isAnimating && isHeld)
        {
            // The offset opposes the look input: Look.x 2 with weaponSway 0.05 gives x -0.1 at the
            // hip and -0.02 while aiming.
            Vector3 sway = new Vector3(-(input.Look.x * weaponSway) / aimMod, -(input.Look.y * weaponSway) / aimMod, 0);
            // Eases toward currentPos plus the offset at ads_Speed times mouseSensitivity / 40 per
            // second; ref_player must carry an FPScontroller.
            transform.localPosition = Vector3.Lerp(transform.localPosition, sway + currentPos, (bluePrint.ads_Speed * (ref_player.GetComponent<FPScontroller>().mouseSensitivity / 40)) * Time.deltaTime);
        }
    }

    //quick time events
    private void InputCheck()
    {
        // While PauseInputs is set, aiming, shooting and reloading are skipped, but the rotation
        // still returns to rest below.
        if (!input.PauseInputs)
        {
            //aiming positions
            currentPos = transform.localPosition;
            // currentPos has just been set to this step's position, and sway and recoil offset
            // from it.
            Debug.Log("cheking input =" + input.Aim.ToString());
            if (input.Sprint && input.Move.y > 0)
            {
                animController.Play("SPRINT");
            }
            else
            {
                //stablize the gun and have it go back to hip
                if (input.Aim && transform.localPosition != WPN_ADS_POS)//if you want to aim
                {
                    Debug.Log("ADSw");
                    // Each step closes the fraction ads_Speed * deltaTime of the remaining gap.
                    // Vector3 != compares approximately, so the lerp stops once the gun is close
                    // enough.
                    transform.localPosition = Vector3.Lerp(currentPos, WPN_ADS_POS, bluePrint.ads_Speed * Time.deltaTime);
                }
                else
                {
                    if (!input.Aim && transform.localPosition != WPN_HIP_POS)//if you want stop aiming
                    {
                        Debug.Log("HIP");
                        transform.localPosition = Vector3.Lerp(currentPos, WPN_HIP_POS, bluePrint.ads_Speed * Time.deltaTime);
                    }
                }
            }
            // No shooting while sprinting or animating.
            if (!input.Sprint && !isAnimating && input.Attack)
            {
                shoot(bluePrint.shootType);
            }
            //reloading

            if (!input.Aim && !input.Sprint && input.Ability3)
            {
                Debug.Log("reload");
                // Reloading is allowed only when neither aiming nor sprinting, and it refills the
                // magazine at once, as the animation starts.
                animController.Play("RELOAD");
                currentshots = bluePrint.MagSize;
            }
        }

        //return to mormal
        if (transform.localRotation != Quaternion.Euler(0, 180, 0) && !isAnimating)
        {
            Debug.Log("returing to normal");
            // DeltaAngle maps 0 to 360 onto -180 to 180, so pitch and roll ease back the short
            // way: an x of 350 becomes -10 and moves toward 0. Yaw eases directly toward 180, and
            // roll stays within ±recoilRot.z.
            float newX = Mathf.Lerp(Mathf.DeltaAngle(0, transform.localEulerAngles.x), 0, bluePrint.reciolSpeed * Time.deltaTime);
            float newY = Mathf.Lerp(transform.localEulerAngles.y, 180, bluePrint.reciolSpeed * Time.deltaTime);
            float newZ = Mathf.Clamp(Mathf.Lerp(Mathf.DeltaAngle(0, transform.localEulerAngles.z), 0, bluePrint.reciolSpeed * Time.deltaTime), -bluePrint.recoilRot.z, bluePrint.recoilRot.z);

            transform.localEulerAngles = new Vector3(newX, newY, newZ);
        }
    }
}
