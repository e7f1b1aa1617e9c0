/*
 * Plays runs from the start button and checks them through GamePref.sInstance, the scene list, HUD
 * texts and the snake's positions. Play.Run starts a run and returns the head. Play.Ahead(n) gives
 * the track cube n points in front of the head, and Play.On puts a spawned item on such a cube, so
 * pickups and obstacles are laid directly in the snake's path. Host.Key, Host.Hold and Host.Tap
 * send input while frames run. Times are game seconds, and fuel drains by one every 0.5 s while a
 * run is going.
 */
using System.Collections.Generic;
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A run: start, HUD, steering, pickups and hits, the body, pause.</summary>
public class RunTests
{
    static GamePref Pref { get { return GamePref.sInstance; } }

    /// <summary>
    /// The snake's world position, taken from the head's parent: z grows as it runs forward, y
    /// rises in a jump, and x changes with a lane jump.
    /// </summary>
    static Vector3 Segment { get { return Play.Head.transform.parent.position; } }

    [Fact]
    public void Play_BuildsTheTrack_AndTheSnakeRunsAfterThe2sIntro()
    {
        Host.Setup();
        Pref.mIsFirstPlay = false;
        Host.Tap("MainSceneStartButton");
        Assert.Equal("Game 1", Play.Scenes());
        Host.Wait(1);
        // One second after the start tap, two track regions exist and the head is shown.
        Assert.Equal(2, MapController.Instance.regionList.Count);
        Assert.True(Play.Shown("/SnakeParent/0/Snake"));
        Vector3 start = Segment;
        Host.Wait(0.8f);
        // At 1.8 s the segment has not moved and the state is still StartGame. By 2.3 s the state
        // is PlayGame and the segment has moved more than 1 forward, so the intro lasts about 2 s.
        Assert.Equal(start, Segment);
        Assert.Equal(GamePref.GameState.StartGame, Pref.mGameState);
        Host.Wait(0.5f);
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
        Assert.True(Segment.z > start.z + 1);
        // The camera shares the head's parent, so it moves with the segment.
        Assert.Equal(Play.Head.transform.parent, GameObject.Find("SnakeCamera").transform.parent);
    }

    [Fact]
    public void Hud_CountsDistance_DrainsFuel_AndEndsTheRunWhenEmpty()
    {
        Play.Run();
        // A best of 3 lies below the at least 5 m run in 3 s, so the best label is expected to
        // show the current score.
        Pref.mBestScore = 3;
        Host.Wait(3);
        Assert.Equal(Pref.mNowScore + "m", Play.Text("GameSceneScoreEn/GameSceneScoreText"));
        Assert.True(Pref.mNowScore >= 5);
        Assert.Equal(Pref.mNowScore + "m", Play.Text("GameSceneBestEn/GameSceneBestText"));
        Assert.True(Pref.mOilMassNumber < 96);
        // The fuel bar fills to mOilMassNumber / 100.
        Assert.Equal(Pref.mOilMassNumber / 100, GameObject.Find("GameSceneOilDrumBar").GetComponent<Image>().fillAmount);

        // Fuel 1 reaches zero at the next drain tick, within 0.5 s. After 0.6 s the run is over,
        // Failed is pushed and the HUD's UIParent is hidden.
        Pref.mOilMassNumber = 1;
        Host.Wait(0.6f);
        Assert.Equal(GamePref.GameState.GameOver, Pref.mGameState);
        Assert.Equal("Game 1 Failed", Play.Scenes());
        Assert.False(Play.Shown("/GameSceneCanvas/UIParent"));
    }

