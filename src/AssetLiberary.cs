/*
 * Holds inspector-assigned arrays of character, gun and attachment prefabs, and exposes the last
 * instance to run Awake through the static asset_lib property.
 */
using UnityEngine;

public class AssetLiberary : MonoBehaviour
{
    public static AssetLiberary asset_lib{get; private set;}

    [field :SerializeField]
    public GameObject[] Characters{ get; private set; }
    [field: SerializeField]
    public GameObject[] Guns { get; private set; }
    [field: SerializeField] 
    public GameObject[] Attachments { get; private set; }



    private void Awake()
    {
        asset_lib = this;
    }
}
