using UnityEngine;

public class Rotate_Cube : MonoBehaviour
{
    public Vector3 speed;
    // Update is called once per frame
    void Update()
    {
        // The object turns speed degrees per frame, not per second, so the spin rate follows the
        // frame rate.
        transform.Rotate(speed);        
    }
}
