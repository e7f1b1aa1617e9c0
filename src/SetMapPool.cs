/*
 * Fills the SpawnPool on this object with one prefab pool per map-region prefab loaded from
 * Resources. It then logs every registered pool and spawns and despawns one shape three times.
 */
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;
using RENLAVO;
/// <summary>
/// 初始化地图块
/// </summary>
public class SetMapPool : MonoBehaviour
{
    public SpawnPool spawnPool;
    public List<PrefabPool> prefabPoolList;
    // Start is called before the first frame update
    private void Awake()
    {
        // Fetched in Awake so the pool reference is already set when Start runs Init.
        spawnPool = GetComponent<SpawnPool>();
    }
    void Start()
    {
        Init();
        foreach (var item in spawnPool.prefabPools.Keys)
        {
            DDLog.Log(item, spawnPool.prefabPools[item]);
        }
        // The key is the prefab name without the MapRegions/ folder used when loading; each
        // instance is despawned at once, so none stays active.
        spawnPool.Despawn(spawnPool.Spawn("Shape_三条曲线_1"));

        spawnPool.Despawn(spawnPool.Spawn("Shape_三条曲线_1"));

        spawnPool.Despawn(spawnPool.Spawn("Shape_三条曲线_1"));
    }

    /// <summary>
    /// 初始化对象池
    /// </summary>
    void Init()
    {
        InitOnePrefabPool("MapRegions/Shape_三条曲线_1");
        InitOnePrefabPool("MapRegions/Shape_三条曲线_2");
        InitOnePrefabPool("MapRegions/Shape_三条曲线_3");
        InitOnePrefabPool("MapRegions/Shape_三条直线_1");
        InitOnePrefabPool("MapRegions/Shape_三条直线_2");
        InitOnePrefabPool("MapRegions/Shape_三条直线_3");
        InitOnePrefabPool("MapRegions/Shape_三条直线_4");
        InitOnePrefabPool("MapRegions/Shape_垂直波浪");
        InitOnePrefabPool("MapRegions/Shape_水平向右_螺旋曲线向上");
        InitOnePrefabPool("MapRegions/Shape_水平波浪");
        InitOnePrefabPool("MapRegions/Shape_直角_1");
        InitOnePrefabPool("MapRegions/Shape_直角_2");
    }

    void InitOnePrefabPool(string name)
    {
        // Resources.Load returns null when nothing exists at this path.
        Transform prefab = Resources.Load<Transform>(name);
        PrefabPool prefabPool = new PrefabPool(prefab);//创建预制池
        // One instance of each shape is created up front.
        prefabPool.preloadAmount = 1;//预加载数量
        spawnPool._perPrefabPoolOptions.Add(prefabPool);//添加到对象池
        spawnPool.CreatePrefabPool(prefabPool);//初始化预制池
    }

}
