/*
 * Checks how MapController builds the track from regions chained one after another, plus the
 * scenery, the weather, the track tools and some small motion scripts. Region placement is checked
 * by comparing FirstCube of a new region with the end of the region before it, which must be 1.8
 * units further along z. Most tests start a run with Play.Run; the others call Host.Setup, clear
 * the first-play flag and load a scene root or press the start button, so that no tutorial region
 * is used.
 */
using System.Collections.Generic;
using System.Linq;
using RENLAVO;
using UnityEngine;
using Xunit;

/// <summary>The track, the scenery and the track tools.</summary>
public class TrackTests
{
    /// <summary>
    /// The same shared instance the game reads, so setting mNowScore here changes how the next
    /// region is filled.
    /// </summary>
    static GamePref Pref { get { return GamePref.sInstance; } }

    /// <summary>
    /// The position of the start group's first cube, where a region begins.
    /// </summary>
    static Vector3 FirstCube(MapRegion region)
    {
        return region.startGroup.arr[0].transform.position;
    }

    [Fact]
    public void Track_OpeningRegionsHoldPickups_AndTheNextRegionComesAsTheSnakeEntersTheSecond()
    {
        Play.Run();
        MapController map = MapController.Instance;
        // A fresh run holds two regions, with gold, food and battery pickups in them.
        Assert.Equal(2, map.regionList.Count);
        Assert.NotEmpty(map.GetComponentsInChildren<Map_el_Gold>());
        Assert.NotEmpty(map.GetComponentsInChildren<Map_el_Food>());
        Assert.NotEmpty(map.GetComponentsInChildren<Map_el_Baterry>());
        Assert.Equal(map.regionList[0].end + Vector3.forward * 1.8f, FirstCube(map.regionList[1]));

        Host.Wait(5.5f);
        // The third region is added between 5.5 s and 7 s and chains onto the second the same way.
        Assert.Equal(2, map.regionList.Count);
        Host.Wait(1.5f);
        Assert.Equal(3, map.regionList.Count);
        Assert.Equal(map.regionList[1].end + Vector3.forward * 1.8f, FirstCube(map.regionList[2]));
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
    }

    [Fact]
    public void Track_Chains1_8PastTheEnd_KeepsFourLive_RecyclesTheOldest_UsesEveryNameOnce_AndPlacesElementsByScore()
    {
        Host.Setup();
        Pref.mIsFirstPlay = false;
        Host.Tap("MainSceneStartButton");
        Host.Wait(0.1f);
        MapController map = MapController.Instance;
        // Starting from the menu with first play off gives regions with static obstacles.
        Assert.NotEmpty(map.GetComponentsInChildren<Map_el_StaticObstacle>());
        // The names of the two starting regions; eleven extensions bring the list to thirteen.
        List<string> names = map.regionList.Select(r => r.regionName).ToList();
        for (int i = 0; i < 11; i++)
        {
            MapRegion last = map.regionList[map.regionList.Count - 1];
            MapRegion oldest = map.regionList[0];
            map.ExtandMap();
            MapRegion added = map.regionList[map.regionList.Count - 1];
            Assert.Equal(last.end + Vector3.forward * 1.8f, FirstCube(added));
            // Trace: the first extension gives 3 regions and every later one Min(i + 3, 4) = 4, so
            // from then on the oldest leaves as each new one comes.
            Assert.Equal(System.Math.Min(i + 3, 4), map.regionList.Count);
            // The oldest is checked only when it is not the region just added, since a reused
            // region is active again.
            if (i >= 2 && added != oldest)
            {
                Assert.False(oldest.gameObject.activeSelf);
            }
            // 0.3 of a group's cubes get an element at score 0.
            Assert.All(added.mapGroups, g => Assert.Equal((int)(g.arr.Length * 0.3f), g.GetComponentsInChildren<MapSetElement>().Length));
            names.Add(added.regionName);
        }
        // The first twelve names are all different, and the thirteenth is none of the three added
        // just before it.
        Assert.Equal(12, names.Take(12).Distinct().Count());
        Assert.DoesNotContain(names[12], names.Skip(9).Take(3));

        // 0.3 + score / 100 * 0.01, the hundreds counted whole.
        foreach (int score in new[] { 199, 2000, 5099, 6999 })
        {
            Pref.mNowScore = score;
            map.ExtandMap();
            // Integer division drops the remainder: 199 gives 0.31, 2000 gives 0.5, 5099 gives 0.8
            // and 6999 gives 0.99; with four regions live, index 3 is the one just added.
            float share = 0.3f + score / 100 * 0.01f;
            Assert.All(map.regionList[3].mapGroups, g => Assert.Equal((int)(g.arr.Length * share), g.GetComponentsInChildren<MapSetElement>().Length));
        }
    }

