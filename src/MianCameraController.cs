using UnityEngine;

public class MianCameraController : MonoBehaviour
{
    public Transform target;
    Transform wnpCam;
    // Start is called before the first frame update
    void Start()
    {
        wnpCam = this.transform;
        
    }

    // Update is called once per frame
    void Update()
    {
        wnpCam.position = target.position;
    }
}
