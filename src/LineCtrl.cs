/*
 * While mIsCreateThrowingObject is set, each frame builds a projectile arc from this transform's
 * position and facing, draws it with the LineRenderer and puts the xiangiu marker on its last
 * point. GetV3 steps the arc in time increments of t and ray-casts each new segment against layer
 * 12 to cut the arc at the first hit. It stores that hit's MapCube point for GetTriggerGameObject
 * to return.
 */
using UnityEngine;
using System.Collections.Generic;
//抛物线线条控制器
//知道物理公式，有初速度、加速度和时间，可以求得任意一点的速度、位移等等。
//有一个物体做平抛运动，飞行时间为t，则竖直位移：h=竖直速度vy乘以t，水平位移：s=初速度v0乘以t，合速度：v=根号下（vy^2+v0^2）即勾股定理。

//设物体初速度为v0，从抛出点O开始，经时间t到达A点。以O为原点，OA所在直线为横坐标，竖直向下为纵坐标（若向上为正方向的话，结果需加负号）建立坐标系。
//易知，A点位置坐标x=v0t,y=1/2gt^2;速度方向与竖直方向成a夹角，tana=x/y=水平速度/竖直速度=v0/gt。
//速度v=根号下（（v0）^2+（vy）^2）=根号下（（v0）^2+（gt）^2），速度方向tana=v0/gt。
public class LineCtrl : MonoBehaviour
{
    public LineRenderer line;
    public Transform xiangiu;
    //水平速度m/s
    public float speed;
    //刻度精度s
    public float t;
    public bool mIsCreateThrowingObject;
    private Transform mTriggerGameObject;       //抛物线触发的游戏物体
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (mIsCreateThrowingObject)
        {
            line.gameObject.SetActive(true);
            xiangiu.gameObject.SetActive(true);
            List<Vector3> lines = GetV3();
            line.positionCount = lines.Count;
            line.SetPositions(lines.ToArray());
            // GetV3 always returns at least the start point, so this index is valid.
            xiangiu.position = lines[lines.Count - 1];

        }
    }

    public List<Vector3> GetV3()
    {
        List<Vector3> lines = new List<Vector3>();
        //添加水平速度向量 
        Vector3 a = new Vector3(transform.forward.x, 0, transform.forward.z).normalized;

        // Vector3.Angle is unsigned, so v is never negative; for example, speed 10 at 30° gives
        // h≈8.66 and v=5.
        float angle = Vector3.Angle(transform.forward, a);
        //水平速度
        float h = Mathf.Cos(angle / 180 * Mathf.PI) * speed;
        //竖直初速度
        float v = Mathf.Sin(angle / 180 * Mathf.PI) * speed;
        //计算出轨迹坐标集合
        for (int i = 0; i < 1000; i++)
        {
            //水平位移公式：x=v0*t;
            //竖直位移公式：y=v0t+1/2gt^2;Vt = v0 + at
            Vector3 v3 = transform.position + h * t * i * a + (v + (v + Physics.gravity.y * i*t)) / 2 * t * i * Vector3.up;
            lines.Add(v3);
            // Hit tests begin once three points exist, each covering only the newest segment; with
            // no hit in 1000 steps the whole arc is returned and mTriggerGameObject keeps its
            // previous value.
            if (i > 1)
            {
                RaycastHit hit;
                Vector3 segment = lines[lines.Count - 1] - lines[lines.Count - 2];
                //射线检测碰撞 找到结束点
                if (Physics.Raycast(lines[lines.Count - 2], segment, out hit, segment.magnitude, 1 << 12))
                {
                    //检测碰撞的射线的点转换为结束点
                    lines[lines.Count - 1] = hit.point;
                    if (hit.collider != null)
                    {
                        if (hit.collider.gameObject.transform.parent.GetComponent<MapCube>() != null)
                        {
                            mTriggerGameObject = hit.collider.gameObject.transform.parent.GetComponent<MapCube>().point;
                        }
                        else
                        {
                            mTriggerGameObject = null;
                        }
                    }

                    break;
                }
            }
        }
        return lines;
    }

    public void SetIsCreateThrowingObject(bool aIsCreateThrowingObject)
    {
        mIsCreateThrowingObject = aIsCreateThrowingObject;
    }

    public UnityEngine.Transform GetTriggerGameObject()
    {
        return mTriggerGameObject;
    }
}
