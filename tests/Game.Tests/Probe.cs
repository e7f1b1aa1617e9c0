using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Probe
{
    static StringWriter sw = new StringWriter();
    static SnakeController Head => GameObject.Find("/SnakeParent/0/Snake").GetComponent<SnakeController>();
    static void P(string tag) { var h = Head; sw.WriteLine($"{tag} t={Time.time:0.00} state={GamePref.sInstance.mGameState} seg={h.transform.parent.position} local={h.transform.localPosition} track={h.GetTrack()?.name}/{h.GetTrack()?.GetComponent<MapGroup>().type} idx={h.GetPathIndex()} slide={GamePref.sInstance.mSlideType} body={GamePref.sInstance.mSnakeBodyCount}"); }
    [Fact]
    public void Run()
    {
        Host.Setup();
        GamePref.sInstance.mIsFirstPlay = false;
        Host.Tap("MainSceneStartButton");
        var m = MapController.Instance;
        m.m_静态可碎障碍 = false; m.m_静态不可碎障碍 = false; m.m_动态障碍 = false;
        m.M_地图测试 = true; m.Shape_三条直线_1 = true; m.Shape_三条直线_2 = true;
        Host.Wait(2.1f);
        P("start");
        EngineHost.SetKey(KeyCode.LeftArrow, true);
        for (int i = 0; i < 5; i++) { Host.Wait(0.1f); P("left"); }
        EngineHost.SetKey(KeyCode.LeftArrow, false);
        Host.Wait(0.4f); P("released");
        Host.Tap("GameSceneUpSlideButton");
        for (int i = 0; i < 8; i++) { Host.Wait(0.1f); P("up"); }
        Host.Tap("GameSceneLeftSlideButton");
        for (int i = 0; i < 8; i++) { Host.Wait(0.1f); P("leftjump"); }
        Host.Wait(1); P("after");
        Host.Tap("GameSceneRightSlideButton");
        for (int i = 0; i < 8; i++) { Host.Wait(0.1f); P("rightjump"); }
        sw.WriteLine(string.Join("\n", EngineHost.Log));
        File.WriteAllText("/tmp/probe/run.txt", sw.ToString());
    }
}
