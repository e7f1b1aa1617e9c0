/*
 * Describes one lane's run of MapCube cells inside a MapRegion, with links to neighbouring and
 * forward groups and two serialized position triggers. Start copies the track type and
 * special-treatment flag from the parent MapRegion, which must exist. SetMapSetElement fills the
 * group: tutorial groups let each cube place its own flagged items, and other groups spawn a
 * number of MapSetElements that grows with the score. It may also add a newSprite where a gap
 * opens before the forward group.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 组
/// </summary>
public class MapGroup : MonoBehaviour
{

    public int index;
    /// <summary>
    /// 格子数组
    /// </summary>
    public MapCube[] arr;
    /// <summary>
    /// 这个组的类型
    /// </summary>
    public MapRegion.LMRRoad type;

    /// <summary>
    /// 左侧相邻的地图列表
    /// </summary>
    public List<MapGroup> leftList;
    /// <summary>
    /// 右侧相邻的列表
    /// </summary>
    public List<MapGroup> rightList;
    /// <summary>
    /// 前面的group
    /// </summary>
    public MapGroup forward;
    /// <summary>
    /// 开始点
    /// </summary>
    public Vector3 startPos;
    /// <summary>
    /// 终点
    /// </summary>
    public Vector3 endPos;

    /// <summary>
    /// 组的三个点 玩家 ai会用到
    /// </summary>
    public Transform[] pointArr;

    /// <summary>
    /// z坐标 用于判断位置
    /// </summary>
    [HideInInspector]
    public float z;

    /// <summary>
    /// Copied from the parent MapRegion in Start; returned by GetTrackType.
    /// </summary>
    private TrackType mTrackType;

    /// <summary>
    /// Both triggers are exposed through getters; MapController reactivates them before returning a
    /// region to the pool.
    /// </summary>
    [SerializeField]
    private GameObject mPositionEndTrigger;
    [SerializeField]
    private GameObject mPositionStartTrigger;

    private bool mIsNeedSpecialTreatment;

    void Start()
    {
        // Requires a MapRegion on the direct parent, otherwise GetComponent returns null and this
        // throws.
        mTrackType = transform.parent.GetComponent<MapRegion>().mTrackType;
        mIsNeedSpecialTreatment = transform.parent.GetComponent<MapRegion>().mIsNeedSpecialTreatment;
    }

    /// <summary>
    /// 根据组类型 设置方向
    /// </summary>
    /// <param name="_type"></param>
    public void InitGroup(MapRegion.LMRRoad _type)
    {
        type = _type;
        // Snapshot of the world z at init; it is not refreshed if the group moves later.
        z = transform.position.z;
    }

    public void SetActivemPositionEndTrigger()
    {
        mPositionEndTrigger.gameObject.SetActive(true);
        RENLAVO.DDLog.Log(new object[] { "aaaaaaaaaaaa", mPositionEndTrigger.transform.parent.parent.name });
    }

    /// <summary>
    /// 放置材料
    /// </summary>
    public void SetMapSetElement()
    {
        if (isTutor)
        {
            for (int j = 0; j < arr.Length; j++)
            {
                arr[j].Func_教程初始化();
            }
        }
        else
        {
            // Element count is the cube count times 0.3 plus a score-based term, truncated. For
            // example, 20 cubes at score 0 give 20 × 0.3 = 6 elements.
            int end = (int)(arr.Length * (0.3f + GamePref.sInstance.mNowScore / 100 * 0.01f));
            for (int i = 0; i < end; i++)
            {
                MapSetElement Set_el = GameObject.Instantiate(MapController.Instance.prefab_MapSetElement, transform);
                // First groups pass 8 to MapSetElement.Init, others pass 6.
                if (isFirst)
                {
                    Set_el.Init(this, 8);
                }
                else
                {
                    Set_el.Init(this, 6);
                }

            }
        }

        // Only inside the same region: when the forward group's first cube is more than 5 units
        // from this group's last cube, that last cube gets a newSprite.
        if (forward != null && forward.transform.parent == transform.parent)
        {
            Vector3 forwardFirstPos = forward.arr[0].transform.position;
            Vector3 lastCubePos = arr[arr.Length - 1].transform.position;
            if (Vector3.Distance(forwardFirstPos, lastCubePos) > 5f)
            {
                arr[arr.Length - 1].Func_实例化newSprite();
            }
        }

    }

    public TrackType GetTrackType()
    {
        return mTrackType;
    }
    public GameObject GetPositionEndTrigger()
    {
        return mPositionEndTrigger;
    }
    public GameObject GetPositionStartTrigger()
    {
        return mPositionStartTrigger;
    }

    public bool GetIsNeedSpecialTreatment()
    {
        return mIsNeedSpecialTreatment;
    }

    public MapCube savePoint;
    /// <summary>
    /// isFirst and isTutor are read by SetMapSetElement to pick the element setup.
    /// </summary>
    public bool isFirst;
    public bool isTutor;
}
