/*
 * Stores the attachment position in Start, once the base Awake has found it. Each frame it builds
 * a debug-drawn ray from the sight dot, pointing opposite its forward axis.
 */
using Leviathan;
using UnityEngine;

public class Sight : GunAttachment
{

    public Transform sightDot;
    public float sightPosOffest = 0.3f;
    public Ray sightRay;
    public Vector3 attachmentPos { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        attachmentPos = attachmentLocation.position;
    }

    void Update()
    {
        sightRay = new Ray(sightDot.position, -sightDot.forward);
        Debug.DrawRay(sightRay.origin, sightRay.direction * 100, Color.blue);
    }
}
