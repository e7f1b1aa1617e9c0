using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 静态障碍: a wall standing across one track cube, made of pooled obstacle cubes (its children).
/// A breakable wall is a stack of layers; the snake breaks it with its body, one segment per
/// layer (SnakeController counts cubeList). An unbreakable wall is one tall block that kills.
/// </summary>
public class Map_el_StaticObstacle : MonoBehaviour
{
    /// <summary>
    /// The cubes of this obstacle, from the bottom layer up.
    /// </summary>
    public List<Map_el_StaticObstacleCube> cubeList = new List<Map_el_StaticObstacleCube>();
    /// <summary>
    /// 极限跳跃区域: the stretch of track before a breakable wall, from the element's first cube
    /// to the wall; hidden once the wall is hit.
    /// </summary>
    public BoxCollider box_极限跳跃;
    /// <summary>
    /// Colours of the breakable layers, one drawn for each.
    /// </summary>
    private static readonly Color[] mColors = new Color[]
    {
        new Color(0.96f, 0.36f, 0.36f, 1f),
        new Color(1f, 0.66f, 0.2f, 1f),
        new Color(1f, 0.88f, 0.3f, 1f),
        new Color(0.45f, 0.85f, 0.4f, 1f),
        new Color(0.35f, 0.7f, 1f, 1f),
        new Color(0.7f, 0.5f, 1f, 1f)
    };
    /// <summary>
    /// 不可碎障碍的颜色
    /// </summary>
    private static readonly Color mNotClearColor = new Color(0.35f, 0.35f, 0.4f, 1f);

    #region 初始化
    /// <summary>
    /// 可碎障碍: a stack of breakable layers, GameData.mapObstaclefloorY high each, across the full
    /// cube width. As many layers as MapController.m_静态障碍高度 (at least one), or with
    /// m_随机高度 a random count from one to that. startCube is where the run-up to it begins.
    /// </summary>
    public void Init_可碎(MapCube startCube)
    {
        Clear();
        gameObject.tag = GameData.tag_可消除的的障碍的父物体;

        int height = 1;
        if (MapController.Instance != null)
        {
            height = Mathf.Max(1, MapController.Instance.m_静态障碍高度);
            if (MapController.Instance.m_随机高度)
            {
                height = Random.Range(1, height + 1);
            }
        }

        for (int i = 0; i < height; i++)
        {
            float y = GameData.mapCubeHigh / 2f + GameData.mapObstaclefloorY * (i + 0.5f);
            AddCube(GameData.mapObstaclefloorY, y, GameData.tag_可消除的的障碍, mColors[Random.Range(0, mColors.Length)]);
        }

        if (startCube != null)
        {
            Set_极限跳跃(startCube, height * GameData.mapObstaclefloorY);
        }
    }

    /// <summary>
    /// 不可碎障碍: one block, GameData.mapNotClearObstaclefloorY high, that ends the run when hit.
    /// </summary>
    public void Init_不可碎()
    {
        Clear();
        float height = GameData.mapNotClearObstaclefloorY;
        AddCube(height, GameData.mapCubeHigh / 2f + height / 2f, GameData.tag_不可消除的的障碍, mNotClearColor);
    }

    /// <summary>
    /// 教程障碍: the tutorial's black block, as high as an unbreakable one; hitting it restarts
    /// the tutorial.
    /// </summary>
    public void InitBlackOb()
    {
        Clear();
        float height = GameData.mapNotClearObstaclefloorY;
        AddCube(height, GameData.mapCubeHigh / 2f + height / 2f, GameData.tag_不可消除的的障碍, Color.black);
    }
    #endregion

    /// <summary>
    /// Sits the obstacle on its cube and gives back any cubes of an earlier use.
    /// </summary>
    private void Clear()
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        for (int i = 0; i < cubeList.Count; i++)
        {
            if (cubeList[i] != null)
            {
                GamePool.Despawn(cubeList[i]);
            }
        }
        cubeList.Clear();
        if (box_极限跳跃 != null)
        {
            Destroy(box_极限跳跃.gameObject);
            box_极限跳跃 = null;
        }
    }

    private Map_el_StaticObstacleCube AddCube(float height, float y, string tag, Color color)
    {
        Map_el_StaticObstacleCube cube = GamePool.SpawnCube_静态障碍Cube(this);
        cube.transform.SetParent(transform, false);
        cube.transform.localRotation = Quaternion.identity;
        cube.transform.localScale = new Vector3(GameData.mapObstaclefloorX3, height, GameData.mapObstaclefloorZ);
        cube.transform.localPosition = new Vector3(0, y, 0);
        cube.gameObject.tag = tag;
        cube.ms = this;
        cube.SetColor(color);
        cubeList.Add(cube);
        return cube;
    }

    /// <summary>
    /// 设置极限跳跃区域: a trigger box from startCube up to the wall's front, as high as the wall.
    /// </summary>
    private void Set_极限跳跃(MapCube startCube, float height)
    {
        float length = Vector3.Distance(startCube.transform.position, transform.position) - GameData.mapObstaclefloorZ / 2f;
        if (length <= 0)
        {
            return;
        }
        GameObject go = new GameObject("box_极限跳跃");
        go.transform.SetParent(transform, false);
        go.tag = GameData.tag_极限跳跃触发器;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.center = new Vector3(0, GameData.mapCubeHigh / 2f + height / 2f, -GameData.mapObstaclefloorZ / 2f - length / 2f);
        box.size = new Vector3(GameData.mapObstaclefloorX3, height, length);
        box_极限跳跃 = box;
    }
}