    [Fact]
    public void Steering_TiltsWithKeysAndButtons_JumpsUp_AndJumpsOntoTheSideLanes()
    {
        Play.Run(straight: true);
        // Holding LeftArrow for 0.4 s tilts the head to local x -1.3, and 0.4 s after release it
        // is centred again. RightTiltButton1 held for as long tilts it to +1.3.
        Host.Key("LeftArrow", 0.4f);
        Assert.Equal(-1.3f, Play.Head.transform.localPosition.x, 2);
        Host.Wait(0.4f);
        Assert.Equal(0, Play.Head.transform.localPosition.x, 2);
        Host.Hold("RightTiltButton1", 0.4f);
        Assert.Equal(1.3f, Play.Head.transform.localPosition.x, 2);
        Host.Wait(0.4f);

        // A jump lifts the segment above 2 within 0.2 s, and by 0.7 s it is back at y 0.35 on the
        // middle lane.
        Host.Tap("GameSceneUpSlideButton");
        Host.Wait(0.2f);
        Assert.True(Segment.y > 2);
        Host.Wait(0.5f);
        Assert.Equal(0.35f, Segment.y, 2);
        Assert.Equal(MapRegion.LMRRoad.MID, Play.Head.GetTrack().GetComponent<MapGroup>().type);

        // GetTrack gives the group the head is on. A lane jump moves the segment to x -5 on the
        // left lane, and 0.7 s later the right jump brings it back to 0.
        Host.Tap("GameSceneLeftSlideButton");
        Host.Wait(0.7f);
        Assert.Equal(MapRegion.LMRRoad.LEFT, Play.Head.GetTrack().GetComponent<MapGroup>().type);
        Assert.Equal(-5, Segment.x, 1);
        Host.Tap("GameSceneRightSlideButton");
        Host.Wait(0.7f);
        Assert.Equal(MapRegion.LMRRoad.MID, Play.Head.GetTrack().GetComponent<MapGroup>().type);
        Assert.Equal(0, Segment.x, 1);
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
    }

    [Fact]
    public void Pickups_CoinFuelAndFoodCount_AndAnUnbreakableBlockEndsTheRun()
    {
        SnakeController head = Play.Run();
        // Coin 3, food 5 and a green battery 7 points ahead. Fuel starts at 50, so after 1.6 s it
        // should be 50 + 10 less about 3 ticks, between 57 and 60. Food takes the body from 1 to
        // 2.
        Play.On(MapPoolManager.Instance.mPoolSpawnGold(), Play.Ahead(3));
        Play.On(GamePool.SpawnFood_食物(head), Play.Ahead(5));
        Pref.mOilMassNumber = 50;
        Play.On(GamePool.SpawnGreenBaterry_绿电池(head), Play.Ahead(7));
        Host.Wait(1.6f);
        Assert.Equal("1", Play.Text("GameSceneCoinNumber"));
        Assert.Equal("2", GameObject.Find("SnakeBodyCount").GetComponent<TextMesh>().text);
        Assert.InRange(Pref.mOilMassNumber, 57, 60);
        Assert.Equal(Pref.mOilMassNumber / 100, GameObject.Find("GameSceneOilDrumBar").GetComponent<Image>().fillAmount);

        // With a body of 2, the unbreakable block 3 ahead ends the run within 0.8 s.
        Play.Ahead(3).Func_放置静态不可碎障碍();
        Host.Wait(0.8f);
        Assert.Equal(GamePref.GameState.GameOver, Pref.mGameState);
        Assert.Equal("Game 1 Failed", Play.Scenes());
    }

    [Fact]
    public void DeathTag_ASnakeLeftOnASideLaneFallsOffItsEnd()
    {
        Play.Run(straight: true);
        // Left alone on the left lane, the snake's run is over within 3 s, with no obstacle
        // placed.
        Host.Wait(1);
        Host.Tap("GameSceneLeftSlideButton");
        Host.Wait(0.7f);
        Assert.Equal(MapRegion.LMRRoad.LEFT, Play.Head.GetTrack().GetComponent<MapGroup>().type);
        Host.Wait(3);
        Assert.Equal(GamePref.GameState.GameOver, Pref.mGameState);
        Assert.Equal("Game 1 Failed", Play.Scenes());
    }

