using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// The run: scene "Game 1" and the prefabs it uses (the snake's body segment and burst, the map's
/// pool manager, element, obstacle, end sprites, the background trees, the track's regions), each
/// as the plainest object tree its scripts look up, serialized fields filled. Also "SnakePlayer",
/// the same run started by the SnakePlayerParent test variant instead of SnakeParent.
/// </summary>
/// <remarks>
/// Game 1 roots: /GameSceneCanvas (GameSceneAI, UIParent with the HUD and the buttons),
/// /SnakeParent (SnakeParent; 0/Snake the head, CameraParent/SnakeCamera, ThrowingRoot/ThrowingObjects),
/// /MapController (MapController: the track) and /SetBgTreeEnvironment (which instantiates BgTreeEnvironment).
/// </remarks>
public static partial class GameScene
{
    /// <summary>Scene of the SnakePlayerParent variant (no script loads it; tests may).</summary>
    public const string PlayerSceneName = "SnakePlayer";
    /// <summary>Scene of the TestCreatMap track tool (no script loads it; tests may).</summary>
    public const string TestMapSceneName = "TestCreatMap";

    // Assets shared by the scenes, made anew by each Register.
    static Material sCubeMaterial;
    static Material[] sSnakeMaterials;
    static GameObject sSnakeBody, sExplosiveEffect, sMapSetElement, sObstacle, sMapGroup, sBgTree, sPoolManager;
    static GameObject[] sNewSprites;
    static GameObject sTestCube;
    static List<Texture> sTextures;

    public static void Register()
    {
        sCubeMaterial = Build.Material("map_cube");
        sSnakeMaterials = SnakeMaterials();
        sTextures = new List<Texture>();
        for (int i = 0; i < 13; i++)
        {
            Texture2D tex = new Texture2D(1, 1);
            tex.name = "map_texture_" + i;
            sTextures.Add(tex);
        }

        RegisterTrack();
        RegisterPrefabs();
        EngineHost.RegisterScene("Game 1", () => BuildGame(false));
        EngineHost.RegisterScene(PlayerSceneName, () => BuildGame(true));
        EngineHost.RegisterScene(TestMapSceneName, BuildTestMap);
    }

    /// <summary>The snake's colours by length: one per five segments, the last from 21 on.</summary>
    static Material[] SnakeMaterials()
    {
        Color[] colors =
        {
            new Color(0.3f, 0.85f, 0.35f, 1), new Color(0.2f, 0.7f, 1f, 1), new Color(0.65f, 0.4f, 1f, 1),
            new Color(1f, 0.55f, 0.2f, 1), new Color(1f, 0.3f, 0.4f, 1), new Color(1f, 0.85f, 0.2f, 1),
        };
        Material[] mats = new Material[colors.Length];
        for (int i = 0; i < colors.Length; i++)
        {
            mats[i] = Build.Material("snake_" + i);
            mats[i].color = colors[i];
        }
        return mats;
    }

    #region prefabs
    static void RegisterPrefabs()
    {
        // A body segment: SnakeFollow over Snake (body and ChildrenSnake renderers) and its trail.
        sSnakeBody = Build.Prefab("GameScene/SnakeBody", root => Segment(root, false));

        // The burst a lost segment leaves: fragments that take the snake's colour, fly and shrink;
        // the one named ExplosiveEffect removes the whole burst.
        sExplosiveEffect = Build.Prefab("GameScene/SnakeExplosiveEffect", root =>
        {
            string[] names = { "ExplosiveEffect", "Fragment1", "Fragment2", "Fragment3" };
            for (int i = 0; i < names.Length; i++)
            {
                GameObject f = Build.Obj(names[i], root, (i % 2) * 0.2f - 0.1f, (i / 2) * 0.2f - 0.1f, 0);
                f.transform.localScale = Vector3.one * 0.2f;
                f.AddComponent<MeshRenderer>().sharedMaterial = sSnakeMaterials[0];
                f.AddComponent<Rigidbody>().useGravity = false;
                f.AddComponent<SnakeExplosiveEffect>();
            }
        });

        sMapSetElement = Build.Prefab("GameScene/MapSetElement", root => root.AddComponent<MapSetElement>());
        sObstacle = Build.Prefab("GameScene/StaticObstacle", root => root.AddComponent<Map_el_StaticObstacle>());
        sMapGroup = Build.Prefab("GameScene/MapGroup", root =>
        {
            MapGroup g = root.AddComponent<MapGroup>();
            g.leftList = new List<MapGroup>();
            g.rightList = new List<MapGroup>();
        });
        sNewSprites = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            int n = i + 1;
            // The sign at the end of a lane that stops short of the next one.
            sNewSprites[i] = Build.Prefab("GameScene/newSprite" + n, root =>
            {
                root.transform.localPosition = new Vector3(0, 1.2f, 0.9f);
                root.AddComponent<MeshRenderer>().sharedMaterial = Build.Material("end_sign_" + n);
            });
        }

