/*
 * Drives the game through the Play and Host helpers and checks the results through the shared
 * GamePref instance, scene names, UI texts and button Image raycast flags. Each test starts its
 * own run with Play.Run, then sets coins or scores on GamePref before Play.Die, so the failed
 * screen reads those values. Host.Wait advances game time, Host.Tap and Host.Hold press buttons by
 * name, and Host.Show returns the scene tree as text for matching.
 */
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game-over screen with its revive, and the first-play tutorial.</summary>
public class ScreensTests
{
    /// <summary>
    /// Every step of a test reads and writes this one instance, so coins and prices set or spent
    /// earlier carry into later deaths in the same run.
    /// </summary>
    static GamePref Pref { get { return GamePref.sInstance; } }

    /// <summary>
    /// A button counts as tappable only when it exists and its Image takes raycasts; a missing
    /// button gives false, because the &amp;&amp; stops before GetComponent is called.
    /// </summary>
    static bool Tappable(string button)
    {
        GameObject go = GameObject.Find(button);
        return go != null && go.GetComponent<Image>().raycastTarget;
    }

    /// <summary>Lets the tutorial run until its next prompt stops the time.</summary>
    static void UntilPrompt()
    {
        // Polls in 0.1 s steps up to 150 times, about 15 s of game time, and stops as soon as time
        // is frozen; the asserts below then fail if no prompt came.
        for (int i = 0; i < 150 && Time.timeScale != 0; i++)
        {
            Host.Wait(0.1f);
        }
        // A prompt means both things at once: time stopped and the finger guide on screen.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("GameSceneFingerGuide"));
    }

    [Fact]
    public void Tutorial_PromptsStopTimeUntilTheShownInput_AndItsEndClearsTheFirstPlay()
    {
        Play.Run(tutorial: true);
        Assert.Equal("Shape_教程关卡", MapController.Instance.regionList[0].regionName);
        // Before the first prompt even the first prompted button cannot be tapped.
        Assert.False(Tappable("GameSceneUpSlideButton"));

        UntilPrompt();
        Assert.True(Tappable("GameSceneUpSlideButton"));
        Assert.False(Tappable("GameSceneLeftSlideButton"));
        // Only the prompted input works: the left slide tap leaves time stopped, and the prompted
        // up slide sets timeScale back to 1.
        Host.Tap("GameSceneLeftSlideButton");
        Assert.Equal(0, Time.timeScale);
        Host.Tap("GameSceneUpSlideButton");
        Assert.Equal(1, Time.timeScale);

        UntilPrompt();
        Host.Tap("GameSceneLeftSlideButton");
        UntilPrompt();
        Assert.Equal(MapRegion.LMRRoad.LEFT, Play.Head.GetTrack().GetComponent<MapGroup>().type);
        Assert.True(Tappable("LeftTiltButton1"));
        // Holding a tilt for 1.5 s collects the prompt's pickups, so the coin counter reads 4
        // after the left tilt and 8 after the right one.
        Host.Hold("LeftTiltButton1", 1.5f);
        Assert.Equal("4", Play.Text("GameSceneCoinNumber"));

        UntilPrompt();
        Assert.False(Tappable("LeftTiltButton1"));
        Assert.True(Tappable("RightTiltButton1"));
        Host.Hold("RightTiltButton1", 1.5f);
        Assert.Equal("8", Play.Text("GameSceneCoinNumber"));

        UntilPrompt();
        Host.Tap("GameSceneRightSlideButton");
        Host.Wait(0.7f);
        Assert.Equal(MapRegion.LMRRoad.MID, Play.Head.GetTrack().GetComponent<MapGroup>().type);
        // The first-play flag is still set just after the last slide and clears within the next 3
        // s, after which the guide is gone and the tilt buttons work outside the prompts.
        Assert.True(Pref.mIsFirstPlay);
        Host.Wait(3);
        Assert.False(Pref.mIsFirstPlay);
        Assert.False(Play.Shown("GameSceneFingerGuide"));
        Assert.True(Tappable("LeftTiltButton1"));
        Assert.Equal("Game 1", Play.Scenes());
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
    }

    [Fact]
    public void GameOver_ShowsTheScores_RevivesForCoins_AndGivingUpGoesBackToTheMenu()
    {
        // Best score and coins are set after the run starts so that the failed screen shows these
        // values.
        Play.Run();
        Pref.mBestScore = 40;
        Pref.mCoinCount = 150;
        Play.Die();
        // After 1.1 s the failed screen is in; each expected line is matched by its object path
        // plus the bracketed or quoted part that Host.Show prints for it.
        Host.Wait(1.1f);
        string screen = Host.Show();
        Assert.Contains("/FailedSceneCanvas/FailedSceneEnglishLogo0 [game_over_en]", screen);
        Assert.Contains("/FailedSceneCanvas/FailedSceneScore/Text \"" + Pref.mNowScore + "m\"", screen);
        Assert.Contains("/FailedSceneCanvas/FailedSceneBest/Text \"40m\"", screen);
        Assert.Contains("/FailedSceneCanvas/FailedSceneResurrectionCoin/Text \"100\"", screen);

        // Paying the 100-coin price from 150 leaves 50 and refills the oil to 100.
        Host.Tap("FailedSceneContinueButton");
        Assert.Equal("Game 1", Play.Scenes());
        Assert.Equal("50", Play.Text("GameSceneCoinNumber"));
        Assert.Equal(100, Pref.mOilMassNumber);
        Vector3 at = Play.Head.transform.position;
        Host.Wait(1);
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
        // The head moving more than one unit forward in z within a second shows that the run went
        // on.
        Assert.True(Play.Head.transform.position.z > at.z + 1);

        Play.Die();
        // Giving up shows "Game 1 Failed" for a moment and then loads main, which shows the 50
        // coins left after the revive.
        Host.Tap("FailedSceneWhateverButton");
        Host.Wait(0.4f);
        Assert.Equal("Game 1 Failed", Play.Scenes());
        Host.Wait(0.2f);
        Assert.Equal("main", Play.Scenes());
        Assert.Equal("50", Play.Text("MainSceneCoinNumber"));
    }

