/*
 * Checks the scene stack, the event bus, delayed calls and the remove-ads purchase against the
 * running game. Each test calls Host.Setup first, then lets frames run with Host.Wait or
 * EngineHost.Step before reading the result. Results are read through Play.Scenes, Play.Shown and
 * the log that Host.Show returns. The tests share the static GamePref.sInstance and
 * Time.timeScale, so a test that changes timeScale sets it back to 1 itself.
 */
using System.Reflection;
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The framework the screens rest on, and the one unwired handler that reaches a service.</summary>
public class FrameworkTests
{
    /// <summary>
    /// Every push, pop and root load is followed by a short wait before the scene list is checked,
    /// so changes are read only after frames have run.
    /// </summary>
    [Fact]
    public void LoadLevel_PushesOnTop_PopsTheTopButNeverTheRoot_AndLoadsARootAlone()
    {
        Host.Setup();
        DDLoadLevel.PushScene("DuanExplainScene");
        DDLoadLevel.PushScene("DuanShowScene");
        Host.Wait(0.1f);
        // Play.Scenes lists the loaded scenes from the root upward, separated by spaces.
        Assert.Equal("main DuanExplainScene DuanShowScene", Play.Scenes());
        // The reference is kept so that the later explain == null check can show the explanation
        // canvas was removed with its scene.
        GameObject explain = GameObject.Find("/DuanExplainSceneCanvas");
        DDLoadLevel.PopScene();
        Host.Wait(0.1f);
        Assert.Equal("main DuanExplainScene", Play.Scenes());
        Assert.False(Play.Shown("/DuanShowSceneCanvas"));

        DDLoadLevel.PushScene("DuanShowScene");
        Host.Wait(0.1f);
        // Only two scenes sit above main here, yet 5 are popped: the expected result is main
        // alone. The pop is limited to what lies above the root, and nothing about the last loaded
        // scene appears in the log.
        DDLoadLevel.PopScene(5);
        Host.Wait(0.1f);
        Assert.Equal("main", Play.Scenes());
        Assert.DoesNotContain("last loaded scene", Host.Show());
        Assert.True(explain == null);
        Assert.True(Play.Shown("/MainSceneCanvas"));

        DDLoadLevel.PushScene("DuanExplainScene");
        // A push followed at once by a root load with no wait between them: only DuanShowScene is
        // expected to remain, so the pending push does not survive, and the menu canvas is hidden.
        DDLoadLevel.LoadRoot("DuanShowScene");
        Host.Wait(0.1f);
        Assert.Equal("DuanShowScene", Play.Scenes());
        Assert.False(Play.Shown("/MainSceneCanvas"));
    }

    [Fact]
    public void Event_ReachesLiveListeners_AndDropsThoseWhoseOwnerIsGone()
    {
        Host.Setup();
        // The menu's coin Text is held directly so it can still be read after its scene has been
        // replaced.
        Text menuCoins = GameObject.Find("MainSceneCoinNumber").GetComponent<Text>();
        GamePref.sInstance.mCoinCount = 5;
        // The event carries a null payload, and the label shows the 5 just written to GamePref, so
        // the listener reads the count from there.
        DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数, null);
        Assert.Equal("5", menuCoins.text);

        // The menu is gone and nothing has listened since.
        DDLoadLevel.LoadRoot("DuanExplainScene");
        Host.Wait(0.1f);
        GamePref.sInstance.mCoinCount = 6;
        DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数, null);
        // Still 5 after the count became 6: the menu's listener went with its scene and no longer
        // writes to this Text.
        Assert.Equal("5", menuCoins.text);

        DDLoadLevel.LoadRoot("Game 1");
        Host.Wait(0.1f);
        GamePref.sInstance.mCoinCount = 9;
        DDEvent.SendEvent(GameEventType.ChangeCoin_修改金币的个数, null);
        // Only the listener of the newly loaded game scene answers: its label shows 9 while the
        // old menu Text keeps 5.
        Assert.Equal("9", Play.Text("GameSceneCoinNumber"));
        Assert.Equal("5", menuCoins.text);
    }

    [Fact]
    public void DelayCall_RunsOnGameTimeAfterItsDelay_ZeroMeansTheNextFrame_AndDiesWithItsObject()
    {
        Host.Setup();
        Component menu = GameObject.Find("/MainSceneCanvas/mainAI").transform;
        int calls = 0;
        // After 0.44 s of the 0.5 s delay, 0.06 s are still left and nothing has run.
        menu.DelayCall(0.5f, () => calls++);
        Host.Wait(0.44f);
        Assert.Equal(0, calls);
        // With timeScale 0, a full second of waiting adds no game time, so the remaining 0.06 s
        // are still pending. Once timeScale is back to 1, the next 0.1 s runs the call once, which
        // shows the delay counts scaled time.
        Time.timeScale = 0;
        Host.Wait(1);
        Assert.Equal(0, calls);
        Time.timeScale = 1;
        Host.Wait(0.1f);
        Assert.Equal(1, calls);

        // The same extension is called as a static method with a zero delay. It does not run
        // inside the call, only on the next EngineHost.Step of one Host.Frame.
        _DDDelayExtention.DelayCall(menu, 0, () => calls++);
        Assert.Equal(1, calls);
        EngineHost.Step(Host.Frame);
        Assert.Equal(2, calls);

        // The call is scheduled on the menu, and main is reloaded before its 0.1 s pass. It is
        // expected not to run at all once its object is gone, so calls stays at 2.
        menu.DelayCall(0.1f, () => calls++);
        DDLoadLevel.LoadRoot("main");
        Host.Wait(0.5f);
        Assert.Equal(2, calls);
    }

    [Fact]
    public void RemoveAdsPurchase_IsAnsweredUnpaid_AndTheAdsStay()
    {
        Host.Setup();
        Host.Show();
        ButtonController buttons = GameObject.Find("MainSceneStartButton").GetComponent<ButtonController>();
        // CleanADSButtonFun is a private instance method, so it is reached through reflection. It
        // is given the button's own GameObject as its single argument.
        typeof(ButtonController).GetMethod("CleanADSButtonFun", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(buttons, new object[] { buttons.gameObject });
        string log = Host.Show();
        // The request for item01 is logged, but no removal follows, the banner is not destroyed
        // and DDAd.IsNoAd stays false.
        Assert.Contains("log: DDIap.Buy item01", log);
        Assert.DoesNotContain("removed", log);
        Assert.DoesNotContain("BannerAdDestroy", log);
        Assert.False(DDAd.IsNoAd());
    }
}
