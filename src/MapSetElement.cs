/*
 * Picks at random what one stretch of a map group's cubes will hold: an obstacle, energy, coins,
 * food, or nothing. It then claims that stretch. Init stores the group and calls Func_随机抽取, which
 * rolls a type, gives it a length in cubes and picks a start index at or after startIndex. The
 * element's own GameObject is destroyed when the type is Empty, the span runs past the array, or
 * any cube in the span is already in use. Otherwise the cubes are flagged isUse, kept in list, and
 * a per-type method asks them to place their content. Func_回收重置 releases those flags.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MapSetElement : MonoBehaviour
{
    /// <summary>
    /// Number of consecutive cubes the chosen type occupies, set in the size switch.
    /// </summary>
    private int length;
    public SetElementType type = SetElementType.Set_Empty;

    MapGroup group;

    /// <summary>
    /// The claimed cubes in ascending index order, so list[0] is the first cube of the span.
    /// </summary>
    public List<MapCube> list;

    // Use this for initialization
    void Start()
    {

    }

    #region 初始化
    public void Init(MapGroup _group, int startIndex)
    {
        group = _group;

        list = new List<MapCube>();

        Func_随机抽取(startIndex);
    }
    #endregion

    #region 随机抽取
    /// <summary>
    /// 随机抽取
    /// </summary>
    public void Func_随机抽取(int startIndex)
    {
        type = SetElementType.Set_Empty;
        // A single roll picks the category. If the matching MapController switch is off, type
        // stays Set_Empty and the element is destroyed further down.
        float rate = UnityEngine.Random.value;
        MapCube[] arr = group.arr;

        #region 概率
        // Groups with fewer than 15 cubes use these ranges: rate below 0.5 gives a static obstacle
        // (Set_静态可碎障碍 on 80% of a second roll, otherwise Set_静态不可碎障碍), 0.5–0.6 gives energy,
        // 0.6–0.75 gives Set_一格子金币, and the rest gives food. Short groups never get Set_动态障碍 or
        // Set_一串金币.
        if (arr.Length < 15)
        {
            if (rate < 0.5f)
            {
                if (UnityEngine.Random.value < 0.8f)
                {
                    if (MapController.Instance.m_静态可碎障碍)
                        type = SetElementType.Set_静态可碎障碍;
                }
                else
                {
                    if (MapController.Instance.m_静态不可碎障碍)
                        type = SetElementType.Set_静态不可碎障碍;
                }
            }
            else if (rate < 0.6f)
            {
                if (MapController.Instance.m_能量)
                {
                    type = SetElementType.Set_一个能量;
                }
            }
            else if (rate < 0.75f)
            {
                if (MapController.Instance.m_金币)
                {
                    type = SetElementType.Set_一格子金币;
                }
            }
            else
            {
                if (MapController.Instance.m_食物)
                {
                    type = SetElementType.Set_一个食物;
                }
            }
        }
        else
        {
            // Groups of 15 or more cubes use these ranges: 0–0.4 static obstacle, 0.4–0.5
            // Set_动态障碍, 0.5–0.6 energy, 0.6–0.7 single coin, 0.7–0.9 food, 0.9–1 Set_一串金币.
            if (rate < 0.4f)
            {
                if (UnityEngine.Random.value < 0.8f)
                {
                    if(MapController.Instance.m_静态可碎障碍)
                        type = SetElementType.Set_静态可碎障碍;
                }
                else
                {
                    if (MapController.Instance.m_静态不可碎障碍)
                        type = SetElementType.Set_静态不可碎障碍;
                }
            }
            else if (rate < 0.5f)
            {
                if (MapController.Instance.m_动态障碍)
                {
                    type = SetElementType.Set_动态障碍;
                }
            }
            else if (rate < 0.6f)
            {
                if (MapController.Instance.m_能量)
                {
                    type = SetElementType.Set_一个能量;
                }
            }
            else if (rate < 0.7f)
            {
                if (MapController.Instance.m_金币)
                {
                    type = SetElementType.Set_一格子金币;
                }
            }
            else if (rate < 0.9)
            {
                if (MapController.Instance.m_食物)
                {
                    type = SetElementType.Set_一个食物;
                }
            }
            else
            {
                if (MapController.Instance.m_一串金币)
                {
                    type = SetElementType.Set_一串金币;
                }
            }
        }
        #endregion

        #region 大小
        switch (type)
        {
            case SetElementType.Set_动态障碍:
                length = 10;
                break;
            case SetElementType.Set_一格子金币:
                length = 1;
                break;
            case SetElementType.Set_一个能量:
                length = 1;
                break;
            case SetElementType.Set_静态可碎障碍:
                length = 8;
                break;
            case SetElementType.Set_静态不可碎障碍:
                length = 5;
                break;
            case SetElementType.Set_一串金币:
                // The integer range excludes 11, so a coin string covers 5 to 10 cubes.
                length = UnityEngine.Random.Range(5, 11);
                break;
            case SetElementType.Set_一个食物:
                length = 1;
                break;
            default:
                break;
        }
        #endregion

        #region 排除count各种前后影响
        if (type != SetElementType.Set_Empty)
        {
            // The integer range excludes its maximum, so index runs from startIndex up to
            // arr.Length - length - 2. For example, with 20 cubes, length 8 and startIndex 0,
            // index is 0–10 and the span ends by cube 17.
            int index = UnityEngine.Random.Range(startIndex, arr.Length - (length + 1));
            //删除
            if ( index + length >= arr.Length)
            {
                Destroy(gameObject);
                return;
            }
            // The span covers index through index + length - 1. A cube already marked isUse
            // belongs to another element, so this one is dropped to avoid overlap.
            for (int i = index; i <= index + (length-1); i++)
            {
                if (i < arr.Length)
                {
                    if (arr[i].isUse == true)
                    {
                        Destroy(gameObject);
                        return;
                    }
                }
            }

            // Claiming happens only after the whole span has passed the check, so a rejected
            // element never leaves stray isUse flags.
            for (int i = index; i <= index + (length-1); i++)
            {
                if (i < arr.Length)
                {
                    arr[i].isUse = true;
                    list.Add(arr[i]);
                }
            }
            #endregion

            #region 分发
            switch (type)
            {
                case SetElementType.Set_动态障碍:
                    Func_Set_动态障碍();
                    break;
                case SetElementType.Set_一格子金币:
                    Func_Set_一格子金币();
                    break;
                case SetElementType.Set_一个能量:
                    Func_Set_一个能量();
                    break;
                case SetElementType.Set_静态可碎障碍:
                    Func_set_静态可碎障碍();
                    break;
                case SetElementType.Set_静态不可碎障碍:
                    Func_set_静态不可碎障碍();
                    break;
                case SetElementType.Set_一串金币:
                    Func_Set_一串金币();
                    break;
                case SetElementType.Set_一个食物:
                    Func_Set_一个食物();
                    break;
                default:
                    break;
            }
            #endregion
        }
        else
        {
            // An Empty roll destroys the element without claiming any cube.
            Destroy(gameObject);
        }

    }
    #endregion

    #region 静态不可碎障碍
    public void Func_set_静态不可碎障碍()
    {
        // Uses the second cube of the 5-cube span. When that cube has cantSet, nothing is placed,
        // but the span stays claimed.
        if (list[1].cantSet)
        {
            return;
        }

        list[1].Func_放置静态不可碎障碍();
    }
    #endregion

    #region 静态可碎障碍
    public void Func_set_静态可碎障碍()
    {
        // Uses the sixth cube of the 8-cube span and passes the span's first cube to the placement
        // call.
        if (list[5].cantSet)
        {
            return;
        }

        list[5].Func_放置静态障碍(list[0]);
    }
    #endregion

    #region 一串金币
    public void Func_Set_一串金币()
    {
        // One roll picks a single lane for the whole string: below 0.33 the middle, below 0.66 the
        // right, otherwise the left. Every claimed cube then gets a coin in that lane.
        float rate = UnityEngine.Random.value;
        if (rate < 0.33f)
        {
            foreach (var item in list)
            {
                item.Func_中间摆放金币();
            }
        }
        else if (rate < 0.66f)
        {
            foreach (var item in list)
            {
                item.Func_右边摆放金币();
            }
        }
        else
        {
            foreach (var item in list)
            {
                item.Func_左边摆放金币();
            }
        }
    }
    #endregion

    #region 一格子金币
    public void Func_Set_一格子金币()
    {
        // The one-cube types place their content on the only claimed cube.
        list[0].Func_一格子随机金币();
    }
    #endregion

    #region 一个能量
    public void Func_Set_一个能量()
    {
        list[0].Func_一格子随机能量();
    }
    #endregion

    #region 一个食物
    public void Func_Set_一个食物()
    {
        list[0].Func_一格子随机食物();
    }
    #endregion

    #region 动态障碍
    public void Func_Set_动态障碍()
    {
        // Passes the element itself rather than a cube, so the placement has access to the
        // element, including its list.
        list[0].Func_放置动态障碍(this);
    }
    #endregion

    #region 回收重置
    /// <summary>
    /// Clears isUse so the cubes can be claimed again. The list itself is left as is; Init builds a
    /// new one.
    /// </summary>
    public void Func_回收重置()
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].isUse = false;
        }
    }
    #endregion
}
