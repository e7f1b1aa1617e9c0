/*
 * Drives a pooled moving obstacle. Idle loops it back and forth along the given points. Move kills
 * that loop and sends the obstacle along one lane of a set element's cubes over 3 s, then destroys
 * it, while its "Cube" child spins. PlayPs spawns red debris particles at the obstacle's position.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class Map_el_MoveObstacle : MonoBehaviour
{
    /// <summary>
    /// The looping idle tween, kept so Move can stop it before the run starts.
    /// </summary>
    Tweener idle;
    // Use this for initialization
    void Start()
    {

    }

    public void Move(MapSetElement ms, MapRegion.LMRRoad type)
    {
        if(idle != null)
        {
            idle.Kill();
        }

        List<Vector3> list = new List<Vector3>();
        List<MapCube> mcList = ms.list;

        switch (type)
        {
            case MapRegion.LMRRoad.LEFT:
                // The points are gathered from the last cube to the first, so the run goes in the
                // opposite direction to the list's index order.
                for (int i = mcList.Count - 1; i >= 0 ; i--)
                {
                    list.Add(mcList[i].leftPoint.transform.position);
                }

                break;
            case MapRegion.LMRRoad.MID:
                for (int i = mcList.Count - 1; i >= 0; i--)
                {
                    list.Add(mcList[i].midPoint.transform.position);
                }
                break;
            case MapRegion.LMRRoad.RIGHT:
                for (int i = mcList.Count - 1; i >= 0; i--)
                {
                    list.Add(mcList[i].rightPoint.transform.position);
                }
                break;
            default:
                break;
        }

        transform.DOPath(list.ToArray(), 3f, PathType.CatmullRom, PathMode.Full3D, 10).OnComplete(() =>
        {
            Destroy(gameObject);
        });

        Transform child = transform.Find("Cube");
        // The spin loops without end, since SetLoops(-1) has no loop type and uses DOTween's
        // default.
        child.DOLocalRotate(Vector3.left * 360f, 4f, RotateMode.FastBeyond360).SetLoops(-1);
    }

    public void PlayPs()
    {
        GameObject go = GamePool.Spawn_碎块粒子(this, Color.red).gameObject;
        go.transform.position = transform.position;
    }

    public void Idle(Vector3[] arr)
    {
        // Yoyo on a linear path sends the obstacle through the points and back again, over and
        // over.
        idle = transform.DOPath(arr, 1f, PathType.Linear, PathMode.Full3D, 10).SetLoops(-1, LoopType.Yoyo);
    }
}
