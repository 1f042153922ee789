using UnityEngine;

[ExecuteInEditMode]
public class RoomOutline : MonoBehaviour
{
    BoxCollider bounderies;

    public int size = 100;

    // Start is called before the first frame update
    void Start()
    {
        bounderies = GetComponent<BoxCollider>();

        // Every edge of the cube is size long, so the default 100 gives a 100×100×100 box. This
        // also runs in edit mode.
        bounderies.size = new Vector3(size, size, size);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDrawGizmos()
    {

    }
}
