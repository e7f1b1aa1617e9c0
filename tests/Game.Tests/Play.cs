using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: a run started as a player starts it, and what the player sees of it.
/// </summary>
static class Play
{
    /// <summary>
    /// A fresh game, a tap on Play and the 2 s intro, so the snake is running. tutorial: the first
    /// play. obstacles: the track's own obstacle switches (off by default, so the snake lives).
    /// straight: the map-test switch with the two straight regions that have side lanes.
    /// </summary>
    public static SnakeController Run(bool tutorial = false, bool obstacles = false, bool straight = false)
    {
        Host.Setup();
        GamePref.sInstance.mIsFirstPlay = tutorial;
        Host.Tap("MainSceneStartButton");
        MapController map = MapController.Instance;
        map.m_静态可碎障碍 = map.m_静态不可碎障碍 = map.m_动态障碍 = obstacles;
        if (straight)
        {
            map.M_地图测试 = map.Shape_三条直线_1 = map.Shape_三条直线_2 = true;
        }
        Host.Wait(2.1f);
        Assert.Equal(GamePref.GameState.PlayGame, GamePref.sInstance.mGameState);
        return Head;
    }

    /// <summary>The snake's head.</summary>
    public static SnakeController Head
    {
        get { return GameObject.Find("/SnakeParent/0/Snake").GetComponent<SnakeController>(); }
    }

    /// <summary>The track cube the head reaches after that many path points (0.2 s each at the start).</summary>
    public static MapCube Ahead(int points)
    {
        SnakeController head = Head;
        return head.GetSpecialTrackPath()[head.GetPathIndex() + points].parent.parent.GetComponent<MapCube>();
    }

    /// <summary>Puts a thing on the middle of a track cube, as the track's own placing does.</summary>
    public static T On<T>(T thing, MapCube cube) where T : Component
    {
        thing.transform.SetParent(cube.transform);
        thing.transform.position = cube.midPoint.position;
        return thing;
    }

    /// <summary>Runs out of fuel: the run ends and the game-over screen opens.</summary>
    public static void Die()
    {
        GamePref.sInstance.mOilMassNumber = 1;
        Host.Wait(0.6f);
        Assert.Equal("Game 1 Failed", Scenes());
    }

    public static string Scenes()
    {
        return string.Join(" ", Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name));
    }

    public static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    public static string Sprite(string path)
    {
        return GameObject.Find(path).GetComponent<Image>().sprite.name;
    }

    public static bool Shown(string path)
    {
        return GameObject.Find(path) != null;
    }
}
