using System.Collections.Generic;
using DG.Tweening;
using RENLAVO;
using UnityEngine;

/// <summary>
/// The game's pool of small things: sound effects, the background music, particle effects, the
/// pickups and obstacles placed on the track, and the UI coin. Each kind is a prefab loaded by
/// name from Resources (once); Spawn hands out a despawned instance of it or a new one, Despawn
/// deactivates the instance and keeps it for the next Spawn. Instances wait, and are made, under
/// one "GamePool" object that survives scene loads; callers move them where they belong.
/// Sounds and music obey the music switch of DDPool: while it is off nothing is played.
/// </summary>
public static class GamePool
{
    #region 资源名
    public const string Path_按钮声音 = "GamePool/Audio_按钮声音";
    public const string Path_吃到金币的声音 = "GamePool/Audio_吃到金币的声音";
    public const string Path_吃到油箱的声音 = "GamePool/Audio_吃到油箱的声音";
    public const string Path_吃到食物的声音 = "GamePool/Audio_吃到食物的声音";
    public const string Path_吃到加速的buff的声音 = "GamePool/Audio_吃到加速的buff的声音";
    public const string Path_撞到不可消除的的障碍的声音 = "GamePool/Audio_撞到不可消除的的障碍的声音";
    public const string Path_撞到可消除的的障碍的声音 = "GamePool/Audio_撞到可消除的的障碍的声音";
    public const string Path_撞到动态障碍触发器的声音 = "GamePool/Audio_撞到动态障碍触发器的声音";
    public const string Path_没有油的警报声音 = "GamePool/Audio_没有油的警报声音";
    public const string Path_跳 = "GamePool/Audio_跳";
    public const string Path_背景音乐 = "GamePool/Audio_背景音乐";

    public const string Path_吃到红色电池 = "GamePool/Ps_吃到红色电池";
    public const string Path_绿色花火粒子 = "GamePool/Ps_绿色花火粒子";
    public const string Path_蛇身粒子 = "GamePool/Ps_蛇身粒子";
    public const string Path_每个身体播放的粒子 = "GamePool/Ps_每个身体播放的粒子";
    public const string Path_碎块粒子 = "GamePool/Ps_碎块粒子";

    public const string Path_食物 = "GamePool/Food_食物";
    public const string Path_绿电池 = "GamePool/GreenBaterry_绿电池";
    public const string Path_红电池 = "GamePool/RedBaterry_红电池";
    public const string Path_静态障碍Cube = "GamePool/Cube_静态障碍Cube";
    public const string Path_动态障碍 = "GamePool/Mo_动态障碍";
    public const string Path_动态障碍触发器 = "GamePool/Mot_动态障碍触发器";
    public const string Path_掉落障碍触发器 = "GamePool/Mot_掉落障碍触发器";
    public const string Path_ui金币 = "GamePool/UIGold_ui金币";
    #endregion

    #region 时长
    /// <summary>
    /// A sound effect is given back this many seconds (game time) after it started.
    /// </summary>
    private const float mAudioTime = 1f;
    /// <summary>
    /// A particle effect is given back this many seconds after it started, unless its caller
    /// gives it back first.
    /// </summary>
    private const float mParticleTime = 2f;
    /// <summary>
    /// The red-battery particle flies for 1.5 s and its caller gives it back on arrival; this is
    /// only the backstop for a flight that was killed on the way.
    /// </summary>
    private const float mFlyParticleTime = 3f;
    #endregion

    #region 池
    /// <summary>
    /// Loaded prefabs by resource name.
    /// </summary>
    private static readonly Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Despawned instances waiting for reuse, by resource name.
    /// </summary>
    private static readonly Dictionary<string, List<GameObject>> mDespawned = new Dictionary<string, List<GameObject>>();
    /// <summary>
    /// Every instance the pool made, with its resource name.
    /// </summary>
    private static readonly Dictionary<GameObject, string> mInstancePath = new Dictionary<GameObject, string>();
    /// <summary>
    /// Counts each instance's spawns, so a delayed give-back meant for an earlier use is dropped.
    /// </summary>
    private static readonly Dictionary<GameObject, int> mSpawnSerial = new Dictionary<GameObject, int>();
    private static Transform mRoot;
    private static AudioSource mBackGroundAudio;
    private static int mSpawnCount;

