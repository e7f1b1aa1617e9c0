/*
 * Drives the main menu and the two rank screens with taps and frame waits. Results are read from
 * the screen text Host.Show prints, with lines like /path [sprite] or /path "text", and from the
 * static GamePref.sInstance. Leaving a run is imitated by writing the score, best and rank into
 * GamePref and reloading main; the rank tests then read back mDuanIndex and mBestScore. The rank
 * thresholds these tests rely on are 200, 400, 800, 1400, 2200, 3200 and 4200, and a score must
 * lie strictly above a threshold to reach the next rank.
 */
using System.Linq;
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu, the music switch and the two rank screens.</summary>
public class MenuTests
{
    static GamePref Pref { get { return GamePref.sInstance; } }

    static bool MusicPlaying()
    {
        GameObject pool = GameObject.Find("GamePool");
        // If there is no GamePool there is no music, and the answer is false. Non-looping sources
        // are ignored, so only a playing loop counts as music.
        return pool != null && pool.GetComponentsInChildren<AudioSource>().Any(a => a.loop && a.isPlaying);
    }

    /// <summary>The menu opened again with this score just played (as after a run without a death).</summary>
    static void BackToMenu(int score, int best, int rank)
    {
        // mHaveDeath is left as it is, so when it is false the menu opens the rank popup within
        // BackToMenu's 0.6 s wait. The first test shows that after a death the popup only comes
        // after more than 2 s.
        Pref.mNowScore = score;
        Pref.mBestScore = best;
        Pref.mDuanIndex = rank;
        DDLoadLevel.LoadRoot("main");
        Host.Wait(0.6f);
    }

    [Fact]
    public void MainMenu_ShowsLanguageCoinsMusicAndIntro_ThenRanksUpAfterANewBest()
    {
        // With lang "zh", the Chinese logo, tip and rank title are expected, and no English logo.
        Host.Setup(lang: "zh");
        // The logo starts partly transparent and is fully opaque after 2 s, so it fades in. A
        // start-button scale above 1 is taken to mean its idle animation has run.
        Assert.True(GameObject.Find("MainSceneChineseLogo/Logo").GetComponent<Image>().color.a < 1);
        Host.Wait(2);
        string screen = Host.Show();
        Assert.Contains("/MainSceneCanvas/MainSceneChineseLogo/Logo [logo_zh]", screen);
        Assert.DoesNotContain("logo_en", screen);
        Assert.Contains("/MainSceneCanvas/MainSceneTipe [tip_zh_0]", screen);
        Assert.Contains("/MainSceneCanvas/MainSceneAudioButton [audio_on]", screen);
        Assert.Contains("/MainSceneCanvas/MainSceneCoin/MainSceneCoinNumber \"0\"", screen);
        Assert.Equal(1, GameObject.Find("MainSceneChineseLogo/Logo").GetComponent<Image>().color.a);
        Assert.True(GameObject.Find("MainSceneStartButton").transform.localScale.x > 1);
        Assert.True(MusicPlaying());

        // Back from a run that ended in a death with a new best of 250: black, fading in, then the rank popup.
        Pref.mCoinCount = 42;
        // Score 250 against the best left from setup, which is expected to be 0. 250 lies above
        // 200 but not above 400, so the expected rank is 1.
        Pref.mNowScore = 250;
        Pref.mHaveDeath = true;
        // Reloaded after a death: at first only main is loaded and its panel is nearly opaque.
        // After 2.1 s still only main; by 2.7 s DuanShowScene is open, 250 is the best, the rank
        // is 1 and mHaveDeath is cleared.
        DDLoadLevel.LoadRoot("main");
        Host.Wait(0.1f);
        Assert.Equal("42", Play.Text("MainSceneCoinNumber"));
        Assert.True(GameObject.Find("MainScenePanel").GetComponent<Image>().color.a > 0.9f);
        Host.Wait(2);
        Assert.Equal("main", Play.Scenes());
        Host.Wait(0.6f);
        Assert.Equal("main DuanShowScene", Play.Scenes());
        Assert.Equal(1, Pref.mDuanIndex);
        Assert.Equal(250, Pref.mBestScore);
        Assert.False(Pref.mHaveDeath);
    }

