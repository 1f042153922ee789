using UnityEngine;

public class weaponParenting : MonoBehaviour
{
    public Transform parentTo;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // This copies the world pose every frame instead of parenting. Scale is not followed.
        transform.position = parentTo.position;
        transform.rotation = parentTo.rotation;
    }
}