    /// <summary>
    /// The object that holds the waiting instances and runs the delayed give-backs. Made on first
    /// use and kept across scene loads; if it is gone, everything it held is forgotten with it.
    /// </summary>
    private static Transform Root
    {
        get
        {
            if (mRoot == null)
            {
                mPrefabs.Clear();
                mDespawned.Clear();
                mInstancePath.Clear();
                mSpawnSerial.Clear();
                mBackGroundAudio = null;
                GameObject go = new GameObject("GamePool");
                Object.DontDestroyOnLoad(go);
                mRoot = go.transform;
            }
            return mRoot;
        }
    }

    private static GameObject LoadPrefab(string path)
    {
        // Touching Root first forgets the prefabs of an engine that was reset.
        if (Root == null)
        {
            return null;
        }
        GameObject prefab;
        if (!mPrefabs.TryGetValue(path, out prefab) || prefab == null)
        {
            prefab = Resources.Load<GameObject>(path);
            mPrefabs[path] = prefab;
        }
        return prefab;
    }

    /// <summary>
    /// An active instance of the prefab at path, under the pool's object, placed at the owner; a
    /// despawned one comes back with the prefab's local position, rotation and scale.
    /// </summary>
    private static GameObject Spawn(string path, Component owner)
    {
        GameObject prefab = LoadPrefab(path);
        if (prefab == null)
        {
            DDLog.Log("GamePool: no prefab", path);
            return null;
        }
        GameObject go = null;
        List<GameObject> list;
        if (mDespawned.TryGetValue(path, out list))
        {
            while (list.Count > 0 && go == null)
            {
                go = list[list.Count - 1];
                list.RemoveAt(list.Count - 1);
            }
        }
        if (go == null)
        {
            go = Object.Instantiate(prefab, Root);
            mInstancePath[go] = path;
        }
        else
        {
            go.transform.SetParent(Root, false);
            go.transform.localPosition = prefab.transform.localPosition;
            go.transform.localRotation = prefab.transform.localRotation;
            go.transform.localScale = prefab.transform.localScale;
            go.SetActive(true);
        }
        int serial;
        mSpawnSerial.TryGetValue(go, out serial);
        mSpawnSerial[go] = serial + 1;
        if (owner != null)
        {
            go.transform.position = owner.transform.position;
        }
        PruneDestroyed();
        return go;
    }

    private static T Spawn<T>(string path, Component owner) where T : Component
    {
        GameObject go = Spawn(path, owner);
        if (go == null)
        {
            return null;
        }
        T t = go.GetComponent<T>();
        if (t == null)
        {
            DDLog.Log("GamePool: prefab without", typeof(T).Name, path);
        }
        return t;
    }

    /// <summary>
    /// Forgets instances destroyed elsewhere (eaten pickups, broken cubes, objects of an unloaded
    /// scene), every hundred spawns.
    /// </summary>
    private static void PruneDestroyed()
    {
        mSpawnCount++;
        if (mSpawnCount % 100 != 0)
        {
            return;
        }
        List<GameObject> dead = new List<GameObject>();
        foreach (GameObject go in mInstancePath.Keys)
        {
            if (go == null)
            {
                dead.Add(go);
            }
        }
        foreach (GameObject go in dead)
        {
            mInstancePath.Remove(go);
            mSpawnSerial.Remove(go);
        }
        foreach (List<GameObject> list in mDespawned.Values)
        {
            list.RemoveAll(g => g == null);
        }
    }

    /// <summary>
    /// Gives an instance back: its tweens are killed, its sound or particles stopped, and it waits
    /// inactive under the pool's object for the next Spawn of its kind. Something the pool did not
    /// make is destroyed instead.
    /// </summary>
    public static void Despawn(Component item)
    {
        if (item == null)
        {
            return;
        }
        GameObject go = item.gameObject;
        string path;
        if (!mInstancePath.TryGetValue(go, out path))
        {
            Object.Destroy(go);
            return;
        }
        List<GameObject> list;
        if (!mDespawned.TryGetValue(path, out list))
        {
            list = new List<GameObject>();
            mDespawned.Add(path, list);
        }
        if (list.Contains(go))
        {
            return;
        }
        foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
        {
            DOTween.Kill(t);
        }
        foreach (ParticleSystem ps in go.GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.Stop();
        }
        foreach (AudioSource audio in go.GetComponentsInChildren<AudioSource>(true))
        {
            audio.Stop();
        }
        if (mBackGroundAudio != null && mBackGroundAudio.gameObject == go)
        {
            mBackGroundAudio = null;
        }
        int serial;
        mSpawnSerial.TryGetValue(go, out serial);
        mSpawnSerial[go] = serial + 1;
        go.SetActive(false);
        go.transform.SetParent(Root, false);
        list.Add(go);
    }