    [Fact]
    public void Music_SwitchesFromMainPauseAndGameOver()
    {
        Host.Setup();
        // Switching music off on the menu changes the button sprite, stops every looping source
        // and sets DDPool.IsMusicEnabled to false.
        Host.Tap("MainSceneAudioButton");
        Assert.Equal("audio_off", Play.Sprite("MainSceneAudioButton"));
        Assert.False(MusicPlaying());
        Assert.False(DDPool.IsMusicEnabled);

        Pref.mIsFirstPlay = false;
        Host.Tap("MainSceneStartButton");
        // The 2.1 s wait covers the 2 s intro of a run before pause is tapped.
        Host.Wait(2.1f);
        Host.Tap("GameScenePauseButton");
        // The pause screen shows the setting made on the menu, and switching it there brings the
        // loop back. The game-over screen then shows that newer setting in turn.
        Assert.Equal("audio_off", Play.Sprite("PauseSceneAudioButton"));
        Host.Tap("PauseSceneAudioButton");
        Assert.Equal("audio_on", Play.Sprite("PauseSceneAudioButton"));
        Assert.True(MusicPlaying());

        Host.Tap("PauseSceneContinueButton");
        Play.Die();
        Host.Wait(0.1f);
        Assert.Equal("audio_on", Play.Sprite("FailedSceneAudioButton"));
        Host.Tap("FailedSceneAudioButton");
        Assert.Equal("audio_off", Play.Sprite("FailedSceneAudioButton"));
        Assert.False(MusicPlaying());
    }

    [Fact]
    public void RankExplanation_ShowsProgressAndMedal_FromMainPauseAndGameOver_AndCloses()
    {
        Host.Setup();
        Pref.mBestScore = 300;
        Host.Tap("MainSceneDuanButton");
        Assert.Equal("main DuanExplainScene", Play.Scenes());
        // Best 300 is rank 1, being above 200 but not above 400. So the next target is 400, the
        // fill is 300/400 = 0.75, and the medal is duan_1.
        Assert.Equal("(300/400)", Play.Text("DuanExplainSceneBestScore"));
        Assert.Equal(0.75f, GameObject.Find("DuanExplainSceneBestScoreBar").GetComponent<Image>().fillAmount);
        Assert.Equal("duan_1", Play.Sprite("DuanExplainSceneMyMedal"));
        Assert.Equal("rank_name_silver_en", Play.Sprite("DuanExplainSceneMyRankName"));
        Host.Tap("DuanExplainSceneCloseButton");
        Host.Wait(0.1f);
        Assert.Equal("main", Play.Scenes());

        // Play.Run starts a run. The explanation opened from pause, and later from game over, is
        // pushed on top, and closing it pops back only to that screen.
        Play.Run();
        Host.Tap("GameScenePauseButton");
        Host.Tap("PauseSceneDuanButton");
        Assert.Equal("Game 1 Pause DuanExplainScene", Play.Scenes());
        Host.Tap("DuanExplainSceneCloseButton");
        Host.Wait(0.1f);
        Assert.Equal("Game 1 Pause", Play.Scenes());

        Host.Tap("PauseSceneContinueButton");
        Play.Die();
        Host.Tap("FailedSceneDuanButton");
        Assert.Equal("Game 1 Failed DuanExplainScene", Play.Scenes());
        Host.Tap("DuanExplainSceneCloseButton");
        Host.Wait(0.1f);
        Assert.Equal("Game 1 Failed", Play.Scenes());
    }

    [Fact]
    public void RankPopup_ShowsMedalAndName_ThenClosesItselfAfter5s()
    {
        Host.Setup(lang: "zh");
        // 900 is above 800 but not above 1400, so rank 3 and medal duan_3. The name is compared
        // with a GameData field, not a literal.
        BackToMenu(900, 0, -1);
        string screen = Host.Show();
        Assert.Contains("/DuanShowSceneCanvas/DuanShowSceneMedal [duan_3]", screen);
        Assert.Contains("/DuanShowSceneCanvas/DuanShowSceneTitle [rank_up_zh]", screen);
        Assert.Contains("/DuanShowSceneCanvas/DuanShowSceneRankName \"" + GameData.mDuan中文版的四级段位 + "\"", screen);
        // The popup is still open 4.8 s after BackToMenu returns and gone 0.3 s later, which
        // brackets its 5 s self-close.
        Host.Wait(4.8f);
        Assert.Equal("main DuanShowScene", Play.Scenes());
        Host.Wait(0.3f);
        Assert.Equal("main", Play.Scenes());
    }

