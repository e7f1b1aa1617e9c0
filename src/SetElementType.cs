/*
 * Eight kinds of placeable element, starting with an empty one.
 */
using UnityEngine;

public enum SetElementType

{
    Set_Empty,
    Set_动态障碍,
    Set_一格子金币,
    Set_一个能量,
    Set_静态可碎障碍,
    Set_静态不可碎障碍,
    Set_一串金币,
    Set_一个食物
}