    /// <summary>
    /// Gives the instance back after seconds of game time, unless it was given back (and maybe
    /// spawned again) before then.
    /// </summary>
    private static void DespawnLater(Component item, float seconds)
    {
        GameObject go = item.gameObject;
        int serial;
        mSpawnSerial.TryGetValue(go, out serial);
        Root.DelayCall(seconds, () =>
        {
            int now;
            if (go != null && mSpawnSerial.TryGetValue(go, out now) && now == serial)
            {
                Despawn(go.transform);
            }
        });
    }
    #endregion

    #region 音效
    /// <summary>
    /// Plays one sound effect at the owner and gives it back after mAudioTime; nothing at all
    /// while the music switch is off.
    /// </summary>
    private static void SpawnPlayAudio(string path, Component owner)
    {
        if (!DDPool.IsMusicEnabled)
        {
            return;
        }
        AudioSource audio = Spawn<AudioSource>(path, owner);
        if (audio == null)
        {
            return;
        }
        audio.loop = false;
        audio.Play();
        DespawnLater(audio, mAudioTime);
    }

    public static void SpawnPlayAudio_按钮声音(Component owner)
    {
        SpawnPlayAudio(Path_按钮声音, owner);
    }

    public static void SpawnPlayAudio_吃到金币的声音(Component owner)
    {
        SpawnPlayAudio(Path_吃到金币的声音, owner);
    }

    public static void SpawnPlayAudio_吃到油箱的声音(Component owner)
    {
        SpawnPlayAudio(Path_吃到油箱的声音, owner);
    }

    public static void SpawnPlayAudio_吃到食物的声音(Component owner)
    {
        SpawnPlayAudio(Path_吃到食物的声音, owner);
    }

    public static void SpawnPlayAudio_吃到加速的buff的声音(Component owner)
    {
        SpawnPlayAudio(Path_吃到加速的buff的声音, owner);
    }

    public static void SpawnPlayAudio_撞到不可消除的的障碍的声音(Component owner)
    {
        SpawnPlayAudio(Path_撞到不可消除的的障碍的声音, owner);
    }

    public static void SpawnPlayAudio_撞到可消除的的障碍的声音(Component owner)
    {
        SpawnPlayAudio(Path_撞到可消除的的障碍的声音, owner);
    }

    public static void SpawnPlayAudio_撞到动态障碍触发器的声音(Component owner)
    {
        SpawnPlayAudio(Path_撞到动态障碍触发器的声音, owner);
    }

    public static void SpawnPlayAudio_没有油的警报声音(Component owner)
    {
        SpawnPlayAudio(Path_没有油的警报声音, owner);
    }

    public static void SpawnPlayAudio_跳(Component owner)
    {
        SpawnPlayAudio(Path_跳, owner);
    }
    #endregion

    #region 背景音乐
    /// <summary>
    /// Starts the looping background music (one source, kept across scenes) unless it is already
    /// playing; while the music switch is off it is stopped instead.
    /// </summary>
    public static void PlayBackGroundAudio背景音乐()
    {
        if (!DDPool.IsMusicEnabled)
        {
            StopBackGroundAudio背景音乐();
            return;
        }
        if (mRoot == null || mBackGroundAudio == null)
        {
            mBackGroundAudio = Spawn<AudioSource>(Path_背景音乐, null);
            if (mBackGroundAudio == null)
            {
                return;
            }
        }
        mBackGroundAudio.loop = true;
        if (!mBackGroundAudio.isPlaying)
        {
            mBackGroundAudio.Play();
        }
    }

    public static void StopBackGroundAudio背景音乐()
    {
        if (mRoot != null && mBackGroundAudio != null)
        {
            mBackGroundAudio.Stop();
        }
    }
    #endregion

    #region 粒子
    private static ParticleSystem SpawnParticle(string path, Component owner, float lifeTime)
    {
        ParticleSystem ps = Spawn<ParticleSystem>(path, owner);
        if (ps == null)
        {
            return null;
        }
        ps.Play();
        DespawnLater(ps, lifeTime);
        return ps;
    }

