/*
 * Places a region of map groups at a given start point and records where the region starts and
 * ends. It also has each group set up its set elements, with the first group flagged. Func_更换材质
 * picks one random texture index and applies that texture to every cube's mesh through a property
 * block. Init needs mapGroups and endGroup to be assigned beforehand, because end is read from the
 * last cube of endGroup.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System.Windows;

public class MapRegion : MonoBehaviour
{
    public enum DirUpDown
    {
        Empty = 0x0,
        Up,
        Down
    }
    public enum DirLeftRight
    {
        Empty = 0x0,
        Left,
        Right
    }
    public enum LMRRoad
    {
        LEFT,
        MID,
        RIGHT
    }
    public string regionName = string.Empty;
    public Vector3 start;
    public Vector3 end;
    public MapGroup[] mapGroups;
    public MapGroup startGroup;
    public MapGroup endGroup;
    public List<MapGroup> midList = new List<MapGroup>();
    public List<MapGroup> leftList = new List<MapGroup>();
    public List<MapGroup> rightList = new List<MapGroup>();
    public TrackType mTrackType;
    /// <summary>
    /// 是否需要特殊处理
    /// </summary>
    public bool mIsNeedSpecialTreatment = false;

    private Vector3 eStartPos = Vector3.zero;
    private MapCube eMapCube;
    private MapGroup eMapGroup;
    private int cubeCount = 0;
    [HideInInspector]
    public bool changeDir = false;



    MapCube[] leftArr;
    MapCube[] midArr;
    MapCube[] rightArr;

    #region 区域
    #region 初始化
    public void Init(Vector3 _start)
    {
        transform.position = _start;
        // start is read back from the transform after it is moved, so it holds the world position
        // that was just assigned.
        start = transform.position;

        int length = mapGroups[mapGroups.Length - 1].arr.Length -1;
        MapCube[] arr = mapGroups[mapGroups.Length - 1].arr;
        // end is the world position of the last cube in endGroup, so endGroup must contain at
        // least one cube.
        end = endGroup.arr[endGroup.arr.Length - 1].transform.position;

        for (int i = 0; i < mapGroups.Length; i++)
        {
            if (i == 0)
            {
                mapGroups[i].isFirst = true;
            }

            // isFirst is set on index 0 before SetMapSetElement runs, so the first group already
            // sees its flag during that call.
            mapGroups[i].SetMapSetElement();
        }
    }

    #endregion

    #region 更换颜色
    public void Func_更换材质()
    {
        // The integer Random.Range excludes its maximum, so value is 0 to 12 and
        // MapController.Instance.textures needs at least 13 entries. One roll is made per call, so
        // every cube in the region gets the same texture.
        int value = Random.Range(0, 13);
        
        for (int i = 0; i < mapGroups.Length; i++)
        {
            for (int j = 0; j < mapGroups[i].arr.Length; j++)
            {
                MeshRenderer mr = mapGroups[i].arr[j].Cube.Find("mapCubeFbx").GetComponent<MeshRenderer>();
                MaterialPropertyBlock mpb = new MaterialPropertyBlock();
                // Reading the renderer's current block first keeps any other overrides already on
                // it; only _MainTex is replaced.
                mr.GetPropertyBlock(mpb);
                mpb.SetTexture(Shader.PropertyToID("_MainTex"), MapController.Instance.textures[value]);
                mr.SetPropertyBlock(mpb);
            }
        }
    }
    #endregion

    #endregion


    #region 画线
    private void OnDrawGizmos()
    {
    }
    #endregion
}
