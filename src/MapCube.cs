/*
 * Represents one 1.8-unit track cell that links to the previous cell and carries pickups and
 * obstacles. eInit must run first: it looks up the CubeBox child and its marker transforms, which
 * every other method reads. The positioning methods place a cell at the front cell's tail and
 * either copy, accumulate or correct rotation, so a chain of cells forms straights, curves or
 * right-angle turns. The Func_ methods spawn coins, batteries, food, triggers and obstacles at the
 * left, middle or right markers. Spawning depends on MapController.Instance, MapPoolManager and
 * GamePool.
 */
using RENLAVO;
using UnityEngine;
/// <summary>
/// 最小单位格
/// </summary>
public class MapCube : MonoBehaviour
{

    #region Transform

    /// <summary>
    /// The CubeBox child found in eInit. It holds the marker transforms, and SetCubeScale resizes
    /// it.
    /// </summary>
    public Transform Cube;
    /// <summary>
    /// X旋转值
    /// </summary>
    [HideInInspector]
    public float xRotate;
    /// <summary>
    /// Y旋转值
    /// </summary>
    [HideInInspector]
    public float yRotate;
    /// <summary>
    /// 格子大小
    /// </summary>
    [HideInInspector]
    public int scale;
    /// <summary>
    /// 中心点
    /// </summary>
    public Transform point;
    /// <summary>
    /// 尾巴节点
    /// </summary>
    public Transform tail;
    /// <summary>
    /// Looked up under CubeBox by eInit; null if that child is absent.
    /// </summary>
    public Transform left;
    public Transform right;
    /// <summary>
    /// 格子中点
    /// </summary>
    public Transform midPoint;
    /// <summary>
    /// 格子左点
    /// </summary>
    public Transform leftPoint;
    /// <summary>
    /// 格子右点
    /// </summary>
    public Transform rightPoint;
    /// <summary>
    /// 该格子 是否已经摆放其他东西
    /// </summary>
    public bool isUse;
    /// <summary>
    /// 是否已经摆放了 new Sprite
    /// </summary>
    private bool isHave;
    /// <summary>
    /// 是否是向左转
    /// </summary>
    public bool isTurnLeft;
    /// <summary>
    /// 是否是向做转
    /// </summary>
    public bool isTurnRight;
    /// <summary>
    /// 是否是转弯结束
    /// </summary>
    public bool isTurnOver;
    /// <summary>
    /// 这个格子是否不能放置物品
    /// </summary>
    public bool cantSet;
    /// <summary>
    /// 设置在左边
    /// </summary>
    public bool setLeft;
    /// <summary>
    /// 设置在右边
    /// </summary>
    public bool setRight;
    /// <summary>
    /// 设置在中间
    /// </summary>
    public bool setMid;
    /// <summary>
    /// The three Set_ flags below are read only by Func_教程初始化 and act independently, so one cell
    /// can get both coins and an obstacle.
    /// </summary>
    [Space(20)]
    public bool Set_放置一个障碍;
    public bool Set_左边放置一个金币;
    public bool Set_右边放置一个金币;

    #endregion Transform


    #region 生成和 初始化
    /// <summary>
    /// 一个格子 初始化
    /// </summary>
    public void eInit(MapRegion belongToRegion)
    {
        // Marker lookups are relative to CubeBox, so the prefab needs that child with tail, point,
        // midPoint, leftPoint and rightPoint beneath it.
        Cube = transform.Find("CubeBox");
        tail = Cube.Find("tail");
        left = Cube.Find("left");
        right = Cube.Find("right");
        point = Cube.Find("point");

        transform.SetParent(belongToRegion.transform);
        scale = 1;

        midPoint = Cube.Find("midPoint");    //格子中点
        leftPoint = Cube.Find("leftPoint");  //格子左点
        rightPoint = Cube.Find("rightPoint"); //格子右点
    }

    /// <summary>
    /// 设置格子大小
    /// </summary>
    /// <param name="factor"></param>
    public void SetCubeScale(int factor)
    {
        // Zero hides the cell by collapsing CubeBox. Any other factor restores the 1.8 × 0.2 × 1.8
        // size, so scale only ever holds 0 or 1.
        if (factor == 0)
        {
            Cube.localScale = Vector3.zero;
            scale = 0;
        }
        else
        {
            Cube.localScale = new Vector3(1.8f, 0.2f, 1.8f);
            scale = 1;
        }
    }