        // Background trees: panels 60 apart that TreeCamera glides along, moving the nearest ahead.
        sBgTree = Build.Prefab("BgTreeEnvironment", root =>
        {
            List<Transform> panels = new List<Transform>();
            for (int i = 0; i < 4; i++)
            {
                GameObject panel = Build.Obj("TreePanel" + i, root, 0, 0, 60 * i);
                Tree(panel, -12, 0);
                Tree(panel, 12, 30);
                panels.Add(panel.transform);
            }
            GameObject cam = Build.Obj("TreeCamera", root, 0, 4, -10);
            cam.AddComponent<Camera>();
            cam.AddComponent<TreeCameraMove>().list = panels;
        });

        // TestCreatMap's piece: TestCube over the Cube it tilts.
        sTestCube = Build.Prefab("GameScene/TestCube", root =>
        {
            root.AddComponent<TestCube>();
            GameObject cube = Build.Obj("Cube", root);
            cube.transform.localScale = new Vector3(CubeLength, GameData.mapCubeHigh, 1.5f);
            cube.AddComponent<MeshRenderer>().sharedMaterial = sCubeMaterial;
        });

        // The map's pool: the regions (SetMapPool registers them in the SpawnPool) and the coins.
        sPoolManager = Build.Prefab("MapPoolManager", root =>
        {
            root.AddComponent<SpawnPool>();
            root.AddComponent<SetMapPool>();
            root.AddComponent<MapPoolManager>();
        });
    }

    static void Tree(GameObject parent, float x, float z)
    {
        GameObject tree = Build.Obj("Tree", parent, x, 0, z);
        tree.transform.localScale = new Vector3(2, 6, 2);
        tree.AddComponent<MeshRenderer>().sharedMaterial = Build.Material("tree");
    }

    /// <summary>
    /// A segment under root: SnakeFollow, Snake (renderer, ChildrenSnake) and Trail. The head adds
    /// the controller, its collider and rigidbody, the body count, the camera mark and the fuel tip.
    /// </summary>
    static GameObject Segment(GameObject root, bool head)
    {
        SnakeFollow follow = root.AddComponent<SnakeFollow>();
        GameObject snake = Build.Obj("Snake", root);
        snake.AddComponent<MeshRenderer>().sharedMaterial = sSnakeMaterials[0];
        GameObject children = Build.Obj("ChildrenSnake", snake);
        children.transform.localScale = Vector3.one * 0.8f;
        children.AddComponent<MeshRenderer>().sharedMaterial = sSnakeMaterials[0];
        GameObject trail = Build.Obj("Trail", root);
        TrailRenderer tr = trail.AddComponent<TrailRenderer>();
        tr.sharedMaterial = Build.Material("trail");
        tr.startColor = sSnakeMaterials[0].color;
        Build.Set(follow, "mSnake", snake);

        if (head)
        {
            SnakeController controller = snake.AddComponent<SnakeController>();
            // The speed of the straight run off the end of the path (a cube every 0.2 s, as the path).
            controller.mMoveSpeed = CubeLength / 0.2f;
            snake.tag = GameData.tag_SnakeHead;
            snake.AddComponent<SphereCollider>().radius = 0.24f;
            Rigidbody body = snake.AddComponent<Rigidbody>();
            body.useGravity = false;
            GameObject count = Build.Obj("SnakeBodyCount", snake, 0, 0.7f, 0);
            count.AddComponent<TextMesh>().text = "1";
            // The low-fuel mark over the snake (SnakeController blinks it).
            GameObject tip = Build.Obj("SnakeOilTipe", snake, 0, 1.3f, 0);
            tip.AddComponent<MeshRenderer>().sharedMaterial = Build.Material("oil_tip");
            tip.SetActive(false);
            Build.Set(controller, "mGameSceneDuanTipe", tip);
            // Where the camera sits behind the head once the intro is over.
            GameObject camMark = Build.Obj("Camera", root, 0, 2.6f, -5.5f);
            camMark.transform.localEulerAngles = new Vector3(16, 0, 0);
        }
        return snake;
    }
    #endregion

    #region scene
    /// <summary>Game 1 (or the SnakePlayerParent variant): HUD canvas, snake, map, background trees.</summary>
    static void BuildGame(bool playerVariant)
    {
        Hud hud = BuildHud();

        GameObject snakeRoot = Build.Obj("SnakeParent");
        SnakeParent parent = snakeRoot.AddComponent<SnakeParent>();

        // The snake waits at its start on the first region's middle lane (path point 4), inactive until the map is there.
        Vector3 start = new Vector3(0, PointHeight, 4 * CubeLength);
        GameObject body = snakeRoot;
        SnakeParent bodyParent = parent;
        if (playerVariant)
        {
            // SnakePlayerParent switches on the head's grandparent: a holder with its own (idle)
            // SnakeParent, named as the root so that "SnakeParent/0/Snake" finds the head here too.
            parent.enabled = false;
            body = Build.Obj("SnakeParent", snakeRoot);
            bodyParent = body.AddComponent<SnakeParent>();
            bodyParent.enabled = false;
        }
        GameObject seg = Build.Obj("0", body, start.x, start.y, start.z);
        GameObject head = Segment(seg, true);
        if (playerVariant)
        {
            body.SetActive(false);
        }
        else
        {
            seg.SetActive(false);
        }

        // Camera: follows along in CameraParent; SnakeParent moves it behind the head after the intro.
        GameObject camParent = Build.Obj("CameraParent", snakeRoot, start.x, start.y, start.z);
        camParent.AddComponent<CameraFollowController>();
        GameObject cam = Build.Obj("SnakeCamera", camParent, 0, 4f, -9f);
        cam.transform.localEulerAngles = new Vector3(20, 0, 0);
        Camera camera = cam.AddComponent<Camera>();
        camera.backgroundColor = new Color(0.55f, 0.8f, 0.95f, 1);
        cam.AddComponent<Animator>().enabled = false;
        cam.AddComponent<ColorAdjustEffect>().shader = Shader.Find("Hidden/ColorAdjust");
        GameObject fog = Build.Obj("FogColor", cam);
        fog.AddComponent<ChangFogCameraColor>().colorArr = new[]
        {
            new Color(0.55f, 0.8f, 0.95f, 1), new Color(0.95f, 0.7f, 0.5f, 1), new Color(0.35f, 0.35f, 0.6f, 1),
        };
        GameObject weather = Build.Obj("GameWeather", camParent);
        GameWeather gw = weather.AddComponent<GameWeather>();
        gw.snow = Effect("Snow", weather);
        gw.rain = Effect("Rain", weather);
        TreeRow(camParent);

        // The jump preview: a root turned to the snake's heading, the arc thrower 45 degrees up in it.
        GameObject throwRoot = Build.Obj("ThrowingRoot", snakeRoot);
        GameObject thrower = Build.Obj("ThrowingObjects", throwRoot);
        thrower.transform.localEulerAngles = new Vector3(-45, 0, 0);
        LineCtrl line = thrower.AddComponent<LineCtrl>();
        line.speed = 7;
        line.t = 0.02f;
        line.line = Build.Obj("Line", thrower).AddComponent<LineRenderer>();
        line.xiangiu = Build.Obj("Xiangiu", thrower).transform;
        line.line.gameObject.SetActive(false);
        line.xiangiu.gameObject.SetActive(false);
        throwRoot.SetActive(false);

        GameObject track = Build.Obj("MapController");
        MapController map = track.AddComponent<MapController>();
        map.prefab_mapGroup = sMapGroup.GetComponent<MapGroup>();
        map.prefab_MapSetElement = sMapSetElement.GetComponent<MapSetElement>();
        map.prefab_obstacle = sObstacle.GetComponent<Map_el_StaticObstacle>();
        map.prefab_newSprite1 = sNewSprites[0];
        map.prefab_newSprite2 = sNewSprites[1];
        map.prefab_newSprite3 = sNewSprites[2];
        map.prefab_newSprite4 = sNewSprites[3];
        map.prefab_newSprite5 = sNewSprites[4];
        map.m_一串金币 = true;
        map.m_金币 = true;
        map.m_动态障碍 = true;
        map.m_静态可碎障碍 = true;
        map.m_静态障碍高度 = 3;
        map.m_静态不可碎障碍 = true;
        map.m_能量 = true;
        map.m_食物 = true;
        map.m_随机高度 = true;
        map.textures = new List<Texture>(sTextures);
        map.map1 = sCubeMaterial;

        List<GameObject> snakes = new List<GameObject> { head };
        foreach (SnakeParent sp in playerVariant ? new[] { parent, bodyParent } : new[] { parent })
        {
            Build.Set(sp, "mTrackParent", track);
            Build.Set(sp, "mSnakeCamera", cam);
            Build.Set(sp, "mSnake", new List<GameObject>(snakes));
            Build.Set(sp, "mSnakePrefabs", sSnakeBody);
            Build.Set(sp, "mGaneSceneAI", hud.AI.gameObject);
            Build.Set(sp, "mThrowingObjects", thrower);
            Build.Set(sp, "mMaterials", sSnakeMaterials);
            sp.prefab_MapPoolManager = sPoolManager.GetComponent<MapPoolManager>();
            Build.Set(sp, "mSnakeExplosiveEffectPrefab", sExplosiveEffect);
            Build.Set(sp, "mCamerParentGameObject", camParent);
        }
        Build.Set(hud.AI, "mSnakeParent", bodyParent.gameObject);

        if (playerVariant)
        {
            SnakePlayerParent player = Build.Obj("SnakePlayerParent").AddComponent<SnakePlayerParent>();
            Build.Set(player, "mTrackParent", track);
            Build.Set(player, "mSnakeCamera", cam);
            Build.Set(player, "mSnake", new List<GameObject>(snakes));
            Build.Set(player, "mSnakePrefabs", sSnakeBody);
            player.prefab_MapPoolManager = sPoolManager.GetComponent<MapPoolManager>();
            Build.Set(player, "mCamerParentGameObject", camParent);
            Build.Set(player, "mThrowingObjects", thrower);
        }

        Build.Obj("SetBgTreeEnvironment").AddComponent<SetBgTreeEnvironment>().prefab = sBgTree;
    }

    /// <summary>The track tool alone: TestCreatMap chains its TestCube pieces when it starts.</summary>
    static void BuildTestMap()
    {
        Build.Obj("TestCreatMap").AddComponent<TestCreatMap>().prefab_testCube = sTestCube.GetComponent<TestCube>();
    }

    /// <summary>A weather effect (off until GameWeather picks it).</summary>
    static GameObject Effect(string name, GameObject parent)
    {
        GameObject go = Build.Obj(name, parent, 0, 6, 10);
        go.AddComponent<ParticleSystem>();
        go.SetActive(false);
        return go;
    }

    /// <summary>GameSceneBgTreeEnvironment: four trees 60 apart that slide back past the camera.</summary>
    static void TreeRow(GameObject parent)
    {
        GameObject env = Build.Obj("GameSceneBgTreeEnvironment", parent);
        GameSceneBgTreeEnvironment script = env.AddComponent<GameSceneBgTreeEnvironment>();
        script.treeList = new List<Transform>();
        for (int i = 0; i < 4; i++)
        {
            GameObject row = Build.Obj("Trees" + i, env, 0, 0, 60 * i);
            Tree(row, -15, 0);
            Tree(row, 15, 0);
            script.treeList.Add(row.transform);
        }
    }
    #endregion
}
