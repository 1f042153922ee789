/*
 * LevelManager is a singleton that builds a tile map at runtime. Start places a random starter
 * tile at the origin and runs Genrate. Tiles add their spawn points to the shared spawnPoints
 * list. Each placement prunes points that already hold a tile, picks one point, gathers every
 * point at that cell, and places a tile whose sides match them. When the size limit is reached,
 * blockers cap the open points, and then OnlevelWasGenerated fires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    //main singleton instance
    public static LevelManager current;

    /// <summary>
    /// The private setter ignores assignments, so the size always stays at l_tileSize.
    /// </summary>
    public int TileSize
    {
        get { return l_tileSize; }
        private set { }
    }

    public int MapSize { get { return mapSize; } }

    public int CountOfPoints { get { return currentPoints.Count; } }

    public int CurrentSize { get { return currentSize; } }

    //map info
    [SerializeField]
    private int mapSize = 10;

    private int l_tileSize = 50;

    //stores Tile refrenecs and uses them
    [HideInInspector]
    public List<GameObject> spawnPoints;

    /// <summary>
    /// Holds the spawn points that share the cell being filled; each placement rebuilds it.
    /// </summary>
    [SerializeField]
    private List<SpawnTileRef> currentPoints;

    /// <summary>
    /// Every instantiated tile. Spawn points lying on one of these are pruned.
    /// </summary>
    [SerializeField]
    private List<GameObject> TilesAlreadyplaced;

    //Tiles
    private GameObject[] Tiles;

    private GameObject[] BlockerTiles;

    private GameObject[] StarterTiles;

    private GameObject[] StartingTiles;

    /// <summary>
    /// Number of placement attempts so far, including attempts that placed nothing.
    /// </summary>
    private int currentSize;

    //firing events
    public event Action OnlevelWasGenerated;

    public void LevelWasGenerated()
    {
        if (OnlevelWasGenerated != null)
        {
            OnlevelWasGenerated();
        }
    }

    private void Awake()
    {
        //set singleton
        current = this;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.grey;
        // Drawn at the manager's position, which moves to each cell being filled.
        Gizmos.DrawWireCube(transform.position, Vector3.one * TileSize);
    }

    // Start is called before the first frame update
    private void Start()
    {
        // Each prefab in Tiles must carry a LevelTile, and StarterTiles and BlockerTiles must not
        // be empty.
        Tiles = Resources.LoadAll<GameObject>("LevelTiles");
        StarterTiles = Resources.LoadAll<GameObject>("StarterTiles");
        BlockerTiles = Resources.LoadAll<GameObject>("BlockerTiles");
        placeStartingRoom();
        StartCoroutine(Genrate());
    }

    public void newLevel()
    {
        // Loads the scene with build index 2.
        SceneManager.LoadScene(2);
    }

    private void placeStartingRoom()
    {
        GameObject tempTile = Instantiate(StarterTiles[UnityEngine.Random.Range(0, StarterTiles.Length)], Vector3.zero, Quaternion.identity);
        TilesAlreadyplaced.Add(tempTile);
    }

    private IEnumerator Genrate()
    {
        // Makes mapSize + 1 attempts: with mapSize 10, currentSize runs from 0 to 10. Waiting a
        // physics step between attempts lets the tiles placed before run Start and add their spawn
        // points.
        while (currentSize <= mapSize)
        {
            yield return new WaitForFixedUpdate();
            // The index is drawn before TilePlacer prunes the list, so TilePlacer clamps it.
            int rnd = UnityEngine.Random.Range(0, spawnPoints.Count);
            TilePlacer(rnd);
            currentSize++;
        }
        // Blockers are then placed until at most one spawn point remains.
        while (currentSize >= mapSize && spawnPoints.Count > 1)
        {
            yield return new WaitForFixedUpdate();
            placeBlockers();
        }

        LevelWasGenerated();
    }

    private void LateUpdate()
    {
    }

    private void placeBlockers()
    {
        // A point within 0.1 units of a placed tile is deactivated and removed, because that cell
        // is already filled.
        List<GameObject> spawnPointtoPlace = new List<GameObject>();
        //cleaen out spawn points
        for (int i = 0; i < TilesAlreadyplaced.Count; i++)
        {
            foreach (GameObject go in spawnPoints)
            {
                float gap = Vector3.Distance(TilesAlreadyplaced[i].transform.position, go.transform.position);

                if (gap < 0.1f)
                {
                    go.SetActive(false);
                    spawnPointtoPlace.Add(go);
                }
            }
        }

        foreach (GameObject s in spawnPointtoPlace)
        {
            spawnPoints.Remove(s);
        }
        //the last blocker closed every point left
        if (spawnPoints.Count == 0)
            return;
        // Each call caps the first open point with the first blocker prefab.
        transform.position = spawnPoints[0].transform.position;

        currentPoints.Clear();
        GameObject tempTile = Instantiate(BlockerTiles[0], transform.position, Quaternion.identity, null);
        TilesAlreadyplaced.Add(tempTile);
    }

    private void TilePlacer(int rnd)
    {
        //if this poistion already exsits
        List<GameObject> spawnPointtoPlace = new List<GameObject>();

        //step1
        if (TilesAlreadyplaced.Count != 0)
        {
            for (int i = 0; i < TilesAlreadyplaced.Count; i++)
            {
                foreach (GameObject go in spawnPoints)
                {
                    float gap = Vector3.Distance(TilesAlreadyplaced[i].transform.position, go.transform.position);

                    if (gap < 0.1f)
                    {
                        go.SetActive(false);
                        spawnPointtoPlace.Add(go);
                    }
                }
            }
        }

        foreach (GameObject s in spawnPointtoPlace)
        {
            spawnPoints.Remove(s);
        }
        //every point is closed or none is registered yet
        if (spawnPoints.Count == 0)
            return;

        //Pick a random spawn Point
        Debug.Log("rando = " + rnd.ToString() + "current count= " + spawnPoints.Count.ToString());
        //clamp
        if (rnd > spawnPoints.Count - 1)
        {
            // An index that runs past the end after pruning falls back to the first point.
            rnd = 0;
        }
        else if (rnd < 0)
        {
            rnd = 0;
        }
        transform.position = spawnPoints[rnd].transform.position;
        currentPoints.Clear();

        //Check the lenght of this spawn piont to other spawn point
        foreach (GameObject go in spawnPoints)
        {
            // Collects every open point at this cell. A cell beside two tiles has one point from
            // each, and each point keeps the Direction it faces from its own tile.
            if (Vector3.Distance(transform.position, go.transform.position) < 0.1f)
            {
                currentPoints.Add(go.GetComponent<SpawnTileRef>());
            }
        }

        //setp2 find the point that has a tile in its direction
        //while this loop is running, count the amount of tiles in currentPoints
        List<GameObject> tempTiles = new List<GameObject>();
        bool SpawnRoom = true;
        // One neighbour means tiles whose facing side matches it, two mean tiles matching both,
        // and three or more leave tempTiles empty, so nothing is placed.
        if (currentPoints.Count == 1)
        {
            singleCheck(tempTiles);
        }
        else if (currentPoints.Count == 2)
        {
            doubleCheck(tempTiles);
        }
        else if (currentPoints.Count >= 3)//cross bridge
        {
            SpawnRoom = true;
        }
        //spawn the tile at the postion
        if (SpawnRoom)
        {
            int rnd2 = UnityEngine.Random.Range(0, tempTiles.Count);
            // If no tile matches, the attempt places nothing but still counts toward currentSize.
            if (tempTiles.Count != 0)
            {
                GameObject tempTile = Instantiate(tempTiles[rnd2], transform.position, Quaternion.identity, null);
                TilesAlreadyplaced.Add(tempTile);
            }
        }
    }

    private void doubleCheck(List<GameObject> tempTiles)
    {
        for (int j = 0; j < 4; j++)
        {
            for (int i = 0; i < 4; i++)
            {
                // The nested loops only find the single (i, j) pair equal to the two points'
                // directions, so the scan of Tiles runs once.
                if (currentPoints[0].Direction == i && currentPoints[1].Direction == j)
                {
                    //stores temp locations for which tiles would match
                    //iterate through directions
                    foreach (GameObject t in Tiles)
                    {
                        // A point facing direction i lies on that side of its tile, so the new
                        // tile meets it with side oppositeSide(i) and both types must match.
                        if (t.GetComponent<LevelTile>().Sides[oppositeSide(i)] == currentPoints[0].type &&
                             t.GetComponent<LevelTile>().Sides[oppositeSide(j)] == currentPoints[1].type)
                        {
                            tempTiles.Add(t);
                        }
                    }
                }
            }
        }
    }

    private int oppositeSide(int i)
    {
        int opposite = 0;
        // Sides run north, east, south, west, so 0 pairs with 2 and 1 with 3; any other value
        // returns 0.
        switch (i)
        {
            case 0:
                opposite = 2;
                break;

            case 1:
                opposite = 3;
                break;

            case 2:
                opposite = 0;
                break;

            case 3:
                opposite = 1;
                break;
        }
        return opposite;
    }

    //keeps going until it finds a matching tile
    private void singleCheck(List<GameObject> tempTiles)
    {
        for (int i = 0; i < 4; i++)
        {
            // Example: a point with Direction 1, east of its tile, needs a tile whose side 3,
            // west, has the same type.
            if (currentPoints[0].Direction == i)
            {
                foreach (GameObject t in Tiles)
                {
                    //0 = 2
                    //1 = 3
                    //2 = 0
                    //3 = 1
                    if (t.GetComponent<LevelTile>().Sides[oppositeSide(i)] == currentPoints[0].type)
                    {
                        tempTiles.Add(t);
                    }
                }
            }
        }
    }
}
