/*
 * Defines a gun blueprint asset, created from the Guns asset menu, that stores stat values, hip
 * and aim-down-sights positions, recoil vectors, the bullet prefab, and the gun and shooting
 * types. The shown code only holds these values and does not read them.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Blue Prints", menuName = "Guns")]
public class BluePrintGun : ScriptableObject
{
    [Header("primaryStats")]
    [Range(5, 15)] public float ads_Speed;
    [Range(1, 10)] public float fireRate;
    [Range(1, 100)] public int damage;
    [Range(0, 100)] public int armorPen;
    /// <summary>
    /// MagSize has no Range attribute, so the inspector does not clamp it as it does the stats
    /// around it.
    /// </summary>
    public int MagSize;
    [Range(1, 10)] public float reciolUp;
    [Range(-10, 10)] public float reciolSide;
    [Range(1, 5)] public float SwapSpeed;
    [Range(1, 3)] public float RealodSpeed;

    [Header("required fields")]
    public Vector3 HIP_POS;
    public Vector3 ADS_POS;
    public Vector3 recoilRot = new Vector3(0, 0, 0);
    public Vector3 reciolPos = new Vector3(0, 0, 0);
    public GameObject Bullet;
    public GunType gunType;
    public ShootType shootType;

    [Header("secondary Stats")]
    public int soundDetectionRange = 50;
    public float reciolSpeed = 5;

    // auto/burrst only 
    [Range(0.1f, 0.3f)] public float BurstFireRate = 0.1f;
    [Range(1, 5)] public int ShotsPerBurst = 1;
    
    public enum ShootType
    {
        SemiAuto,
        BoltAction,
        Burrst,
        FullAuto
    }
    public enum GunType
    {
        SMG,
        HandGun
    }
}