    [Fact]
    public void Scenery_CameraFollowsTreesMoveFogAndWeatherChange_AndDeathGreysTheCamera()
    {
        Play.Run();
        GameObject camera = GameObject.Find("SnakeCamera");
        // The camera shares the head's parent and sits at the head camera's local position.
        Assert.Equal(Play.Head.transform.parent, camera.transform.parent);
        Assert.Equal(Play.Head.GetCamera().transform.localPosition, camera.transform.localPosition);
        Transform trees = GameObject.Find("GameSceneBgTreeEnvironment/Trees1").transform;
        Transform treeCamera = GameObject.Find("BgTreeEnvironment/TreeCamera").transform;
        float treesZ = trees.localPosition.z, treeCameraZ = treeCamera.position.z;
        Color sky = camera.GetComponent<Camera>().backgroundColor;
        Host.Wait(1);
        // In one second the trees move 12 back in local z and the tree camera 10 forward, compared
        // to whole units.
        Assert.Equal(treesZ - 12, trees.localPosition.z, 0);
        Assert.Equal(treeCameraZ + 10, treeCamera.position.z, 0);

        // The fog fades to the next colour from 10 s on.
        Host.Wait(6.5f);
        Assert.Equal(sky, camera.GetComponent<Camera>().backgroundColor);
        Host.Wait(5.5f);
        ChangFogCameraColor fog = camera.GetComponentInChildren<ChangFogCameraColor>();
        Color now = camera.GetComponent<Camera>().backgroundColor;
        // At 13 s the red part of the colour lies between the first two colorArr entries, and the
        // fog colour matches the background.
        Assert.True(now.r > fog.colorArr[0].r && now.r < fog.colorArr[1].r);
        Assert.Equal(now, RenderSettings.fogColor);

        GameWeather weather = GameObject.Find("GameWeather").GetComponent<GameWeather>();
        HashSet<string> seen = new HashSet<string>();
        // Over 30 changes snow and rain are never on together, and snow, rain and clear all
        // appear.
        for (int i = 0; i < 30; i++)
        {
            Assert.False(weather.snow.activeSelf && weather.rain.activeSelf);
            seen.Add(weather.snow.activeSelf ? "snow" : weather.rain.activeSelf ? "rain" : "clear");
            weather.ChangeWeather();
        }
        Assert.Equal(3, seen.Count);

        Assert.Equal(1, camera.GetComponent<ColorAdjustEffect>().saturation);
        Play.Die();
        Host.Wait(0.5f);
        // Death drops the camera saturation from 1 to 0, and after it the trees no longer move.
        Assert.Equal(0, camera.GetComponent<ColorAdjustEffect>().saturation);
        treesZ = trees.localPosition.z;
        Host.Wait(1);
        Assert.Equal(treesZ, trees.localPosition.z);
    }

    [Fact]
    public void TrackTools_SnakePlayerParentStartsItsSnake_AndTestCreatMapChainsItsPieces()
    {
        Host.Setup();
        Pref.mIsFirstPlay = false;
        // Loads the player scene root directly instead of through the menu; it starts with two
        // regions and a snake under SnakeParent/0.
        DDLoadLevel.LoadRoot(GameScene.PlayerSceneName);
        Host.Wait(1);
        Assert.Equal(2, MapController.Instance.regionList.Count);
        Transform head = GameObject.Find("SnakeParent/0/Snake").transform;
        Vector3 start = head.position;
        Assert.Equal(GamePref.GameState.StartGame, Pref.mGameState);
        // The snake goes from StartGame to PlayGame within 1.5 s and moves forward.
        Host.Wait(1.5f);
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
        Assert.True(head.position.z > start.z + 1);

        DDLoadLevel.LoadRoot(GameScene.TestMapSceneName);
        Host.Wait(0.1f);
        TestCube[] pieces = GameObject.Find("TestCreatMap").GetComponentsInChildren<TestCube>();
        // The test map builds 101 pieces, each starting within 0.001 of where the one before ends
        // and never ending lower than it starts; the steepest tilt is -45 and the last piece is
        // level.
        Assert.Equal(101, pieces.Length);
        for (int i = 1; i < pieces.Length; i++)
        {
            Assert.True(Vector3.Distance(pieces[i - 1].end, pieces[i].start) < 0.001f);
            Assert.True(pieces[i].end.y >= pieces[i].start.y);
        }
        Assert.Equal(-45, pieces.Min(p => p.xRotate));
        Assert.Equal(0, pieces[100].xRotate);
    }