    [Fact]
    public void Body_SegmentsFollowTheHead_AreLost_AndColourByLength()
    {
        Play.Run();
        // Each W press adds one segment, so five presses after the head give a body of 6.
        for (int i = 0; i < 5; i++)
        {
            Host.Key("W", 0.1f);
        }
        Host.Wait(1);
        SnakeParent parent = GameObject.Find("/SnakeParent").GetComponent<SnakeParent>();
        List<GameObject> body = parent.GetSnake();
        Assert.Equal(6, body.Count);
        Assert.Equal("6", GameObject.Find("SnakeBodyCount").GetComponent<TextMesh>().text);
        // Each segment trails the one before it: between 0.5 and 2.5 away, and lower in z, since
        // the snake runs towards +z.
        for (int i = 1; i < body.Count; i++)
        {
            float gap = Vector3.Distance(body[i - 1].transform.position, body[i].transform.position);
            Assert.InRange(gap, 0.5f, 2.5f);
            Assert.True(body[i].transform.position.z < body[i - 1].transform.position.z);
        }
        // A body of 6 is coloured with colours[1]. After two Space presses, each removing a
        // segment, the body of 4 uses colours[0]; the same list is checked, so it shrinks in
        // place.
        Color[] colours = System.Array.ConvertAll(parent.GetMaterials(), m => m.color);
        Assert.All(body, s => Assert.Equal(colours[1], s.GetComponent<Renderer>().material.color));

        Host.Key("Space", 0.1f);
        Host.Key("Space", 0.1f);
        Host.Wait(0.1f);
        Assert.Equal(4, body.Count);
        Assert.Equal("4", GameObject.Find("SnakeBodyCount").GetComponent<TextMesh>().text);
        Assert.All(body, s => Assert.Equal(colours[0], s.GetComponent<Renderer>().material.color));
    }

    [Fact]
    public void Pause_StopsTheRun_AndContinueResumesIt()
    {
        Play.Run();
        Pref.mCoinCount = 7;
        Host.Tap("GameScenePauseButton");
        Assert.Equal("Game 1 Pause", Play.Scenes());
        Assert.Equal("7", Play.Text("PauseSceneCoinNumber"));
        // Position and score are recorded on pause, and a second later neither has changed. After
        // Continue, both advance again.
        Vector3 at = Segment;
        int score = Pref.mNowScore;
        Host.Wait(1);
        Assert.Equal(GamePref.GameState.PauseGame, Pref.mGameState);
        Assert.Equal(at, Segment);
        Assert.Equal(score, Pref.mNowScore);

        Host.Tap("PauseSceneContinueButton");
        Host.Wait(1);
        Assert.Equal("Game 1", Play.Scenes());
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
        Assert.True(Segment.z > at.z + 1);
        Assert.True(Pref.mNowScore > score);
    }

    /// <summary>Runs until the next fuel tick.</summary>
    static void NextFuelTick()
    {
        // Waits frame by frame until the fuel value changes, so the next wait starts just after a
        // tick. It keeps looping for as long as the value stays the same.
        float fuel = Pref.mOilMassNumber;
        while (Pref.mOilMassNumber == fuel)
        {
            Host.Wait(Host.Frame);
        }
    }

    [Fact]
    public void Fuel_DrainsOneEvery0_5s_WarnsAtExactly10_AndGreenAdds10RedAdds30UpTo100()
    {
        SnakeController head = Play.Run();
        NextFuelTick();
        float fuel = Pref.mOilMassNumber;
        // Starting right after a tick, 4.9 s covers the ticks at 0.5 to 4.5 s, which is 9 ticks,
        // and 5.02 s adds the 10th at 5.0 s. This fixes the period at 0.5 s.
        Host.Wait(4.9f);
        Assert.Equal(fuel - 9, Pref.mOilMassNumber);
        Host.Wait(0.12f);
        Assert.Equal(fuel - 10, Pref.mOilMassNumber);
        NextFuelTick();

        Pref.mOilMassNumber = 50;
        // Aligned to a tick, the 0.4 s wait ends before the next drain, so the green battery's +10
        // is seen exactly: 50 becomes 60.
        Play.On(GamePool.SpawnGreenBaterry_绿电池(head), Play.Ahead(1));
        Host.Wait(0.4f);
        Assert.Equal(60, Pref.mOilMassNumber);
        NextFuelTick();
        Pref.mOilMassNumber = 90;
        Play.On(GamePool.SpawnRedBaterry_红电池(head), Play.Ahead(1));
        Host.Wait(0.4f);
        // The red battery adds 30 but stops at 100: 90 becomes 100, not 120, and the bar is full.
        Assert.Equal(100, Pref.mOilMassNumber);
        Assert.Equal(1, GameObject.Find("GameSceneOilDrumBar").GetComponent<Image>().fillAmount);

        // From 12, the first tick gives 11 and no warning. The second gives exactly 10, which
        // shows the drum and the snake's oil tip, and both are hidden again 2.1 s later.
        Pref.mOilMassNumber = 12;
        NextFuelTick();
        Assert.False(Play.Shown("GameSceneOilDrum"));
        NextFuelTick();
        Assert.Equal(10, Pref.mOilMassNumber);
        Assert.True(Play.Shown("GameSceneOilDrum"));
        Assert.True(Play.Shown("SnakeParent/0/Snake/SnakeOilTipe"));
        Host.Wait(2.1f);
        Assert.False(Play.Shown("GameSceneOilDrum"));
        Assert.False(Play.Shown("SnakeParent/0/Snake/SnakeOilTipe"));
    }

