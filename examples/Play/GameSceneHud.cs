using RENLAVO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game 1's canvas: /GameSceneCanvas with GameSceneAI, the black fade panel, the finger guide, and
/// UIParent (hidden on death) with the HUD (coins, distance and best in both languages, fuel drum
/// and bar, rank badge, tips), the pause button and the five tilt / slide buttons.
/// </summary>
public static partial class GameScene
{
    /// <summary>What the rest of the scene needs from the canvas.</summary>
    sealed class Hud
    {
        public GameSceneAI AI;
    }

    static Hud BuildHud()
    {
        GameObject canvas = Build.Obj("GameSceneCanvas");
        GameObject aiGo = Build.Obj("GameSceneAI", canvas);
        GameSceneAI ai = aiGo.AddComponent<GameSceneAI>();
        GameObject ui = Build.Obj("UIParent", canvas);

        // Coins (MapController finds the icon: the UI coins fly to it).
        GameObject coin = Img("GameSceneCoinIcon", ui, "coin", 250, 560);
        Build.Set(ai, "mCoinCount", Txt("GameSceneCoinNumber", coin, "0", 60, 0));

        // Distance and best: slot 0 English ("m"), slot 1 Chinese; their holders open by language.
        Text scoreEn = Txt("GameSceneScoreText", Holder("GameSceneScoreEn", ui, 0, 560), "0m");
        Text scoreZh = Txt("GameSceneScoreText", Holder("GameSceneScoreZh", ui, 0, 560), "0");
        Text bestEn = Txt("GameSceneBestText", Holder("GameSceneBestEn", ui, 0, 500), "0m");
        Text bestZh = Txt("GameSceneBestText", Holder("GameSceneBestZh", ui, 0, 500), "0");
        Build.Set(ai, "mScore", new[] { scoreEn, scoreZh });
        Build.Set(ai, "mBestScore", new[] { bestEn, bestZh });
        Build.Set(ai, "mBestScoreIcon", new[]
        {
            Off(Img("GameSceneBestIconEn", ui, "best_en", -80, 500)),
            Off(Img("GameSceneBestIconZh1", ui, "best_zh_1", -110, 500)),
            Off(Img("GameSceneBestIconZh2", ui, "best_zh_2", -80, 500)),
            Off(Img("GameSceneBestIconZh3", ui, "best_zh_3", -50, 500)),
        });

        // Fuel: the drum (Map_el_Baterry finds it and its icon), its front and the bar it fills.
        GameObject drum = Img("GameSceneOilDrumBackGround", ui, "oil_back", -250, 560);
        Img("GameSceneOilDrumIcon", drum, "oil_icon", -40, 0);
        GameObject front = Img("GameSceneOilDrumFrontGround", drum, "oil_front", 0, 0);
        GameObject bar = Img("GameSceneOilDrumBar", drum, "oil_bar", 0, 0);
        bar.GetComponent<Image>().color = new Color(89f / 255, 224f / 255, 46f / 255, 1);
        Build.Set(ai, "mGameSceneOilDrumFrontGround", new[] { front, bar });
        Build.Set(ai, "mGameSceneOilDrum", Off(Img("GameSceneOilDrum", ui, "oil_warning", 0, 200)));
        Build.Set(ai, "mGameSceneOilTipe", Off(Img("GameSceneOilTipe", ui, "oil_tip", -250, 480)));

        // Tips and the rank badge with its halo (both hidden: badge at scale 0, halo clear).
        GameObject ward = Off(Img("GameSceneShowWardTipe", ui, "ward_en_0", 0, -148));
        Build.Set(ai, "mShowWardTipe", ward);
        Build.Set(ai, "mChineseShowWardTipe", Build.Sprites("ward_zh_", 3));
        Build.Set(ai, "mEnglishShowWardTipe", Build.Sprites("ward_en_", 3));
        GameObject halo = Img("GameSceneDuanTipe", ui, "rank_halo", 0, 300);
        halo.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        GameObject badge = Build.Obj("GameSceneDuan", ui, 0, 300);
        badge.AddComponent<Image>();
        badge.transform.localScale = Vector3.zero;
        Build.Set(ai, "mGameSceneDuanTipe", halo);
        Build.Set(ai, "mGameSceneDuan", badge);
        Build.Set(ai, "mGameSceneDuanSprites", Build.Sprites("rank_badge_", 7));
        Text death = Txt("GameSceneDeathText", ui, "", 0, 0);
        death.gameObject.SetActive(false);
        ai.mDeathText = death;
        Text kneck = Txt("GameSceneTriggerMapKneck", ui, "", 0, -40);
        kneck.gameObject.SetActive(false);
        ai.mTriggerMapKneck = kneck;

        // Buttons: pause, then the five the tutorial unlocks one by one (order of GameSceneAI's list:
        // up, left tilt, right tilt, left slide, right slide). GameSceneAI switches these on.
        GameObject pause = Img("GameScenePauseButton", ui, "pause_button", 300, 480);
        pause.AddComponent<ButtonController>();
        Build.Set(ai, "mGameSceneTestGameObject", new[]
        {
            Control("GameSceneUpSlideButton", ui, "up_slide_button", 0, -430),
            Control("LeftTiltButton1", ui, "left_tilt_button", -136, -300),
            Control("RightTiltButton1", ui, "right_tilt_button", 312, -300),
            Control("GameSceneLeftSlideButton", ui, "left_slide_button", -312, -430),
            Control("GameSceneRightSlideButton", ui, "right_slide_button", 312, -430),
        });

        // Over everything: the fade to black on giving up, and the tutorial's finger.
        GameObject panel = Img("GameScenePanel", canvas, "black_panel", 0, 0);
        panel.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        Build.Set(ai, "mGameScenePanel", panel);
        Build.Set(ai, "mFingerGuide", Off(Img("GameSceneFingerGuide", canvas, "finger_guide", 0, -300)));
        Build.Set(ai, "mUIParent", ui);

        return new Hud { AI = ai };
    }

    static GameObject Img(string name, GameObject parent, string sprite, float x, float y)
    {
        GameObject go = Build.Obj(name, parent, x, y);
        go.AddComponent<Image>().sprite = Build.Sprite(sprite);
        return go;
    }

    static Text Txt(string name, GameObject parent, string text, float x = 0, float y = 0)
    {
        Text t = Build.Obj(name, parent, x, y).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>An inactive holder (GameSceneAI opens the one of the player's language).</summary>
    static GameObject Holder(string name, GameObject parent, float x, float y)
    {
        return Off(Build.Obj(name, parent, x, y));
    }

    static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>A tilt or slide button: Image (its raycastTarget gates the taps), TiltButton, DDPosition.</summary>
    static GameObject Control(string name, GameObject parent, string sprite, float x, float y)
    {
        GameObject go = Img(name, parent, sprite, x, y);
        go.AddComponent<TiltButton>();
        go.AddComponent<DDPosition>();
        return Off(go);
    }
}
