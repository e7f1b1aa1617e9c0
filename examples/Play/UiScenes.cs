/*
 * Builds the object trees of five menu and overlay scenes and fills their scripts' serialized
 * fields by name through Build.Set, so each scene script finds the objects, sprites and texts it
 * reads. Register ties each scene name to its builder in EngineHost. Handlers maps button names to
 * the ButtonController method a tap should call, because the buttons are plain Image objects with
 * a ButtonController and no Unity Button. Language-specific logos, score panels and the parts of
 * the revive countdown start inactive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu and overlay scenes ("main", "Pause", "Failed", "DuanShowScene", "DuanExplainScene") as
/// the plainest object trees their scripts look up, with every serialized field the scripts read.
/// </summary>
public static class UiScenes
{
    /// <summary>
    /// Button name to the ButtonController handler its OnClick would call (no Unity Button exists).
    /// Tilt buttons (TiltButton component) are not listed: they get OnTiltButtonDown/Up.
    /// </summary>
    public static readonly Dictionary<string, string> Handlers = new Dictionary<string, string>
    {
        { "MainSceneStartButton", "OnMainSceneStartButtonClick" },
        { "MainSceneDuanButton", "OnMainSceneDuanButtonClick" },
        { "MainSceneAudioButton", "OnMainSceneAudioButtonClick" },
        { "GameScenePauseButton", "OnGameScenePauseButtonClick" },
        { "PauseSceneContinueButton", "OnPauseSceneContinueButtonClick" },
        { "PauseScenePauseButton", "OnPauseScenePauseButtonClick" },
        { "PauseSceneDuanButton", "OnPauseSceneDuanButtonClick" },
        { "PauseSceneAudioButton", "OnPauseSceneAudioButtonClick" },
        { "FailedSceneContinueButton", "OnFailedSceneContinueButtonClick" },
        { "FailedSceneWhateverButton", "OnFailedSceneWhateverButtonClick" },
        { "FailedSceneDuanButton", "OnFailedSceneDuanButtonClick" },
        { "FailedSceneAudioButton", "OnFailedSceneAudioButtonClick" },
        { "DuanExplainSceneCloseButton", "OnDuanExplainSceneCloseButtonClick" },
    };

    /// <summary>
    /// Seven ranks in medal order. Entry i pairs with sprite duan_i and gives the rank_name_NAME_en
    /// and rank_name_NAME_zh sprite names, and the Length sets how many duan_ sprites are asked of
    /// Build.Sprites.
    /// </summary>
    static readonly string[] RankNames = { "bronze", "silver", "gold", "platinum", "diamond", "legend", "king" };

    /// <summary>
    /// Host.Setup calls this after EngineHost.Reset, so each fresh engine gets the five scene names
    /// again.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene("main", BuildMain);
        EngineHost.RegisterScene("Pause", BuildPause);
        EngineHost.RegisterScene("Failed", BuildFailed);
        EngineHost.RegisterScene("DuanShowScene", BuildDuanShow);
        EngineHost.RegisterScene("DuanExplainScene", BuildDuanExplain);
    }

    /// <summary>The music on/off icons, entry 0 on and entry 1 off.</summary>
    static Sprite[] AudioSprites()
    {
        // A new array is made on each call, so no two scenes share one.
        return new[] { Build.Sprite("audio_on"), Build.Sprite("audio_off") };
    }

    /// <summary>An object with an Image showing the named sprite (alpha sets its colour's alpha).</summary>
    static GameObject Img(string name, GameObject parent, string sprite, float alpha = 1)
    {
        GameObject go = Build.Obj(name, parent);
        Image image = go.AddComponent<Image>();
        image.sprite = Build.Sprite(sprite);
        // An alpha of 0 leaves the image unseen in Host.Show, which skips alpha at or below 0.01;
        // an alpha of 0.5 is still seen.
        image.color = new Color(1, 1, 1, alpha);
        return go;
    }

    static Text Txt(string name, GameObject parent, string text = "")
    {
        Text t = Build.Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static GameObject Button(string name, GameObject parent, string sprite)
    {
        // Image plus ButtonController is what Host.Tap needs. The Image's raycastTarget decides
        // whether a tap reaches the button, and the handler comes from Handlers, so the object
        // name must match a Handlers key for a tap to do anything.
        GameObject go = Img(name, parent, sprite);
        go.AddComponent<ButtonController>();
        return go;
    }

    static GameObject Inactive(GameObject go)
    {
        // Deactivates and returns the same object so a creation call can be wrapped inline; an
        // inactive object and everything under it are skipped by Host.Show and cannot be tapped.
        go.SetActive(false);
        return go;
    }

    static GameObject Script<T>(GameObject canvas, out T script) where T : Component
    {
        // The holder object is named after the script type, for example mainAI under
        // MainSceneCanvas, and the script comes back through out so the caller can pass it to
        // Build.Set.
        GameObject go = Build.Obj(typeof(T).Name, canvas);
        script = go.AddComponent<T>();
        return go;
    }

    static void BuildMain()
    {
        GameObject canvas = Build.Obj("MainSceneCanvas");
        mainAI ai;
        Script(canvas, out ai);
        // Both logo parents start inactive, and the logo inside each one is also fully
        // transparent.
        GameObject en = Inactive(Build.Obj("MainSceneEnglishLogo", canvas, 0, 100));
        GameObject zh = Inactive(Build.Obj("MainSceneChineseLogo", canvas, 0, 100));
        Build.Set(ai, "mEnglishLogo", new[] { Img("Logo", en, "logo_en", 0) });
        Build.Set(ai, "mChineseLogo", new[] { Img("Logo", zh, "logo_zh", 0) });
        // The tip field gets a transparent backdrop and then a half-transparent tip showing the
        // first English tip sprite; three English and three Chinese tip sprites are requested.
        Build.Set(ai, "mMainSceneTipe", new[] { Img("MainSceneTipeBackGround", canvas, "tip_backdrop", 0), Img("MainSceneTipe", canvas, "tip_en_0", 0.5f) });
        Build.Set(ai, "mMainSceneEngthTipeSprites", Build.Sprites("tip_en_", 3));
        Build.Set(ai, "mMainSceneChineseTipeSprites", Build.Sprites("tip_zh_", 3));
        // The audio button starts with the on icon, which is entry 0 of mAudioImages.
        Build.Set(ai, "mButtonGameObjects", new[]
        {
            Button("MainSceneStartButton", canvas, "play_button"),
            Button("MainSceneDuanButton", canvas, "rank_button"),
            Button("MainSceneAudioButton", canvas, "audio_on"),
        });
        Build.Set(ai, "mAudioImages", AudioSprites());
        GameObject coin = Img("MainSceneCoin", canvas, "coin");
        // The count text is a child of the coin icon, so Host.Show prints its path as
        // /MainSceneCanvas/MainSceneCoin/MainSceneCoinNumber.
        Build.Set(ai, "mCoinnumber", Txt("MainSceneCoinNumber", coin));
        Build.Set(ai, "mMainScenePanel", Img("MainScenePanel", canvas, "black_panel", 0));
    }

    static void BuildPause()
    {
        GameObject canvas = Build.Obj("PauseSceneCanvas");
        PauseSceneAI ai;
        Script(canvas, out ai);
        // The title is given to no script field and is only there to be seen.
        Img("PauseSceneTitle", canvas, "paused_title");
        Build.Set(ai, "mButtonGameObjects", new[]
        {
            Button("PauseSceneContinueButton", canvas, "continue_button"),
            Button("PauseScenePauseButton", canvas, "resume_button"),
            Button("PauseSceneDuanButton", canvas, "rank_button"),
            Button("PauseSceneAudioButton", canvas, "audio_on"),
        });
        Build.Set(ai, "mAudioImages", AudioSprites());
        GameObject coin = Img("PauseSceneCoin", canvas, "coin");
        Build.Set(ai, "mCoinNumber", Txt("PauseSceneCoinNumber", coin));
    }

    static void BuildFailed()
    {
        GameObject canvas = Build.Obj("FailedSceneCanvas");
        FailedSceneAI ai;
        Script(canvas, out ai);
        // Entry 2 is the revive caption, 3 the blinking hint; Chinese 4 and 5 label the score and best.
        string[] zh = { "game_over_zh", "score_board_zh", "revive_zh", "revive_hint_zh", "score_label_zh", "best_label_zh" };
        string[] en = { "game_over_en", "score_board_en", "revive_en", "revive_hint_en" };
        GameObject[] zhLogo = new GameObject[zh.Length];
        GameObject[] enLogo = new GameObject[en.Length];
        // The names carry the index, giving FailedSceneChineseLogo0 to 5 and
        // FailedSceneEnglishLogo0 to 3, all inactive; the Chinese set has the two extra label
        // images.
        for (int i = 0; i < zh.Length; i++)
        {
            zhLogo[i] = Inactive(Img("FailedSceneChineseLogo" + i, canvas, zh[i]));
        }
        for (int i = 0; i < en.Length; i++)
        {
            enLogo[i] = Inactive(Img("FailedSceneEnglishLogo" + i, canvas, en[i]));
        }
        Build.Set(ai, "mChineseLogo", zhLogo);
        Build.Set(ai, "mEnglishLogo", enLogo);
        // Score and best for English (0, 1, with "m") and Chinese (2, 3), each under a parent shown by language.
        string[] scoreNames = { "FailedSceneScore", "FailedSceneBest", "FailedSceneChineseScore", "FailedSceneChineseBest" };
        Text[] scores = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            // Each score Text is named Text under its own inactive parent, so the parent tells
            // them apart in a path such as /FailedSceneCanvas/FailedSceneScore/Text.
            scores[i] = Txt("Text", Inactive(Build.Obj(scoreNames[i], canvas)));
        }
        Build.Set(ai, "mScoreTexts", scores);
        // Coins to pay for a revive, or else the free countdown (text and fill bar).
        Build.Set(ai, "mResurrectionCoinIcon", Inactive(Img("FailedSceneResurrectionCoinIcon", canvas, "coin")));
        Build.Set(ai, "mResurrectionCoinNumber", Txt("Text", Inactive(Build.Obj("FailedSceneResurrectionCoin", canvas))));
        Build.Set(ai, "mTimer", Txt("Text", Inactive(Build.Obj("FailedSceneTimer", canvas))));
        // The bar's parent starts inactive while the fill Image inside it is active, so the bar
        // shows once the parent is active, and Host.Show adds its fill when below 1.
        GameObject slider = Inactive(Img("FailedSceneTimerSliderBackGround", canvas, "countdown_bar_back"));
        Build.Set(ai, "mFailedSceneTimerSlider", Img("FailedSceneTimerSlider", slider, "countdown_bar"));
        // This parent stays active, so the revive button inside it can be found and tapped from
        // the start.
        GameObject revive = Build.Obj("FailedSceneContinue", canvas);
        Build.Set(ai, "mButtonGameObjects", new[]
        {
            Button("FailedSceneContinueButton", revive, "revive_button"),
            Button("FailedSceneWhateverButton", canvas, "give_up_button"),
            Button("FailedSceneAudioButton", canvas, "audio_on"),
        });
        // The rank button is left out of mButtonGameObjects, but a tap still reaches its handler,
        // since Host.Tap needs only the name, a ButtonController and the Handlers entry.
        Button("FailedSceneDuanButton", canvas, "rank_button");
        Build.Set(ai, "mAudioImages", AudioSprites());
        // The mask is black and fully transparent at first.
        Build.Set(ai, "mMask", Img("FailedSceneMask", canvas, "black_panel", 0));
    }

    static void BuildDuanShow()
    {
        GameObject canvas = Build.Obj("DuanShowSceneCanvas");
        DuanShowSceneAI ai;
        Script(canvas, out ai);
        // The rays backdrop starts transparent, and the title and medal start as the English
        // rank-up sprite and duan_0.
        Build.Set(ai, "mDuanShowSceneLogoBackGround", Img("DuanShowSceneLogoBackGround", canvas, "rank_rays", 0));
        Build.Set(ai, "mDuanShowSceneLogo", new[] { Img("DuanShowSceneTitle", canvas, "rank_up_en"), Img("DuanShowSceneMedal", canvas, "duan_0") });
        // English title sprite at entry 0, Chinese at entry 1.
        Build.Set(ai, "mDuanShowSceneLogo1", new[] { Build.Sprite("rank_up_en"), Build.Sprite("rank_up_zh") });
        Build.Set(ai, "mDuanShowSceneLogoSprites", Build.Sprites("duan_", RankNames.Length));
        Build.Set(ai, "mDuanShowSceneLogo2", Txt("DuanShowSceneRankName", canvas));
    }

    static void BuildDuanExplain()
    {
        GameObject canvas = Build.Obj("DuanExplainSceneCanvas");
        DuanExplainSceneAI ai;
        Script(canvas, out ai);
        // 0 the title, 1..7 the names beside the seven medals of the table, 8 the player's medal, 9 its name.
        GameObject[] icons = new GameObject[10];
        icons[0] = Img("DuanExplainSceneTitle", canvas, "rank_title_en");
        // For i = 0 the row is DuanExplainSceneMedal1 with duan_0 and its Name child goes to
        // icons[1]; each row also fills mDuanExplainSceneMedalName1 to 7 with the English and then
        // the Chinese name sprite.
        for (int i = 0; i < RankNames.Length; i++)
        {
            GameObject row = Img("DuanExplainSceneMedal" + (i + 1), canvas, "duan_" + i);
            icons[i + 1] = Img("Name", row, "rank_name_" + RankNames[i] + "_en");
            Build.Set(ai, "mDuanExplainSceneMedalName" + (i + 1), new[] { Build.Sprite("rank_name_" + RankNames[i] + "_en"), Build.Sprite("rank_name_" + RankNames[i] + "_zh") });
        }
        // The player's medal and rank name start at the lowest rank, bronze, in English.
        icons[8] = Img("DuanExplainSceneMyMedal", canvas, "duan_0");
        icons[9] = Img("DuanExplainSceneMyRankName", canvas, "rank_name_bronze_en");
        Build.Set(ai, "mDuanExplainSceneShowIcon", icons);
        Build.Set(ai, "mDuanExplainSceneTitle", new[] { Build.Sprite("rank_title_en"), Build.Sprite("rank_title_zh") });
        Build.Set(ai, "mDuanExplainSceneMedalIcon", Build.Sprites("duan_", RankNames.Length));
        // Rank-name sprites in RankNames order, one array per language for the two fields.
        Sprite[] en = new Sprite[RankNames.Length];
        Sprite[] zh = new Sprite[RankNames.Length];
        for (int i = 0; i < RankNames.Length; i++)
        {
            en[i] = Build.Sprite("rank_name_" + RankNames[i] + "_en");
            zh[i] = Build.Sprite("rank_name_" + RankNames[i] + "_zh");
        }
        Build.Set(ai, "mDuanExplainSceneLvNameSprites", en);
        Build.Set(ai, "mDuanChineseExplainSceneLvNameSprites", zh);
        // The best-score bar is a child Image of its background, so its fill is printed by
        // Host.Show whenever it is not full.
        GameObject bar = Img("DuanExplainSceneBestScoreBarBackGround", canvas, "progress_bar_back");
        Build.Set(ai, "mDuanExplainSceneBastSorceBar", Img("DuanExplainSceneBestScoreBar", bar, "progress_bar"));
        Build.Set(ai, "mDuanExplainSceneBastSorce", Txt("DuanExplainSceneBestScore", canvas));
        // The close button is in no script field; only its Handlers entry gives it a handler.
        Button("DuanExplainSceneCloseButton", canvas, "close_button");
    }
}
