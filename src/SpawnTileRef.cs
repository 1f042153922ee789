using UnityEngine;

public class SpawnTileRef : MonoBehaviour
{

    LevelTile LevelTile;
    [Range(0,3)]
    public int Direction;
    public LevelTile.TileSideType type;
    // Start is called before the first frame update
    void Start()
    {
        //we need to grab the parrent because it is not loaded yet
        LevelTile = GetComponentInParent<LevelTile>();
        LevelTile.OnPointSpawned += level;
    }
    void level(LevelTile.TileSideType type , int index)
    {
        if (index == Direction)
        {
            this.type = type;
        }
        

    }

    private void OnDestroy()
    {
        LevelTile = GetComponentInParent<LevelTile>();
        //when your destoryable start then had to make sure the refrence has not already been destoryed
        if (LevelTile != null)
        {
            LevelTile.OnPointSpawned -= level;
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(transform.position, Vector3.one * 5);
    }
}
