/*
 * ToLoading goes from the title through the menu to the loading screen and hooks
 * OnlevelWasGenerated to set the static generated flag. The tests then step frames until the flag
 * flips. The first test checks the loading bar, the nav mesh before and after the bake, how
 * neighbouring tile sides match, and the player spawn. The second checks that generation finishes
 * for a range of seeds and for a starter room closed on all sides.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// Job 4: level generation, loading screen, nav mesh bake, player spawn.
public class LevelTests
{
    /// <summary>
    /// This flag is cleared on each ToLoading call because it outlives a single test.
    /// </summary>
    static bool generated;

    static void ToLoading(int seed)
    {
        Game.Start(seed);
        Game.Do("press play", "wait 2", "press start", "wait 1");
        generated = false;
        // The handler is added after the 1-frame wait, when LevelManager.current is expected to
        // exist. It is never removed.
        LevelManager.current.OnlevelWasGenerated += () => generated = true;
    }

    [Fact]
    public void LevelIsGeneratedThenTheCharacterSpawns()
    {
        ToLoading(7);
        Slider bar = Game.Named<Slider>("LoadingBar");
        // The monster is placed before the bake, so SetDestination fails until the nav mesh
        // exists.
        var monster = Object.Instantiate(Prefabs.HandMonster, new Vector3(5, 0.9f, 5), Quaternion.identity).GetComponent<NavMeshAgent>();
        Game.Do("wait 4");
        Assert.InRange(bar.value, 1, bar.maxValue - 1);
        // The bar's maximum counts both map tiles and points, so a value strictly inside the range
        // means generation is part way done.
        Assert.Equal(LevelManager.current.MapSize + LevelManager.current.CountOfPoints, bar.maxValue);
        Assert.False(monster.SetDestination(Vector3.zero));
        while (!generated) Engine.Frame();

        LevelTile[] tiles = Object.FindObjectsOfType<LevelTile>();
        Assert.Equal("StartRoom(Clone)", tiles[0].name);
        Assert.Equal(Vector3.zero, tiles[0].transform.position);
        Vector3[] sides = { Vector3.forward, Vector3.right, -Vector3.forward, -Vector3.right };
        int matched = 0;
        // Tiles sit 50 apart. Side s of one tile faces side (s + 2) % 4 of its neighbour, so
        // forward (0) meets back (2). Each matching pair, where both sides are open, must have the
        // same type.
        foreach (LevelTile tile in tiles)
            foreach (LevelTile next in tiles)
                for (int side = 0; side < 4; side++)
                    if (next.transform.position == tile.transform.position + sides[side] * 50 && tile.Sides[side] != LevelTile.TileSideType.blocker && next.Sides[(side + 2) % 4] != LevelTile.TileSideType.blocker)
                    {
                        Assert.Equal(tile.Sides[side], next.Sides[(side + 2) % 4]);
                        matched++;
                    }
        Assert.True(matched > 0);
        Assert.Contains(tiles, t => t.name == "Wall(Clone)");
        Assert.True(LevelManager.current.spawnPoints.Count <= 1);

        Game.Do("wait 1");
        Assert.False(Game.Named<LoadingScreenManager>("LoadingScreen").gameObject.activeSelf);
        Assert.True(monster.SetDestination(Vector3.zero));
        Player player = Game.One<Player>();
        Assert.Equal(new Vector3(0, 0.9f, 0), player.transform.position);
        Assert.False(player.GetComponent<FPScontroller>().isInMainMneu);
        Assert.True(Leviathan.Find.FindChild(player.transform, "HUD").activeSelf);
        Assert.True(player.GetComponent<EnterAct>().camera.enabled);
        // The menu's persistent preview player is hidden once the level's player takes over.
        Assert.False(DoNotDestroy.Player.activeSelf);
    }

    [Fact]
    public void GenerationEndsForEverySeed()
    {
        // Each seed from 230 to 249 must finish within 200 frames.
        for (int seed = 230; seed < 250; seed++)
        {
            ToLoading(seed);
            for (int frame = 0; frame < 200 && !generated; frame++) Engine.Frame();
            Assert.True(generated, "seed " + seed);
        }
        // a starter room closed on every side registers no point to build on
        ToLoading(7);
        // The starter tile asset is changed after loading has already begun.
        Resources.LoadAll<GameObject>("StarterTiles")[0].GetComponent<LevelTile>().Sides = Enumerable.Repeat(LevelTile.TileSideType.blocker, 4).ToArray();
        for (int frame = 0; frame < 200 && !generated; frame++) Engine.Frame();
        Assert.True(generated, "closed starter room");
    }
}