    public void Set_Parent_Pos(Transform parent, int index, MapRegion.LMRRoad type)
    {
        transform.SetParent(parent);
        float x = 0;
        switch (type)
        {
            case MapRegion.LMRRoad.LEFT:
                // LEFT and RIGHT sit at ±GameData.roadDistance; an unlisted lane keeps x at 0.
                x = -GameData.roadDistance;
                break;
            case MapRegion.LMRRoad.MID:
                x = 0;
                break;
            case MapRegion.LMRRoad.RIGHT:
                x = GameData.roadDistance;
                break;
            default:
                break;
        }
        // Cells abut at 1.8-unit spacing along local z, e.g. index 3 gives z = 5.4.
        transform.localPosition = new Vector3(x, 0, 1.8f * index);
    }

    /// <summary>
    /// 设置位置
    /// </summary>
    public void Set_Pos_CubeRot_曲线(Vector3 _pos, Quaternion _rot)
    {
        transform.position = _pos;
        Cube.rotation = _rot;
    }
    /// <summary>
    /// 设置位置
    /// </summary>
    public void Set_Pos_Rot_yRotate_曲线(Vector3 _pos, Quaternion _rot, float _yRotate)
    {
        transform.position = _pos;
        transform.rotation = _rot;
        yRotate = _yRotate;
    }
    /// <summary>
    /// 设置位置
    /// </summary>
    public void Set_Pos_Rot_xyRot_直线(MapCube last)
    {
        // Continues a straight: starts at the previous cell's tail and copies its rotation and
        // both accumulated angles.
        transform.position = last.tail.transform.position;
        transform.rotation = last.transform.rotation;
        yRotate = last.yRotate;
        xRotate = last.xRotate;
    }
    /// <summary>
    /// 设置位置
    /// </summary>
    public void Set_Pos_直线(Vector3 _pos)
    {
        transform.position = _pos;
    }
    public void Set_Pos_直线_x(Vector3 _pos, Quaternion rot)
    {
        transform.position = _pos;
        transform.rotation = rot;
    }

    /// <summary>
    /// 通过前一个格子 确定自己方向和位置
    /// </summary>
    /// <param name="front"></param>
    /// <param name="upDown"></param>
    /// <param name="rightLeft"></param>
    public void SetByFront_Pos_Rot_曲线(MapCube front, float upDown, float rightLeft)
    {
        // Angles accumulate along the chain, e.g. front xRotate 10 with upDown 2 gives 12. Each
        // step adds its bend to the total so far.
        xRotate = front.xRotate + upDown;
        yRotate = front.yRotate + rightLeft;

        // Rotation is rebuilt from the totals as pitch about X composed with yaw about Y. The _1
        // variant composes them the other way, which differs whenever both are nonzero.
        transform.localRotation = Quaternion.AngleAxis(xRotate, Vector3.right);
        transform.localRotation *= Quaternion.AngleAxis(yRotate, Vector3.up);
        // World position is the front tail, while rotation is set in local space relative to the
        // parent.
        transform.position = front.tail.position;
    }

    /// <summary>
    /// 通过前一个格子 确定自己方向和位置
    /// </summary>
    /// <param name="front"></param>
    /// <param name="upDown"></param>
    /// <param name="rightLeft"></param>
    public void SetByFront_Pos_Rot_曲线(MapCube front, float upDown, float rightLeft, MapRegion.LMRRoad lmr)
    {
        xRotate = front.xRotate + upDown;
        yRotate = front.yRotate + rightLeft;

        transform.localRotation = Quaternion.AngleAxis(xRotate, Vector3.right);
        transform.localRotation *= Quaternion.AngleAxis(yRotate, Vector3.up);
        // Keeps the tail's y and z but snaps x to a lane: LEFT gives -roadDistance, MID gives 0
        // and any other value gives +roadDistance.
        Vector3 lanePos = front.tail.position;
        if (lmr == MapRegion.LMRRoad.LEFT)
        {
            lanePos = new Vector3(-GameData.roadDistance, lanePos.y, lanePos.z);
        }
        else if (lmr == MapRegion.LMRRoad.MID)
        {
            lanePos = new Vector3(0, lanePos.y, lanePos.z);
        }
        else { lanePos = new Vector3(GameData.roadDistance, lanePos.y, lanePos.z); }
        transform.position = lanePos;
    }

