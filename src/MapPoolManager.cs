using System.Collections.Generic;
using DG.Tweening;
using PathologicalGames;
using RENLAVO;
using UnityEngine;

/// <summary>
/// 地图池: hands out the track's regions from the SpawnPool beside it (SetMapPool registers the
/// regions there) and takes them back, cleared of everything they placed, so a region comes out
/// again as new. Also the pool of the track's coins. Lives across scene loads.
/// </summary>
public class MapPoolManager : MonoBehaviour
{
    public static MapPoolManager Instance;

    /// <summary>
    /// Resources folder of the region prefabs, as SetMapPool loads them.
    /// </summary>
    public const string mMapRegionsPath = "MapRegions/";
    /// <summary>
    /// Resources name of the coin.
    /// </summary>
    public const string mGoldPath = "MapPool/Gold_金币";

    private SpawnPool mSpawnPool;
    /// <summary>
    /// 回收的金币
    /// </summary>
    private readonly List<Map_el_Gold> mGoldList = new List<Map_el_Gold>();

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        GetSpawnPool();
    }

    private SpawnPool GetSpawnPool()
    {
        if (mSpawnPool == null)
        {
            mSpawnPool = GetComponent<SpawnPool>();
            if (mSpawnPool == null)
            {
                mSpawnPool = gameObject.AddComponent<SpawnPool>();
            }
        }
        return mSpawnPool;
    }

    #region 地图
    /// <summary>
    /// An active region of this name from the pool. A name the pool does not have yet (the
    /// tutorial region Shape_教程关卡, which SetMapPool does not register) is loaded from
    /// Resources MapRegions/ and registered on first use. Null if there is no such region.
    /// </summary>
    public MapRegion GetMapregion(string name)
    {
        SpawnPool pool = GetSpawnPool();
        if (!pool.prefabPools.ContainsKey(name))
        {
            Transform prefab = Resources.Load<Transform>(mMapRegionsPath + name);
            if (prefab == null)
            {
                DDLog.Log("MapPoolManager: no region", name);
                return null;
            }
            PrefabPool prefabPool = new PrefabPool(prefab);
            prefabPool.preloadAmount = 1;
            pool._perPrefabPoolOptions.Add(prefabPool);
            pool.CreatePrefabPool(prefabPool);
        }
        Transform region = pool.Spawn(name);
        if (region == null)
        {
            DDLog.Log("MapPoolManager: region not spawned", name);
            return null;
        }
        return region.GetComponent<MapRegion>();
    }

    /// <summary>
    /// Takes a region back: what it placed is recycled (coins to the coin pool, pickups and
    /// obstacle cubes to GamePool, the rest destroyed), its cubes are free and full size again,
    /// its joint triggers on again, and it goes back into the pool inactive.
    /// </summary>
    public void DespawnMapregion(MapRegion region)
    {
        if (region == null)
        {
            return;
        }
        Func_回收地图元素(region);
        SpawnPool pool = GetSpawnPool();
        if (pool.IsSpawned(region.transform))
        {
            pool.Despawn(region.transform);
        }
    }

    /// <summary>
    /// 回收一个区域放置的东西
    /// </summary>
    private void Func_回收地图元素(MapRegion region)
    {
        // The elements first: they free the cubes they claimed.
        foreach (MapSetElement ms in region.GetComponentsInChildren<MapSetElement>(true))
        {
            ms.Func_回收重置();
            RemoveObject(ms.gameObject);
        }

        foreach (Map_el_Gold gold in region.GetComponentsInChildren<Map_el_Gold>(true))
        {
            mDespawnGold(gold);
        }

        // Moving obstacles and their triggers remember being used, and the drop trigger has used
        // up its colours: those are not reused.
        foreach (Map_el_MoveObstacleTrigger trigger in region.GetComponentsInChildren<Map_el_MoveObstacleTrigger>(true))
        {
            RemoveObject(trigger.gameObject);
        }
        foreach (Map_el_MoveObstacle ob in region.GetComponentsInChildren<Map_el_MoveObstacle>(true))
        {
            RemoveObject(ob.gameObject);
        }
        foreach (Map_el_DropObstacleTrigger trigger in region.GetComponentsInChildren<Map_el_DropObstacleTrigger>(true))
        {
            RemoveObject(trigger.gameObject);
        }

        foreach (Map_el_Food food in region.GetComponentsInChildren<Map_el_Food>(true))
        {
            GamePool.Despawn(food);
        }
        foreach (Map_el_Baterry bat in region.GetComponentsInChildren<Map_el_Baterry>(true))
        {
            GamePool.Despawn(bat);
        }

        // Obstacles: their cubes go back to GamePool, the obstacle itself is destroyed.
        foreach (Map_el_StaticObstacle ob in region.GetComponentsInChildren<Map_el_StaticObstacle>(true))
        {
            foreach (Map_el_StaticObstacleCube cube in ob.GetComponentsInChildren<Map_el_StaticObstacleCube>(true))
            {
                GamePool.Despawn(cube);
            }
            ob.cubeList.Clear();
            RemoveObject(ob.gameObject);
        }
        foreach (Map_el_StaticObstacleCube cube in region.GetComponentsInChildren<Map_el_StaticObstacleCube>(true))
        {
            GamePool.Despawn(cube);
        }

        if (region.mapGroups == null)
        {
            return;
        }
        for (int i = 0; i < region.mapGroups.Length; i++)
        {
            MapGroup group = region.mapGroups[i];
            if (group == null)
            {
                continue;
            }
            // The snake switches joint triggers off as it passes them.
            if (group.GetPositionStartTrigger() != null)
            {
                group.GetPositionStartTrigger().SetActive(true);
            }
            if (group.GetPositionEndTrigger() != null)
            {
                group.GetPositionEndTrigger().SetActive(true);
            }
            if (group.arr == null)
            {
                continue;
            }
            for (int j = 0; j < group.arr.Length; j++)
            {
                if (group.arr[j] != null)
                {
                    group.arr[j].isUse = false;
                    group.arr[j].ResetInit();
                }
            }
        }
    }

    /// <summary>
    /// Takes an object out of the region at once (so a region spawned again this frame does not
    /// see it) and destroys it.
    /// </summary>
    private void RemoveObject(GameObject go)
    {
        go.SetActive(false);
        go.transform.SetParent(transform, false);
        Destroy(go);
    }
    #endregion

    #region 金币
    /// <summary>
    /// An active coin, reused if one was given back; its collider is on again (the snake turns it
    /// off when it eats the coin).
    /// </summary>
    public Map_el_Gold mPoolSpawnGold()
    {
        Map_el_Gold gold = null;
        while (mGoldList.Count > 0 && gold == null)
        {
            gold = mGoldList[mGoldList.Count - 1];
            mGoldList.RemoveAt(mGoldList.Count - 1);
        }
        if (gold == null)
        {
            Map_el_Gold prefab = Resources.Load<Map_el_Gold>(mGoldPath);
            if (prefab == null)
            {
                DDLog.Log("MapPoolManager: no coin prefab", mGoldPath);
                return null;
            }
            gold = Instantiate(prefab, transform);
        }
        else
        {
            gold.gameObject.SetActive(true);
        }
        gold.gameObject.tag = GameData.tag_金币;
        foreach (Collider collider in gold.GetComponentsInChildren<Collider>(true))
        {
            collider.enabled = true;
        }
        return gold;
    }

    /// <summary>
    /// Gives a coin back: its spin is stopped and it waits inactive under the pool.
    /// </summary>
    public void mDespawnGold(Map_el_Gold gold)
    {
        if (gold == null || mGoldList.Contains(gold))
        {
            return;
        }
        DOTween.Kill(gold.transform);
        gold.gameObject.SetActive(false);
        gold.transform.SetParent(transform, false);
        mGoldList.Add(gold);
    }
    #endregion
}
