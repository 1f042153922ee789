/*
 * Rebuilds each NavMeshSurface on this object when the level is generated. The surfaces are
 * collected once in Start, so surfaces added later are not baked.
 */
using UnityEngine;
using UnityEngine.AI;

public class bakeNavMesh : MonoBehaviour
{
    NavMeshSurface[] navmesh;
    // Start is called before the first frame update
    void Start()
    {
        navmesh = GetComponents<NavMeshSurface>();
        LevelManager.current.OnlevelWasGenerated += bakeNavmesh;
    }

    void bakeNavmesh()
    {
        foreach (var item in navmesh)
        {
            item.BuildNavMesh();
        }
    }
    private void OnDestroy() 
    {
        LevelManager.current.OnlevelWasGenerated -= bakeNavmesh;
    }
}
