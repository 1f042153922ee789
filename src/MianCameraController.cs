using UnityEngine;

public class MianCameraController : MonoBehaviour
{
    public Transform target;
    Transform wpnCam;
    // Start is called before the first frame update
    void Start()
    {
        wpnCam = this.transform;
        
    }

    // Update is called once per frame
    void Update()
    {
        wpnCam.position = target.position;
    }
}