    public void SetByFront_Pos_Rot_修正成直线Updown(MapCube front, float upDown)
    {
        // eulerAngles.y is in [0, 360). For y in (0, 180) the bend is applied about the down axis,
        // for y in [180, 360) about the up axis, and y exactly 0 adds nothing. The bend is
        // multiplied onto this cell's existing rotation.
        if (front.transform.rotation.eulerAngles.y < 180)
        {
            if (front.transform.rotation.eulerAngles.y > 0)
            {
                transform.rotation *= Quaternion.AngleAxis(upDown, Vector3.down);
            }
        }
        else if (front.transform.rotation.eulerAngles.y < 360)
        {
            transform.rotation *= Quaternion.AngleAxis(upDown, Vector3.up);
        }
        transform.position = front.tail.position;
    }

    public void SetByFront_Pos_Rot_修正成直线(MapCube front, float upDown, float rightLeft)
    {
        // A front pitch in (0, 180) or (180, 360) gets a correction about the left or right axis
        // respectively. Only a pitch of exactly 0 marks isRotPSame and lets the yaw correction
        // below run; exactly 180 gets neither.
        bool isRotPSame = false;
        if (front.transform.rotation.eulerAngles.x < 180)
        {
            if (front.transform.rotation.eulerAngles.x > 0)
            {
                transform.rotation *= Quaternion.AngleAxis(rightLeft, Vector3.left);
            }
            else
            {
                isRotPSame = true;
            }
        }
        else if (front.transform.rotation.eulerAngles.x > 180)
        {
            if (front.transform.rotation.eulerAngles.x < 360)
            {
                transform.rotation *= Quaternion.AngleAxis(rightLeft, Vector3.right);
            }
            else
            {
                isRotPSame = true;
            }
        }

        if (isRotPSame)
        {
            if (front.transform.rotation.eulerAngles.y < 180)
            {
                if (front.transform.rotation.eulerAngles.y > 0)
                {
                    transform.rotation *= Quaternion.AngleAxis(upDown, Vector3.down);
                }
            }
            else if (front.transform.rotation.eulerAngles.y < 360)
            {
                transform.rotation *= Quaternion.AngleAxis(upDown, Vector3.up);
            }
        }

        transform.position = front.tail.position;
    }

    public void SetByFront_Pos_Rot_修正成直线leftright(MapCube front, float rightLeft)
    {
        // Same pitch correction as above without the yaw fallback; the position always moves to
        // the front tail.
        if (front.transform.rotation.eulerAngles.x < 180)
        {
            if (front.transform.rotation.eulerAngles.x > 0)
            {
                transform.rotation *= Quaternion.AngleAxis(rightLeft, Vector3.left);
            }
        }
        else if (front.transform.rotation.eulerAngles.x > 180)
        {
            if (front.transform.rotation.eulerAngles.x < 360)
            {
                transform.rotation *= Quaternion.AngleAxis(rightLeft, Vector3.right);
            }
        }
        transform.position = front.tail.position;
    }
    /// <summary>
    /// 通过前一个格子 确定自己方向和位置
    /// </summary>
    /// <param name="front"></param>
    /// <param name="upDown"></param>
    /// <param name="rightLeft"></param>
    public void SetByFront_Pos_Rot_曲线_1(MapCube front, float upDown, float rightLeft)
    {
        xRotate = front.xRotate + upDown;
        yRotate = front.yRotate + rightLeft;

        // Yaw is applied before pitch here, the reverse of SetByFront_Pos_Rot_曲线.
        transform.localRotation = Quaternion.AngleAxis(yRotate, Vector3.up);
        transform.localRotation *= Quaternion.AngleAxis(xRotate, Vector3.right);
        transform.position = front.tail.position;
    }

    /// <summary>
    /// 通过前一个格子 确定自己方向和位置
    /// </summary>
    /// <param name="front"></param>
    public void SetByFront_Pos_直线(MapCube front)
    {
        // Moves only; the cell keeps whatever rotation it already had.
        transform.position = front.tail.position;
    }

