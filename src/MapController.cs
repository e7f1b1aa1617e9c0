/*
 * Builds and extends the playable track out of pooled map regions, acting as the scene-wide
 * singleton other map classes read prefabs and counters from. InitMap chooses starting shapes and
 * lays them end to end. ExtandMap then drops the oldest region once four exist and appends a
 * random one. Region names are drawn from nameList without replacement until it empties, then
 * refilled, so a shape repeats only after the others have been used. It also keeps the list of
 * special track transforms that callers add and remove.
 */
using UnityEngine;
using System.Collections.Generic;
using RENLAVO;

public class MapController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other components may only read it from Start onwards.
    /// </summary>
    public static MapController Instance;
    public List<MapRegion> regionList;
    public Transform UIParent, UICoin;          //UI
    public Camera snakeCam;
    public MapGroup prefab_mapGroup;
    public MapSetElement prefab_MapSetElement;
    public Map_el_StaticObstacle prefab_obstacle;
    public GameObject prefab_newSprite1, prefab_newSprite2, prefab_newSprite3,
        prefab_newSprite4, prefab_newSprite5;                                   //地图末端
    [Space(30)]
    public bool m_一串金币;
    public bool m_金币;                         //地图元素
    public bool m_动态障碍;
    public bool m_静态可碎障碍;
    public int m_静态障碍高度;
    public bool m_静态不可碎障碍;
    public bool m_能量;
    public bool m_食物;
    public bool m_随机高度;
    [Space(30)]
    public bool M_地图测试;
    public bool Shape_三条曲线_1;
    public bool Shape_三条曲线_2;
    public bool Shape_三条曲线_3;
    public bool Shape_三条直线_1;
    public bool Shape_三条直线_2;
    public bool Shape_三条直线_3;
    public bool Shape_三条直线_4;
    public bool Shape_垂直波浪;
    public bool Shape_水平向右_螺旋曲线向上;
    public bool Shape_水平波浪;
    public bool Shape_直角_1;
    public bool Shape_直角_2;
    [Space(30)]
    public List<string> nameList;               //剩余region名字
    /// <summary>
    /// 轨迹列表
    /// </summary>
    public List<Transform> mSpecialTrackPath = new List<Transform>();

    public List<string> startList;              //开始times列表
    /// <summary>
    /// Shared counter MapCube uses to cycle through the five newSprite prefabs; each placement
    /// increments it.
    /// </summary>
    public int cirIndex = 1;                    //循环索引 newSprite用
    public List<Texture> textures;              //贴图
    public Material map1;                       //地图材质

    #region 洗牌
    void Awake()
    {
        Instance = this;
        nameList = new List<string>();
        regionList = new List<MapRegion>();
        // Scene paths are looked up by name; if an object is missing, Find returns null and the
        // GetComponent call throws.
        UIParent = GameObject.Find("/GameSceneCanvas/UIParent").GetComponent<Transform>();
        UICoin = GameObject.Find("/GameSceneCanvas/UIParent/GameSceneCoinIcon").GetComponent<Transform>();
        snakeCam = GameObject.Find("/SnakeParent").GetComponent<SnakeParent>().GetSnakeCamera().GetComponent<Camera>();
    }

    void Start() { }

    void SetStartArrName()
    {
        startList = new List<string>();
        // In test mode the start sequence is exactly the ticked Shape flags in this fixed order.
        if (M_地图测试)
        {
            if (Shape_三条曲线_1) startList.Add("Shape_三条曲线_1");

            if (Shape_三条曲线_2) startList.Add("Shape_三条曲线_2");

            if (Shape_三条曲线_3) startList.Add("Shape_三条曲线_3");

            if (Shape_三条直线_1) startList.Add("Shape_三条直线_1");

            if (Shape_三条直线_2) startList.Add("Shape_三条直线_2");

            if (Shape_三条直线_3) startList.Add("Shape_三条直线_3");

            if (Shape_三条直线_4) startList.Add("Shape_三条直线_4");

            if (Shape_垂直波浪) startList.Add("Shape_垂直波浪");

            if (Shape_直角_1) startList.Add("Shape_直角_1");

            if (Shape_直角_2) startList.Add("Shape_直角_2");

            if (Shape_水平波浪) startList.Add("Shape_水平波浪");

            if (Shape_水平向右_螺旋曲线向上) startList.Add("Shape_水平向右_螺旋曲线向上");
        }
        else
        {
            // Random.Range with ints excludes the maximum, so s1 picks straight 1–4 and s2 picks
            // curve 1–3.
            string s1 = string.Format("Shape_三条直线_{0}", Random.Range(1, 5));
            string s2 = string.Format("Shape_三条曲线_{0}", Random.Range(1, 4));
            startList.Add(s1);
            startList.Add(s2);
        }
        // Overwrites the first two entries, so the tutorial shape always comes first on a first
        // play. This needs at least two entries in startList.
        if (GamePref.sInstance.mIsFirstPlay)
        {
            startList[0] = "Shape_教程关卡";
            startList[1] = string.Format("Shape_三条直线_{0}", Random.Range(1, 5));//直线
        }
    }

    public void InitNameList()
    {
        // Refills only when empty, so calling it mid-cycle leaves the remaining picks untouched.
        if (nameList.Count == 0)
        {
            nameList.Add("Shape_三条曲线_1");
            nameList.Add("Shape_三条曲线_2");
            nameList.Add("Shape_三条曲线_3");
            nameList.Add("Shape_三条直线_1");
            nameList.Add("Shape_三条直线_2");
            nameList.Add("Shape_三条直线_3");
            nameList.Add("Shape_三条直线_4");
            nameList.Add("Shape_垂直波浪");
            nameList.Add("Shape_直角_1");
            nameList.Add("Shape_直角_2");
            nameList.Add("Shape_水平波浪");
            nameList.Add("Shape_水平向右_螺旋曲线向上");
        }
    }

    #endregion 洗牌

    public void InitMap()
    {
        InitNameList();
        SetStartArrName();
        for (int i = 0; i < startList.Count; i++)
        {
            MapRegion map = MapPoolManager.Instance.GetMapregion(startList[i]);
            // Removing a start shape from nameList keeps ExtandMap from drawing it again in the
            // same cycle.
            if (nameList.Contains(startList[i]))
            {
                nameList.Remove(startList[i]);
            }
            map.transform.SetParent(transform);
            regionList.Add(map);
            if (i == 0)
            {
                map.Init(Vector3.zero);
            }
            else
            {
                // Each region starts 1.8 beyond the previous region's end along +z, leaving one
                // cube length between them.
                map.Init(regionList[i - 1].end + Vector3.forward * 1.8f);
            }
            map.Func_更换材质();
            // Refills nameList if the start shapes used all twelve names, as can happen in test
            // mode.
            InitNameList();
        }
    }

    public void ExtandMap()
    {
        // Keeps at most four regions: the oldest one's start and end triggers are switched back on
        // before it returns to the pool, so it is reused with them active.
        if (regionList.Count >= 4)
        {
            for (int k = 0; k < regionList[0].mapGroups.Length; k++)
            {
                regionList[0].mapGroups[k].GetPositionStartTrigger().SetActive(true);
                regionList[0].mapGroups[k].GetPositionEndTrigger().SetActive(true);
            }
            MapPoolManager.Instance.DespawnMapregion(regionList[0]);
            regionList.RemoveAt(0);
        }
        // After a refill, shapes already on the track are removed so the new region does not
        // duplicate one still in play.
        if (nameList.Count == 0)
        {
            InitNameList();
            for (int j = 0; j < regionList.Count; j++)
            {
                nameList.Remove(regionList[j].regionName);
            }
        }
        int rand = UnityEngine.Random.Range(0, nameList.Count);
        DDLog.Log(new object[] { nameList[rand] });
        MapRegion region = MapPoolManager.Instance.GetMapregion(nameList[rand]);
        nameList.RemoveAt(rand);
        region.transform.SetParent(transform);
        int lastIndex = regionList.Count - 1;
        // Requires regionList to be non-empty, so InitMap must have run first.
        region.Init(regionList[lastIndex].end + Vector3.forward * 1.8f);
        regionList.Add(region);
        region.Func_更换材质();
    }

    private void Update()
    {
        // Pressing Q returns all current regions to the pool.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            Func_加载场景之前调用();
        }
    }

    /// <summary>
    /// 加载场景之前调用
    /// </summary>
    public void Func_加载场景之前调用()
    {
        //地图回到池对象
        if (regionList.Count > 0)
        {
            // Despawns every region, then clears the list so later calls find nothing to despawn.
            for (int i = 0; i < regionList.Count; i++)
            {
                MapPoolManager.Instance.DespawnMapregion(regionList[i]);
            }
            regionList.Clear();
        }
    }

    /// <summary>
    /// AI 添加轨迹
    /// </summary>
    /// <param name="addTransforms"></param>
    public void AddSpecialTrackPath(Transform[] addTransforms)
    {
        // Skips transforms already present, so this method never adds a duplicate entry.
        if (addTransforms.Length > 0)
        {
            for (int i = 0; i < addTransforms.Length; i++)
            {
                if (!mSpecialTrackPath.Contains(addTransforms[i]))
                {
                    mSpecialTrackPath.Add(addTransforms[i]);
                }
            }
        }
    }

    /// <summary>
    /// AI 剔除轨迹
    /// </summary>
    /// <param name="addTransforms"></param>
    public void CutSpecialTrackPath(Transform[] addTransforms)
    {
        if (addTransforms.Length > 0)
        {
            for (int i = 0; i < addTransforms.Length; i++)
            {
                // Removes one entry per given transform. An empty array does nothing, and a null
                // array throws on Length.
                if (mSpecialTrackPath.Contains(addTransforms[i]))
                {
                    mSpecialTrackPath.Remove(addTransforms[i]);
                }
            }
        }
    }

    public void Func_处理回到首页()
    {
        // Returns every region in regionList to the pool.
        for (int i = 0; i < regionList.Count; i++)
        {
            MapPoolManager.Instance.DespawnMapregion(regionList[i]);
        }
    }

}