    [Fact]
    public void Rank_RisesOnlyStrictlyAboveEachThreshold_OnlyUpward_AndOnlyOnANewBest()
    {
        Host.Setup();
        // Each row is a score and its expected rank, starting from best 0 and rank -1. Any score
        // above 0 gives rank 0, and a threshold must be exceeded, not just met: 200 stays at rank
        // 0 and 201 reaches rank 1.
        int[,] cases = { { 1, 0 }, { 200, 0 }, { 201, 1 }, { 400, 1 }, { 401, 2 }, { 800, 2 }, { 801, 3 }, { 1400, 3 }, { 1401, 4 },
                         { 2200, 4 }, { 2201, 5 }, { 3200, 5 }, { 3201, 6 }, { 4200, 6 }, { 4201, 7 } };
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            // Every row starts again from best 0 and rank -1, so each score is a new best and a
            // rank gain, and each opens the popup.
            BackToMenu(cases[i, 0], 0, -1);
            Assert.Equal(cases[i, 1], Pref.mDuanIndex);
            Assert.Equal(cases[i, 0], Pref.mBestScore);
            Assert.Equal("main DuanShowScene", Play.Scenes());
        }
        // The last row gives rank 7, and the popup is expected to show the duan_6 medal with it,
        // the same medal the explanation screen shows for 5000.
        Assert.Equal(GameData.mDuan英文版的七级段位, Play.Text("DuanShowSceneRankName"));
        Assert.Equal("duan_6", Play.Sprite("DuanShowSceneMedal"));

        // A new best below the rank already held: the best is kept, the rank and the screen stay.
        BackToMenu(900, 0, 5);
        // 900 alone would be rank 3, which is lower than the 5 already held.
        Assert.Equal(5, Pref.mDuanIndex);
        Assert.Equal(900, Pref.mBestScore);
        Assert.Equal("main", Play.Scenes());

        // No new best: nothing changes.
        BackToMenu(500, 600, -1);
        // 500 is not above the best of 600, so nothing is written, although 500 alone would give
        // rank 2.
        Assert.Equal(-1, Pref.mDuanIndex);
        Assert.Equal(600, Pref.mBestScore);
        Assert.Equal("main", Play.Scenes());
    }

    [Fact]
    public void RankExplanation_TargetAndFill_FollowTheRankAndTheHigherScore()
    {
        Host.Setup();
        // score, best, rank held -> text, fill, medal, name
        object[][] cases =
        {
            new object[] { 0, 0, -1, "(0/200)", 0f, "duan_0", "rank_name_bronze_en" },
            new object[] { 700, 100, -1, "(700/800)", 0.875f, "duan_2", "rank_name_gold_en" },
            new object[] { 100, 1500, -1, "(1500/2200)", 1500f / 2200, "duan_4", "rank_name_diamond_en" },
            new object[] { 0, 100, 3, "(100/1400)", 100f / 1400, "duan_3", "rank_name_platinum_en" },
            new object[] { 0, 5000, -1, "(5000/420000)", 5000f / 420000, "duan_6", "rank_name_king_en" },
        };
        // Each row is score, best and held rank, then the expected text, fill, medal and name. The
        // screen uses the higher of score and best, and the higher of the rank that score earns
        // and the rank held. The target is the next threshold above the rank shown; for the top
        // rank it is 420000.
        foreach (object[] c in cases)
        {
            Pref.mNowScore = (int)c[0];
            Pref.mBestScore = (int)c[1];
            Pref.mDuanIndex = (int)c[2];
            Host.Tap("MainSceneDuanButton");
            Assert.Equal((string)c[3], Play.Text("DuanExplainSceneBestScore"));
            // The fill is compared to 4 decimal places, because fractions such as 1500/2200 are
            // not exact in float.
            Assert.Equal((float)c[4], GameObject.Find("DuanExplainSceneBestScoreBar").GetComponent<Image>().fillAmount, 4);
            Assert.Equal((string)c[5], Play.Sprite("DuanExplainSceneMyMedal"));
            Assert.Equal((string)c[6], Play.Sprite("DuanExplainSceneMyRankName"));
            Host.Tap("DuanExplainSceneCloseButton");
            Host.Wait(0.1f);
        }
    }
}