    /// <summary>A run with a snake of that length and a breakable stack of that many cubes 4 points ahead.</summary>
    static Map_el_StaticObstacle Stack(int body, int cubes, int ahead = 4)
    {
        // Each call starts a new run and grows the body to the given length with W presses. It
        // sets m_静态障碍高度 to the cube count and turns m_随机高度 off before placing the stack, so the
        // height is exact.
        Play.Run();
        for (int i = 1; i < body; i++)
        {
            Host.Key("W", 0.1f);
        }
        MapController.Instance.m_静态障碍高度 = cubes;
        MapController.Instance.m_随机高度 = false;
        MapCube cube = Play.Ahead(ahead);
        cube.Func_放置静态障碍(cube);
        return cube.GetComponentInChildren<Map_el_StaticObstacle>();
    }

    [Fact]
    public void BreakableStack_CostsASegmentPerCube_KillsASnakeNotLongerThanIt_AndMidJumpCountsFromTheHitCubeUp()
    {
        // A body of 4 against 3 cubes: each cube costs one segment, leaving 1. The stack is
        // destroyed, the run goes on and the head's collider is still enabled.
        Map_el_StaticObstacle stack = Stack(4, 3);
        Pref.mOilMassNumber = 50;
        Host.Wait(1.2f);
        Assert.True(stack == null);
        Assert.Equal(1, Pref.mSnakeBodyCount);
        // Each broken cube gave a coin or 10 fuel.
        Assert.Equal(3, Pref.mCoinCount + (int)System.Math.Round((Pref.mOilMassNumber - 50) / 10));
        Assert.Equal(Pref.mCoinCount.ToString(), Play.Text("GameSceneCoinNumber"));
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
        Assert.True(Play.Head.GetComponent<SphereCollider>().enabled);

        // As long as the stack: it breaks, and so does the snake.
        stack = Stack(3, 3);
        Host.Wait(2.2f);
        Assert.True(stack == null);
        Assert.Equal(GamePref.GameState.GameOver, Pref.mGameState);
        Assert.Equal("Game 1 Failed", Play.Scenes());

        // Shorter: it takes off as many cubes as it has, from the top, and dies.
        stack = Stack(4, 5);
        Host.Wait(2.2f);
        // A body of 4 against 5 cubes: 4 are removed from the top, leaving exactly one in
        // cubeList, and the run ends.
        Assert.Single(stack.cubeList);
        Assert.Equal(GamePref.GameState.GameOver, Pref.mGameState);
        Assert.Equal("Game 1 Failed", Play.Scenes());

        // Mid-jump the snake clips only the top cube: that one cube costs one segment.
        stack = Stack(2, 3, 30);
        // Placed 30 ahead, the stack is not reached on its own. 0.2 s into the jump it is moved so
        // that its top cube, cubeList[2] with the list running from the bottom, sits 0.1 above the
        // head.
        Host.Tap("GameSceneUpSlideButton");
        Host.Wait(0.2f);
        Transform top = stack.cubeList[2].transform;
        stack.transform.position += Play.Head.transform.position + Vector3.up * 0.1f - top.position;
        Host.Wait(0.1f);
        // Only the top cube goes: 3 cubes become 2, the body of 2 becomes 1, and a second later
        // the run is still going.
        Assert.Equal(2, stack.cubeList.Count);
        Assert.Equal(1, Pref.mSnakeBodyCount);
        Host.Wait(1);
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);

