using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelTile : MonoBehaviour
{
    public enum TileSideType
    {
        inside,
        outside,
        blocker
    }

    public int TileSize
    {
        get { return l_tileSize; }
        private set { }
    }

    [SerializeField]
    private int l_tileSize = 50;

    [Tooltip("order of the side top to bottom = north, east, south, west,")]
    public TileSideType[] Sides = new TileSideType[4];

    //has main tiles have refernce of all there locations

    public List<GameObject> spawnPoints = new List<GameObject>();

    //spawn tiles will use this event to inform what kind of rooms need to be placed next;
    public event Action<TileSideType, int> OnPointSpawned;

    //calls event
    public void HandlePointspawned(TileSideType type, int index)
    {
        if (OnPointSpawned != null)
        {
            OnPointSpawned(type, index);
        }
    }

    private void generatePoints()
    {
        HandlePointspawned(Sides[0], 0);
        HandlePointspawned(Sides[1], 1);
        HandlePointspawned(Sides[2], 2);
        HandlePointspawned(Sides[3], 3);
    }

    // Start is called before the first frame update
    private void Start()
    {
        for (int i = 0; i < 4; i++)
        {
            GameObject spawnPoint = new GameObject("SpawnPoints");
            spawnPoints.Add(spawnPoint);
            spawnPoint.transform.parent = transform;
            spawnPoint.AddComponent<SpawnTileRef>();
            spawnPoint.AddComponent<BoxCollider>();
            spawnPoint.transform.localPosition = Vector3.zero;
            spawnPoint.GetComponent<SpawnTileRef>().Direction = i;
            spawnPoint.GetComponent<SpawnTileRef>().type = Sides[i];
        }

        List<GameObject> ToDestroy = new List<GameObject>();
        //check if there is anything to spawn or not
        foreach (GameObject go in spawnPoints)
        {
            //search for the side that has type blocker
            if (go.GetComponent<SpawnTileRef>().type != TileSideType.blocker)
            {
                //add only the spawnpoints with actaul tiles
                LevelManager.current.spawnPoints.Add(go);
            }
            else
            {
                ToDestroy.Add(go);
            }
        }
        spawnPoints[0].transform.localPosition = Vector3.forward * TileSize;
        spawnPoints[1].transform.localPosition = Vector3.right * TileSize;
        spawnPoints[2].transform.localPosition = -Vector3.forward * TileSize;
        spawnPoints[3].transform.localPosition = -Vector3.right * TileSize;
        generatePoints();

        //get rid of spawn points that are not needed
        foreach (GameObject go in ToDestroy)
        {
            Destroy(go);
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireCube(transform.position, Vector3.one * TileSize);

        //debug rays
        gizLineColor(0);
        Gizmos.DrawLine(transform.position, transform.forward * TileSize + transform.position);
        gizLineColor(1);
        Gizmos.DrawLine(transform.position, transform.right * TileSize + transform.position);
        gizLineColor(2);
        Gizmos.DrawLine(transform.position, -transform.forward * TileSize + transform.position);
        gizLineColor(3);
        Gizmos.DrawLine(transform.position, -transform.right * TileSize + transform.position);
    }

    private void gizLineColor(int index)
    {
        switch (Sides[index])
        {
            case TileSideType.inside:
                Gizmos.color = Color.cyan;
                break;

            case TileSideType.outside:
                Gizmos.color = Color.blue;
                break;

            case TileSideType.blocker:
                Gizmos.color = Color.black;
                break;

            default:
                break;
        }
    }
}
