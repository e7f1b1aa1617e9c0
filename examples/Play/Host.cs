using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using RENLAVO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's and the player's part: sets up a fresh game, delivers taps, tilt-button holds
/// and keys, runs time, and tells what a player would see.
/// </summary>
public static class Host
{
    /// <summary>Seconds of one frame.</summary>
    public const float Frame = 0.02f;

    /// <summary>
    /// A fresh engine and game (saved state as on a first start), the scenes and prefabs
    /// registered, "main" loaded and one frame run.
    /// </summary>
    public static void Setup(int seed = 1, string lang = "en")
    {
        EngineHost.Reset();
        UnityEngine.Random.InitState(seed);
        Application.systemLanguage = lang == "zh" ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
        DDEvent.sInstance = new DDEvent();
        DDPool.sInstance = new DDPool();
        DDAd.sInstance = new DDAd();
        GamePref.sInstance = new GamePref();
        MapController.Instance = null;
        MapPoolManager.Instance = null;
        // The W key's once-a-frame guard remembers a frame number of the previous engine run.
        typeof(SnakeController).GetField("lastFrameCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        UiScenes.Register();
        GameScene.Register();
        PoolPrefabs.Register();
        OpenScene("main");
    }

    /// <summary>
    /// Taps the active button of that name: it is selected and its handler called as the UI would
    /// (a tilt button is pressed and released), then one frame runs. An absent or inactive button,
    /// or one whose Image is no raycast target, does not react.
    /// </summary>
    public static void Tap(string name)
    {
        GameObject go = Touchable(name);
        if (go == null)
        {
            return;
        }
        EventSystem.current.SetSelectedGameObject(go);
        TiltButton tilt = go.GetComponent<TiltButton>();
        if (tilt != null)
        {
            tilt.OnTiltButtonDown();
            tilt.OnTiltButtonUp();
        }
        else
        {
            string handler;
            ButtonController controller = go.GetComponent<ButtonController>();
            if (controller != null && UiScenes.Handlers.TryGetValue(name, out handler))
            {
                typeof(ButtonController).GetMethod(handler, BindingFlags.Public | BindingFlags.Instance).Invoke(controller, null);
            }
        }
        EngineHost.Step(Frame);
    }

    /// <summary>Holds a tilt button down for that many seconds (unscaled), then releases it.</summary>
    public static void Hold(string name, float seconds)
    {
        GameObject go = Touchable(name);
        TiltButton tilt = go == null ? null : go.GetComponent<TiltButton>();
        if (tilt == null)
        {
            EngineHost.Run(seconds, Frame);
            return;
        }
        EventSystem.current.SetSelectedGameObject(go);
        tilt.OnTiltButtonDown();
        EngineHost.Run(seconds, Frame);
        if (tilt != null && tilt.gameObject.activeInHierarchy)
        {
            tilt.OnTiltButtonUp();
        }
    }

    /// <summary>Holds a key (a KeyCode name: LeftArrow, RightArrow, W, K, Q, Space...) for that many seconds.</summary>
    public static void Key(string key, float seconds)
    {
        KeyCode code = (KeyCode)Enum.Parse(typeof(KeyCode), key, true);
        EngineHost.SetKey(code, true);
        EngineHost.Run(seconds, Frame);
        EngineHost.SetKey(code, false);
    }

    /// <summary>Opens a registered scene as the only one, as the editor opens a scene, and runs one frame.</summary>
    public static void OpenScene(string name)
    {
        SceneManager.LoadScene(name);
        EngineHost.Step(Frame);
    }

    /// <summary>Runs that many seconds of unscaled time (game time may stand still at timeScale 0).</summary>
    public static void Wait(float seconds)
    {
        EngineHost.Run(seconds, Frame);
    }

    /// <summary>
    /// The loaded scenes (and whether game time stands still), each active Text, TextMesh and visible
    /// Image of them (path and text; path and sprite name, fill when not full; a fully transparent
    /// image and anything scaled to nothing is not seen), then the log lines since the last Show, which it clears.
    /// </summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("scenes:");
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            sb.Append(' ').Append(SceneManager.GetSceneAt(i).name);
        }
        if (Time.timeScale == 0)
        {
            sb.Append(" (game time stopped)");
        }
        sb.Append('\n');
        for (int i = 0; i < SceneManager.sceneCount; i++)
        {
            foreach (GameObject root in SceneManager.GetSceneAt(i).GetRootGameObjects())
            {
                Describe(root.transform, "", sb);
            }
        }
        foreach (string line in EngineHost.Log)
        {
            sb.Append("log: ").Append(line).Append('\n');
        }
        EngineHost.Log.Clear();
        return sb.ToString();
    }

    static void Describe(Transform t, string parentPath, StringBuilder sb)
    {
        // An inactive object, or one scaled to nothing, is not seen, nor is anything under it.
        if (!t.gameObject.activeSelf || t.localScale == Vector3.zero)
        {
            return;
        }
        string path = parentPath + "/" + t.name;
        Text text = t.GetComponent<Text>();
        if (text != null && text.enabled)
        {
            sb.Append("  ").Append(path).Append(" \"").Append(text.text).Append("\"\n");
        }
        TextMesh mesh = t.GetComponent<TextMesh>();
        if (mesh != null)
        {
            sb.Append("  ").Append(path).Append(" \"").Append(mesh.text).Append("\"\n");
        }
        Image image = t.GetComponent<Image>();
        if (image != null && image.enabled && image.color.a > 0.01f)
        {
            sb.Append("  ").Append(path).Append(" [").Append(image.sprite != null ? image.sprite.name : "-").Append(']');
            if (image.fillAmount != 1)
            {
                sb.Append(" fill ").Append(image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            }
            sb.Append('\n');
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Describe(t.GetChild(i), path, sb);
        }
    }

    /// <summary>The active object of that name if a tap on it would reach it, else null.</summary>
    static GameObject Touchable(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null || !go.activeInHierarchy)
        {
            return null;
        }
        Image image = go.GetComponent<Image>();
        if (image != null && !image.raycastTarget)
        {
            return null;
        }
        return go;
    }
}