        // Mid-jump onto the bottom cube of a stack as long as the snake: all of it breaks, and so does the snake.
        stack = Stack(2, 2, 30);
        Host.Tap("GameSceneUpSlideButton");
        Host.Wait(0.2f);
        // This time the bottom cube is moved onto the head. With a body of 2 against 2 cubes, the
        // whole stack is broken and the run ends.
        stack.transform.position += Play.Head.transform.position - stack.cubeList[0].transform.position;
        Host.Wait(2.2f);
        Assert.Empty(stack.cubeList);
        Assert.Equal(GamePref.GameState.GameOver, Pref.mGameState);
    }

    [Fact]
    public void ObstacleTriggers_SendTheMovingObstacleDownTheLane_AndDropTheFallingCubes()
    {
        SnakeController head = Play.Run();
        Host.Key("W", 0.1f);
        // A lane is built by hand on the head's track from the cubes 4 to 13 ahead. Func_Set_动态障碍
        // then puts the moving obstacle under the last of them, list[9], and its trigger under the
        // first.
        MapSetElement lane = Object.Instantiate(MapController.Instance.prefab_MapSetElement, head.GetTrack().transform);
        lane.list = new List<MapCube>();
        for (int i = 4; i < 14; i++)
        {
            lane.list.Add(Play.Ahead(i));
        }
        lane.Func_Set_动态障碍();
        Map_el_MoveObstacle mover = lane.list[9].GetComponentInChildren<Map_el_MoveObstacle>();
        // Down the snake's own lane.
        lane.list[0].GetComponentInChildren<Map_el_MoveObstacleTrigger>().type = MapRegion.LMRRoad.MID;
        float z = mover.transform.position.z;

        // The drop trigger 4 ahead is given a cube, held inactive 6 above it, in its obstacle's
        // cubeList. When the snake passes, the cube is expected to be activated and fall to local
        // y 1.
        Map_el_DropObstacleTrigger drop = Play.Ahead(4).Func_放置掉落障碍();
        Map_el_StaticObstacleCube falling = GamePool.SpawnCube_静态障碍Cube(drop);
        falling.transform.SetParent(drop.transform, false);
        falling.transform.localPosition = Vector3.up * 6;
        falling.gameObject.SetActive(false);
        drop.ob.cubeList.Add(falling);

        Host.Wait(0.3f);
        // At 0.3 s the mover is still where it was placed. By 1.2 s it has come more than 1.5
        // towards the snake.
        Assert.Equal(z, mover.transform.position.z, 1);
        Host.Wait(0.9f);
        Assert.True(mover.transform.position.z < z - 1.5f);
        Assert.True(falling.gameObject.activeSelf);
        Assert.Equal(1, falling.transform.localPosition.y, 1);

        // It meets the snake: one segment less, and the run goes on.
        Host.Wait(1);
        // The body of 2 from the W press loses one segment to the mover, which is destroyed, and
        // the run goes on.
        Assert.True(mover == null);
        Assert.Equal(1, Pref.mSnakeBodyCount);
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
    }

    [Fact]
    public void RankBadge_ShowsAtEachMilestone_OnlyForARankNotHeld_AndOnlyAboveTheBest()
    {
        Play.Run();
        Transform badge = GameObject.Find("GameSceneDuan").transform;
        // score before the tick, best, rank held -> badge shown
        int[,] cases = { { 200, 0, 1, -1 }, { 200, 300, -1, -1 }, { 4200, 0, 6, -1 }, { 9, 0, -1, 0 }, { 9, 0, 0, 0 }, { 200, 0, 0, 1 },
                         { 400, 0, 1, 2 }, { 800, 0, 2, 3 }, { 1400, 0, 3, 4 }, { 2200, 0, 4, 5 }, { 3200, 0, 5, 6 } };
        // Each row is the score set before the wait, the best, the held rank, and the badge
        // expected, with -1 meaning no badge. For example, 200 with rank 0 held shows badge 1 once
        // the score passes 200, while 200 below a best of 300 shows none.
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            Pref.mBestScore = cases[i, 1];
            Pref.mDuanIndex = cases[i, 2];
            Pref.mNowScore = cases[i, 0];
            // Within 0.7 s the score passes its milestone and the badge grows above scale 0.3 with
            // its rank's sprite. After 2 s more, it is back at scale zero.
            Host.Wait(0.7f);
            if (cases[i, 3] < 0)
            {
                Assert.Equal(Vector3.zero, badge.localScale);
                continue;
            }
            Assert.True(badge.localScale.x > 0.3f);
            Assert.Equal("rank_badge_" + cases[i, 3], badge.GetComponent<Image>().sprite.name);
            Host.Wait(2);
            Assert.Equal(Vector3.zero, badge.localScale);
        }
    }
}
