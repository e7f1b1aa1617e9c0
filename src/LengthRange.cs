/*
 * Holds the z-extent of a MapGroup's cubes, padded at both ends, and tests whether two such
 * extents overlap.
 */
using UnityEngine;

public class LengthRange {

    public float min;
    public float max;
    public LengthRange(MapGroup group, bool _is起跳标记)
    {
        // Requires a non-empty arr. For first and last cubes at z 10 and 20 this gives [9.1,
        // 25.9], 5 more at the far end than the other constructor.
        min = group.arr[0].transform.position.z - 0.9f;
        max = group.arr[group.arr.Length - 1].transform.position.z + 0.9f + 5;
    }

    public LengthRange(MapGroup group)
    {
        min = group.arr[0].transform.position.z - 0.9f;
        max = group.arr[group.arr.Length - 1].transform.position.z + 0.9f;
    }


    public LengthRange()
    {

    }

    public bool IsIntersection(LengthRange other)
    {
        // The overlap must have positive length, so touching ranges such as [0,5] and [5,10] give
        // max 5 < min 5, which is false.
        if (GetMax(min, other.min) < GetMin(max, other.max))
        {
            return true;
        }
        return false;
    }
    private float GetMax(float a, float b)
    {
        if (a > b)
        {
            return a;
        }
        return b;
    }
    private float GetMin(float a, float b)
    {
        if (a < b)
        {
            return a;
        }
        return b;
    }


}