    public void SetByFront_Pos_直线_z(MapCube front, Quaternion rot)
    {
        transform.position = front.tail.position;
        transform.rotation = rot;
    }


    #endregion 生成和 初始化

    public void Func_实例化newSprite()
    {
        // isHave limits each cell to one newSprite for its lifetime.
        if (isHave)
        {
            return;
        }
        // cirIndex mod 5 picks the prefab: starting from 1 the sequence is prefab1, 2, 3, 4, 5,
        // then prefab1 again. The counter is shared by all cells.
        if (MapController.Instance.cirIndex % 5 == 1)
        {
            GameObject one = GameObject.Instantiate(MapController.Instance.prefab_newSprite1, transform);
        }
        else if (MapController.Instance.cirIndex % 5 == 2)
        {
            GameObject one = GameObject.Instantiate(MapController.Instance.prefab_newSprite2, transform);
        }
        else if (MapController.Instance.cirIndex % 5 == 3)
        {
            GameObject one = GameObject.Instantiate(MapController.Instance.prefab_newSprite3, transform);
        }
        else if (MapController.Instance.cirIndex % 5 == 4)
        {
            GameObject one = GameObject.Instantiate(MapController.Instance.prefab_newSprite4, transform);
        }
        else if (MapController.Instance.cirIndex % 5 == 0)
        {
            GameObject one = GameObject.Instantiate(MapController.Instance.prefab_newSprite5, transform);
        }
        MapController.Instance.cirIndex++;
        isHave = true;
    }

    /// <summary>
    /// 再生初始化
    /// </summary>
    public void ResetInit()
    {
        // Restores the visible size after the cell is reused, since SetCubeScale(0) may have
        // collapsed it.
        SetCubeScale(1);
    }

    //设置转弯标志
    public void Func_设置直角转弯()
    {
        // Only one marker is spawned: left turn wins over turn-over, which wins over right turn.
        // The prefab is loaded by name on every call.
        if (isTurnLeft)
        {
            GameObject one = DDResourcesDD.Load<GameObject>("Trrigertag_转左");
            GameObject.Instantiate(one, transform);
        }
        else if (isTurnOver)
        {
            GameObject one = DDResourcesDD.Load<GameObject>("Trrigertag_转弯完成");
            GameObject.Instantiate(one, transform);
        }
        else if (isTurnRight)
        {
            GameObject one = DDResourcesDD.Load<GameObject>("Trrigertag_转右");
            GameObject.Instantiate(one, transform);
        }
    }

    void OnDrawGizmos()
    {
    }

    /// <summary>
    /// 创建静态障碍
    /// </summary>
    private void CreatStaticObstacle()
    {

    }
    /// <summary>
    /// 创建金币
    /// </summary>
    /// <param name="pos"></param>
    private void CreatGold(Vector3 pos)
    {
        if (MapPoolManager.Instance == null)
        {
            DDLog.Log(new object[] { "xxxxxxxxxxxxxxxxxx" });
        }
        // The coin comes from the pool, is parented to this cell and is placed at a world
        // position.
        Map_el_Gold gold = MapPoolManager.Instance.mPoolSpawnGold();
        gold.transform.SetParent(transform);
        gold.transform.position = pos;
    }

    private void CreatFood(Vector3 pos)
    {
        Map_el_Food food = GamePool.SpawnFood_食物(this);
        food.transform.SetParent(transform);
        food.transform.position = pos;
        // Zeroing local rotation aligns the food with the cell's tilt after parenting.
        food.transform.localRotation = Quaternion.identity;
    }

    private void CreatBaterry(Vector3 pos)
    {
        Map_el_Baterry bat;
        if (Random.value < 0.70f)//70%
        {
            bat = GamePool.SpawnGreenBaterry_绿电池(this);
        }
        else//30%
        {
            bat = GamePool.SpawnRedBaterry_红电池(this);
        }
        bat.transform.SetParent(transform);
        bat.transform.position = pos;
    }

    private void CreatMoveObstacle(Vector3 pos)
    {
    }