    /// <summary>
    /// The particle that flies from the snake to the fuel counter; its caller gives it back.
    /// </summary>
    public static ParticleSystem Spawn_吃到红色电池(Component owner)
    {
        return SpawnParticle(Path_吃到红色电池, owner, mFlyParticleTime);
    }

    public static ParticleSystem Spawn_绿色花火粒子(Component owner)
    {
        return SpawnParticle(Path_绿色花火粒子, owner, mParticleTime);
    }

    public static ParticleSystem Spawn_蛇身粒子(Component owner)
    {
        return SpawnParticle(Path_蛇身粒子, owner, mParticleTime);
    }

    public static ParticleSystem Spawn_每个身体播放的粒子(Component owner)
    {
        return SpawnParticle(Path_每个身体播放的粒子, owner, mParticleTime);
    }

    /// <summary>
    /// Debris of a broken cube or obstacle, tinted with its colour through the particle renderer's
    /// material.
    /// </summary>
    public static ParticleSystem Spawn_碎块粒子(Component owner, Color color)
    {
        ParticleSystem ps = SpawnParticle(Path_碎块粒子, owner, mParticleTime);
        if (ps != null)
        {
            Renderer renderer = ps.GetComponent<Renderer>();
            if (renderer != null && renderer.material != null)
            {
                renderer.material.color = color;
            }
        }
        return ps;
    }
    #endregion

    #region 地图元素
    private static T SpawnTagged<T>(string path, Component owner, string tag) where T : Component
    {
        T t = Spawn<T>(path, owner);
        if (t != null)
        {
            t.gameObject.tag = tag;
        }
        return t;
    }

    public static Map_el_Food SpawnFood_食物(Component owner)
    {
        return SpawnTagged<Map_el_Food>(Path_食物, owner, GameData.tag_食物);
    }

    public static Map_el_Baterry SpawnGreenBaterry_绿电池(Component owner)
    {
        return SpawnTagged<Map_el_Baterry>(Path_绿电池, owner, GameData.tag_绿色油箱);
    }

    public static Map_el_Baterry SpawnRedBaterry_红电池(Component owner)
    {
        return SpawnTagged<Map_el_Baterry>(Path_红电池, owner, GameData.tag_红色油箱);
    }

    /// <summary>
    /// One obstacle cube, its collider on again (the snake turns it off on a hit), belonging to no
    /// obstacle yet; the caller sets its tag, size and owner.
    /// </summary>
    public static Map_el_StaticObstacleCube SpawnCube_静态障碍Cube(Component owner)
    {
        Map_el_StaticObstacleCube cube = Spawn<Map_el_StaticObstacleCube>(Path_静态障碍Cube, owner);
        if (cube != null)
        {
            cube.ms = null;
            BoxCollider box = cube.GetComponent<BoxCollider>();
            if (box != null)
            {
                box.enabled = true;
            }
        }
        return cube;
    }

    public static Map_el_MoveObstacle SpawnMo_动态障碍(Component owner)
    {
        return SpawnTagged<Map_el_MoveObstacle>(Path_动态障碍, owner, GameData.tag_动态障碍);
    }

    public static Map_el_MoveObstacleTrigger SpawnMot_动态障碍触发器(Component owner)
    {
        return SpawnTagged<Map_el_MoveObstacleTrigger>(Path_动态障碍触发器, owner, GameData.tag_动态障碍触发器);
    }

    public static Map_el_DropObstacleTrigger SpawnMot_掉落障碍触发器(Component owner)
    {
        Map_el_DropObstacleTrigger trigger = SpawnTagged<Map_el_DropObstacleTrigger>(Path_掉落障碍触发器, owner, GameData.tag_掉落障碍触发器);
        if (trigger != null)
        {
            BoxCollider box = trigger.GetComponent<BoxCollider>();
            if (box != null)
            {
                box.enabled = true;
            }
        }
        return trigger;
    }
    #endregion

    #region UI
    /// <summary>
    /// The coin that flies to the coin counter; it gives itself back on arrival.
    /// </summary>
    public static wUIGold SpawnUIGold_ui金币(Component owner)
    {
        return Spawn<wUIGold>(Path_ui金币, owner);
    }
    #endregion
}
