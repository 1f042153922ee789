/*
 * Destructible environment camera. OnDetect forwards the first object seen by the child "sensor"
 * trigger to EnemyEventSystem, using sensorRange as the alert radius. When destroyed it turns off
 * its spotlight and sensor collider and deactivates itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Leviathan;
using SensorToolkit;

public class SecurityCam : Enviroment
{
    #region some thing with fov
    private GameObject spotlight;
    private MeshCollider FovCollider;
    private SensorToolkit.TriggerSensor TriggerSensor;
    public int sensorRange = 200;
    #endregion

    void Start()
    {
        TriggerSensor = Find.FindChild(transform, "sensor").GetComponent<SensorToolkit.TriggerSensor>();
        FovCollider = Find.FindChild(transform, "sensor").GetComponent<MeshCollider>();
        spotlight = Find.FindChild(transform, "Spot Light");
    }
    public void OnDetect()
    {

        Debug.Log("player is beng deteted");
        EnemyEventSystem.current.PlayerSpotted(TriggerSensor.DetectedObjects[0].transform.position, sensorRange);
    }

    protected override void OnDestory()
    {
        // The base queues Destroy, which takes effect at the end of the frame, so the following
        // lines still run.
        base.OnDestory();
        spotlight.SetActive(false);
        FovCollider.enabled = false;
        this.gameObject.SetActive(false);
    }
}
