/*
 * Base attachment class that looks up its AttachmentPos child in Awake for subclasses to use.
 */
using Leviathan;
using UnityEngine;

public class GunAttachment : MonoBehaviour
{
    protected Transform attachmentLocation;

    void Awake()
    {
        attachmentLocation = Find.FindChild(transform, "AttachmentPos").transform;
    }
}
