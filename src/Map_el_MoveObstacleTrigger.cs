/*
 * Sets up a moving obstacle on the last cube of a set element. Init spawns the obstacle, picks a
 * random lane, places the obstacle there and starts an idle sweep across the three lanes. Move
 * later hands the element and lane to the obstacle so it runs along the cubes, and records that
 * this happened. Init must run before Move, since Move uses ob and type.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class Map_el_MoveObstacleTrigger : MonoBehaviour
{
    bool mIsUser = false;

    public Map_el_MoveObstacle ob;
    public MapSetElement ms;
    public MapRegion.LMRRoad type;

    // Use this for initialization
    void Start()
    {

    }

    public void Init(MapSetElement _ms)
    {
        ms = _ms;
        List<MapCube> list = ms.list;

        ob = GamePool.SpawnMo_动态障碍(this);
        // The obstacle is parented to the last cube of the claimed span, the same cube its lanes
        // are read from.
        ob.transform.SetParent(list[list.Count - 1].transform);
        ob.transform.localRotation = Quaternion.identity;

        // The integer range excludes 3, so the roll is 0, 1 or 2, which maps to LEFT, MID or
        // RIGHT.
        type = (MapRegion.LMRRoad)UnityEngine.Random.Range(0, 3);

        switch (type)
        {
            case MapRegion.LMRRoad.LEFT:
                ob.transform.position = list[list.Count - 1].leftPoint.position;

                // The idle path starts at the left point and goes mid, right, back to left; the
                // yoyo loop then retraces it.
                List<Vector3> listl = new List<Vector3>();
                listl.Add(list[list.Count - 1].midPoint.position);
                listl.Add(list[list.Count - 1].rightPoint.position);
                listl.Add(list[list.Count - 1].leftPoint.position);

                ob.Idle(listl.ToArray());
                break;
            case MapRegion.LMRRoad.MID:
                ob.transform.position = list[list.Count - 1].midPoint.position;

                // From the middle, the sweep goes right, back through the middle, and then to the
                // left.
                List<Vector3> listm = new List<Vector3>();
                listm.Add(list[list.Count - 1].rightPoint.position);
                listm.Add(list[list.Count - 1].midPoint.position);
                listm.Add(list[list.Count - 1].leftPoint.position);

                ob.Idle(listm.ToArray());
                break;
            case MapRegion.LMRRoad.RIGHT:
                ob.transform.position = list[list.Count - 1].rightPoint.position;

                // From the right, the sweep goes mid, left and back to right, mirroring the LEFT
                // case.
                List<Vector3> listr = new List<Vector3>();
                listr.Add(list[list.Count - 1].midPoint.position);
                listr.Add(list[list.Count - 1].leftPoint.position);
                listr.Add(list[list.Count - 1].rightPoint.position);

                ob.Idle(listr.ToArray());
                break;
            default:
                break;
        }
    }

    public void Move()
    {
       ob.Move(ms, type);
        // Set after the run starts, so GetIsUser reports true only once Move has been called.
        mIsUser = true;
    }

    public bool GetIsUser()
    {
        return mIsUser;
    }
}
