/*
 * Moves a camera forward along world z at moveMax units per second while move is set, and recycles
 * the segments in list so the scenery keeps extending ahead. Start aims 60 units ahead and begins
 * moving; SetBgTreeEnvironment calls Move again when it reuses a stopped camera.
 */
using NodeCanvas.Framework;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// 背景树摄像机移动控制器
/// </summary>
public class TreeCameraMove : MonoBehaviour
{
    public List<Transform> list;
    public Vector3 target;
    private float moveMax = 10;
    bool finsh;
    float time = 6;
    int count;
    // Start is called before the first frame update
    public bool move;//是否移动
    void Start()
    {
        target = transform.position + Vector3.forward * 60;
        Move();
    }
    private void Update()
    {
        if (move)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, moveMax * Time.deltaTime);
            // On coming within 1 unit of target, target moves 60 further and the rearmost segment
            // list[0] is placed 60 beyond the last one.
            if (Vector3.Distance(transform.position, target) < 1 && finsh == false)
            {
                finsh = true;
                target = target + Vector3.forward * 60;

                list[0].transform.position = list[list.Count - 1].transform.position + Vector3.forward * 60;
                // One swap pass carries the moved segment to the end if list was sorted by z: z
                // values 0, 60, 120 with list[0] moved to 180 become 60, 120, 180.
                for (int i = 0; i < (list.Count - 1); i++)
                {
                    if (list[i].transform.position.z > list[i + 1].transform.position.z)
                    {
                        Transform tran = list[i + 1];
                        list[i + 1] = list[i];
                        list[i] = tran;
                    }
                }
                finsh = false;
            }
        }
    }

    public void Move()
    {
        move = true;
    }
    public void Stop()
    {
        move = false;
    }
    /// <summary>
    /// 获取欧拉角
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    private Vector3 GetInspectorRotatiomValue(GameObject go)
    {
        // Uses reflection on the transform's runtime type to read a public rotationOrder property
        // and pass it to a public GetLocalEulerAngles method, returning Vector3.zero if either is
        // absent.
        Vector3 value = Vector3.zero;
        var type = go.transform.GetType();
        var properties = type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

        for (int i = 0; i < properties.Length; i++)
        {
            if (properties[i].Name == "rotationOrder")
            {
                var order = properties[i].GetValue(go.transform, null);
                var methods = type.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                for (int j = 0; j < methods.Length; j++)
                {
                    if (methods[j].Name == "GetLocalEulerAngles")
                    {
                        var localAngle = methods[j].Invoke(go.transform, new object[] { order });
                        value = (Vector3)localAngle;
                        break;
                    }
                }
                break;
            }
        }
        return value;
    }

}