    public void Func_一格子随机金币()
    {
        // One draw splits the outcomes: 20% each for mid, left or right alone, 10% each for
        // mid+left, left+right or mid+right, and 10% for all three. For example, v = 0.65 gives
        // mid+left.
        float v = Random.value;
        if (v < 0.2f)
        {
            CreatGold(midPoint.position);
        }
        else if (v < 0.4f)
        {
            CreatGold(leftPoint.position);
        }
        else if (v < 0.6f)
        {
            CreatGold(rightPoint.position);
        }
        else if (v < 0.7f)
        {
            CreatGold(midPoint.position);
            CreatGold(leftPoint.position);
        }
        else if (v < 0.8f)
        {
            CreatGold(leftPoint.position);
            CreatGold(rightPoint.position);
        }
        else if (v < 0.9f)
        {
            CreatGold(midPoint.position);
            CreatGold(rightPoint.position);
        }
        else
        {
            CreatGold(midPoint.position);
            CreatGold(leftPoint.position);
            CreatGold(rightPoint.position);
        }
    }

    public void Func_一格子随机能量()
    {
        // Roughly even split between mid (v < 0.33), left (v < 0.66) and right.
        float v = Random.value;
        if (v < 0.33f)
        {
            CreatBaterry(midPoint.position);
        }
        else if (v < 0.66f)
        {
            CreatBaterry(leftPoint.position);
        }
        else if (v < 1.0f)
        {
            CreatBaterry(rightPoint.position);
        }
    }

    public void Func_一格子随机食物()
    {
        float v = Random.value;
        if (v < 0.33f)
        {
            CreatFood(midPoint.position);
        }
        else if (v < 0.66f)
        {
            CreatFood(leftPoint.position);
        }
        else if (v < 1.0f)
        {
            CreatFood(rightPoint.position);
        }
    }

    public void Func_左边摆放金币()
    {
        CreatGold(leftPoint.position);
    }

    public void Func_右边摆放金币()
    {
        CreatGold(rightPoint.position);
    }
    public void Func_中间摆放金币()
    {
        CreatGold(midPoint.position);
    }

    public void Func_在一个格子里面补充()
    {

    }

    public void Func_放置动态障碍(MapSetElement ms)
    {
        // Init(ms) runs before the trigger is reset to the cell's origin and rotation.
        Map_el_MoveObstacleTrigger trigeer = GamePool.SpawnMot_动态障碍触发器(this);
        trigeer.transform.SetParent(transform);
        trigeer.Init(ms);
        trigeer.transform.localPosition = Vector3.zero;
        trigeer.transform.localRotation = Quaternion.identity;
    }
    public Map_el_DropObstacleTrigger Func_放置掉落障碍()
    {
        // Returned so the caller can configure the drop trigger after it is placed at the cell's
        // origin.
        Map_el_DropObstacleTrigger trigger = GamePool.SpawnMot_掉落障碍触发器(this);
        trigger.transform.SetParent(transform);
        trigger.transform.localPosition = Vector3.zero;
        trigger.transform.localRotation = Quaternion.identity;
        return trigger;
    }
    public void Func_放置静态障碍(MapCube startCube)
    {
        // Instantiated as a child of this cell rather than drawn from a pool; Init_可碎 receives the
        // given start cell.
        Map_el_StaticObstacle obstacle = GameObject.Instantiate(MapController.Instance.prefab_obstacle, transform);
        obstacle.Init_可碎(startCube);
    }

    public void Func_放置静态不可碎障碍()
    {
        Map_el_StaticObstacle obstacle = GameObject.Instantiate(MapController.Instance.prefab_obstacle, transform);
        obstacle.Init_不可碎();
    }

    public void Func_教程放置障碍()
    {
        Map_el_StaticObstacle obstacle = GameObject.Instantiate(MapController.Instance.prefab_obstacle, transform);
        obstacle.InitBlackOb();
    }

    public void Func_教程左边放置金币()
    {
        Func_左边摆放金币();
    }

    public void Func_教程右边放置金币()
    {
        Func_右边摆放金币();
    }

    public void Func_教程初始化()
    {
        // Each ticked Set_ flag places its item; unticked cells stay empty.
        if (Set_左边放置一个金币)
        {
            Func_教程左边放置金币();
        }

        if (Set_右边放置一个金币)
        {
            Func_教程右边放置金币();
        }

        if (Set_放置一个障碍)
        {
            Func_教程放置障碍();
        }
    }
    void Start()
    {

    }
}