    [Fact]
    public void Revive_EqualCoinsPay_ThePriceDoubles_FewerCoinsGoToTheAd_AndTheCountdownTakesTheReviveAway()
    {
        Play.Run();
        // Exactly 100 coins equal the first price, so the coin icon shows and no timer does.
        Pref.mCoinCount = 100;
        Play.Die();
        Assert.True(Play.Shown("FailedSceneResurrectionCoinIcon"));
        Assert.False(Play.Shown("FailedSceneTimer"));
        Host.Tap("FailedSceneContinueButton");
        Assert.Equal("Game 1", Play.Scenes());
        // Paying takes all 100 coins and doubles the next price to 200.
        Assert.Equal(0, Pref.mCoinCount);
        Assert.Equal(200, Pref.mResurrectionCoinCount);

        Host.Wait(0.5f);
        Play.Die();
        // With 0 coins against a price of 200 the coin icon is hidden and a countdown from 3 shows
        // instead.
        Assert.False(Play.Shown("FailedSceneResurrectionCoinIcon"));
        Assert.Equal("3", Play.Text("FailedSceneTimer/Text"));
        Host.Show();
        Host.Tap("FailedSceneContinueButton");
        // This revive goes through the reward ad call and leaves both the coins and the price as
        // they were.
        Assert.Contains("log: DDAd.RewardAdShow", Host.Show());
        Assert.Equal("Game 1", Play.Scenes());
        Assert.Equal(0, Pref.mCoinCount);
        Assert.Equal(200, Pref.mResurrectionCoinCount);

        // The count starts once the revive button is in (1 s), goes down a second at a time, and a
        // second after 0 the revive is gone.
        Host.Wait(0.5f);
        Play.Die();
        // At 1.5 s the count began only 0.5 s before, so it still reads 3 while the slider is
        // partly drained, between 0.6 and 0.95.
        Host.Wait(1.5f);
        Assert.Equal("3", Play.Text("FailedSceneTimer/Text"));
        Assert.InRange(GameObject.Find("FailedSceneTimerSlider").GetComponent<Image>().fillAmount, 0.6f, 0.95f);
        // Trace: 2 at 2.5 s and 0 at 4.5 s; the button is still up at 0 and is gone at 5.5 s with
        // the timer, leaving the failed scene.
        Host.Wait(1);
        Assert.Equal("2", Play.Text("FailedSceneTimer/Text"));
        Host.Wait(2);
        Assert.Equal("0", Play.Text("FailedSceneTimer/Text"));
        Assert.True(Play.Shown("FailedSceneContinueButton"));
        Host.Wait(1);
        Assert.False(Play.Shown("FailedSceneContinueButton"));
        Assert.False(Play.Shown("FailedSceneTimer"));
        Assert.Equal("Game 1 Failed", Play.Scenes());
    }

    [Fact]
    public void Tutorial_AHitRestartsGame1InsteadOfEndingTheRun_AndPauseDoesNothing()
    {
        Play.Run(tutorial: true);
        // Pause has no effect in the tutorial: the scene stays Game 1 and the state stays
        // PlayGame.
        Host.Tap("GameScenePauseButton");
        Assert.Equal("Game 1", Play.Scenes());
        Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);

        // Both obstacle kinds are placed on the cube two ahead, the unbreakable one first; the
        // second round runs in the restarted tutorial.
        foreach (bool breakable in new[] { false, true })
        {
            // The snake is looked up before the hit; Unity's overloaded == makes a destroyed
            // object equal null, so the later check shows this snake was destroyed.
            GameObject snake = GameObject.Find("/SnakeParent");
            MapCube cube = Play.Ahead(2);
            if (breakable)
            {
                cube.Func_放置静态障碍(cube);
            }
            else
            {
                cube.Func_放置静态不可碎障碍();
            }
            Host.Wait(0.6f);
            Assert.True(snake == null);
            Assert.Equal("Game 1", Play.Scenes());
            // The restart goes back to StartGame with first play and the tutorial region kept, and
            // reaches PlayGame again within 2 s.
            Assert.Equal(GamePref.GameState.StartGame, Pref.mGameState);
            Assert.True(Pref.mIsFirstPlay);
            Assert.Equal("Shape_教程关卡", MapController.Instance.regionList[0].regionName);
            Host.Wait(2);
            Assert.Equal(GamePref.GameState.PlayGame, Pref.mGameState);
        }
    }
}