    [Fact]
    public void TrackTools_LengthRangesOverlapOnlyStrictly_AndTheJumpArcLandsOnACube()
    {
        // Ranges that only touch at 2 do not count as overlapping.
        Assert.False(new LengthRange { min = 0, max = 2 }.IsIntersection(new LengthRange { min = 2, max = 4 }));
        Assert.True(new LengthRange { min = 0, max = 3 }.IsIntersection(new LengthRange { min = 2, max = 4 }));

        SnakeController head = Play.Run(straight: true);
        MapRegion first = MapController.Instance.regionList[0], second = MapController.Instance.regionList[1];
        Assert.True(new LengthRange(first.midList[0]).IsIntersection(new LengthRange(first.leftList[0])));
        // The second straight region's left lane ends one cube before its right lane begins.
        Assert.False(new LengthRange(second.leftList[0]).IsIntersection(new LengthRange(second.rightList[0])));
        // With true as second argument, the same pair does count as overlapping.
        Assert.True(new LengthRange(second.leftList[0], true).IsIntersection(new LengthRange(second.rightList[0])));

        GameObject thrower = GameObject.Find("/SnakeParent").GetComponent<SnakeParent>().GetThrowingObjects();
        // The thrower's parent is switched on and moved to the head's parent before the arc is
        // read.
        thrower.transform.parent.gameObject.SetActive(true);
        thrower.transform.parent.position = head.transform.parent.position;
        List<Vector3> arc = thrower.GetComponent<LineCtrl>().GetV3();
        Vector3 land = arc[arc.Count - 1];
        // The arc ends in fewer than 999 points, lands at half a cube's height to two decimals, 4
        // to 6 units ahead of the head, and hits an object whose grandparent is a MapCube.
        Assert.True(arc.Count < 999);
        Assert.Equal(GameData.mapCubeHigh / 2, land.y, 2);
        Assert.InRange(land.z - head.transform.position.z, 4, 6);
        Assert.NotNull(thrower.GetComponent<LineCtrl>().GetTriggerGameObject().parent.parent.GetComponent<MapCube>());
    }

    [Fact]
    public void TestScripts_SpinRollAndRunAsWritten()
    {
        Host.Setup();
        Transform spin = new GameObject("spin").AddComponent<testttttt>().transform;
        Transform frames = new GameObject("frames").AddComponent<SnakeRotate>().transform;
        Transform runner = new GameObject("runner").AddComponent<testtesttesttes>().transform;
        Transform roll = new GameObject("roll").AddComponent<TestTestTest>().transform;
        // After 0.5 s the spin faces 45 degrees down, the frames 75 degrees down, and the runner
        // stands at (0, 0.6, 2.5).
        Host.Wait(0.5f);
        Assert.True(Vector3.Distance(Quaternion.Euler(45, 0, 0) * Vector3.forward, spin.forward) < 0.01f);
        Assert.True(Vector3.Distance(Quaternion.Euler(75, 0, 0) * Vector3.forward, frames.forward) < 0.01f);
        Assert.True(Vector3.Distance(new Vector3(0, 0.6f, 2.5f), runner.position) < 0.01f);
        // A quarter turn a second about a point half a unit below and ahead, that point taken anew
        // each second: 1.5 s are one roll and a half, one unit on and half a unit more.
        Host.Wait(1);
        Assert.True(Vector3.Distance(new Vector3(0, 0.207f, 1.5f), roll.position) < 0.05f);
        // Each roll is a quarter turn exactly, so over many the roll never sinks into the ground.
        float lowest = 0;
        for (int i = 0; i < 1000; i++)
        {
            // Steps one frame at a time for 1000 frames so that the lowest height reached in any
            // frame is caught.
            Host.Wait(Host.Frame);
            lowest = System.Math.Min(lowest, roll.position.y);
        }
        Assert.True(lowest > -0.01f);
    }
}
