/*
 * Makes one body segment trail the segment ahead of it by replaying that segment's recorded poses.
 * Each RecordFollow call appends the pose of mSnake to a sliding window and moves the object in
 * mFollowSnake to the oldest pose kept, so the follower lags a fixed number of calls behind.
 * CreatFollowSnake spawns the next segment at that oldest pose, registers it in the SnakeParent
 * list, recolors every segment by GamePref.sInstance.mSnakeBodyCount and leaves the trail enabled
 * only on the last entry. Both record methods share mFollowTimer.
 */
using System.Collections.Generic;
using UnityEngine;

public class SnakeFollow : MonoBehaviour {

    /// <summary>
    /// 最开始追随的蛇
    /// </summary>
    [SerializeField]
    GameObject mSnake;

    /// <summary>
    /// 后续追随的蛇
    /// </summary>
    [SerializeField]
    GameObject mFollowSnake;

    /// <summary>
    /// Poses of mSnake, oldest first; index 0 is where the follower is placed and where
    /// CreatFollowSnake spawns, so at least one record call must come before spawning.
    /// </summary>
    [SerializeField]
    List<Vector3> mFollowPosition = new List<Vector3>();

    /// <summary>
    /// Kept index-aligned with mFollowPosition; every add and remove touches both lists together.
    /// </summary>
    [SerializeField]
    List<Quaternion> mFollowRotation = new List<Quaternion>();

    /// <summary>
    /// Window length in record calls; once mFollowTimer reaches it, each RecordFollow call drops
    /// the oldest pose.
    /// </summary>
    public float mFollowCount = 6;

    /// <summary>
    /// Counts record calls and stops rising once the window is full.
    /// </summary>
    private float mFollowTimer = 0;

    public float mSnakeSpeed = 20;

    [SerializeField]
    GameObject mSnakePrefabs;

    private float mTimer = 0;

    // Use this for initialization
    void Start () {
        // The prefab comes from the parent's SnakeParent, so this object must sit directly under
        // one.
        mSnakePrefabs = transform.parent.GetComponent<SnakeParent>().GetSnakePrefab();
    }
	
	// Update is called once per frame
	void Update () {
      
    }

    /// <summary>
    /// 创建下一个跟随的蛇
    /// </summary>
    public void CreatFollowSnake()
    {
        // New objects are spawned only while the body count is below 15; above that, the call
        // still recolors segments and moves the trail.
        if (GamePref.sInstance.mSnakeBodyCount < 15)
        {
            GameObject followSnake = Instantiate(mSnakePrefabs);
            followSnake.transform.parent = transform.parent.transform;
            followSnake.transform.position = mFollowPosition[0];
            followSnake.transform.rotation = mFollowRotation[0];
            followSnake.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            // Segment names must be integers: a segment named 3 makes one named 4, and a
            // non-numeric name makes int.Parse throw a FormatException.
            followSnake.name = (int.Parse(this.name) + 1).ToString();
            mFollowSnake = followSnake;
            // Appends the new segment's own mSnake object, not its root, to the shared list, so
            // later loops over GetSnake include it.
            transform.parent.GetComponent<SnakeParent>().GetSnake().Add(followSnake.GetComponent<SnakeFollow>().mSnake);
        }

        Material material = null;

        // Material tier by body count: counts below 5 use mMaterials[0], 5 to 20 use
        // mMaterials[count / 5] (count 12 gives 12 / 5 = 2), and 21 or more use the last material;
        // counts up to 20 need at least five materials.
        if (GamePref.sInstance.mSnakeBodyCount < 21)
        {
            if (GamePref.sInstance.mSnakeBodyCount / 5 > 0)
            {
                Material tempMaterial = transform.parent.GetComponent<SnakeParent>().GetMaterials()[GamePref.sInstance.mSnakeBodyCount / 5];
                material = tempMaterial;

                // Every segment and its ChildrenSnake child get the same material, so each segment
                // needs a child with that name.
                for (int i = 0; i < transform.parent.GetComponent<SnakeParent>().GetSnake().Count; i++)
                {
                    if (i == 0)
                    {
                        transform.parent.GetComponent<SnakeParent>().GetSnake()[0].GetComponent<Renderer>().material = tempMaterial;
                        transform.parent.GetComponent<SnakeParent>().GetSnake()[0].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = tempMaterial;
                    }
                    else
                    {
                        transform.parent.GetComponent<SnakeParent>().GetSnake()[i].GetComponent<Renderer>().material = tempMaterial;
                        transform.parent.GetComponent<SnakeParent>().GetSnake()[i].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = tempMaterial;
                    }
                }
            }
            else
            {
                Material tempMaterial = transform.parent.GetComponent<SnakeParent>().GetMaterials()[0];
                material = tempMaterial;

                for (int i = 0; i < transform.parent.GetComponent<SnakeParent>().GetSnake().Count; i++)
                {
                    if (i == 0)
                    {
                        transform.parent.GetComponent<SnakeParent>().GetSnake()[0].GetComponent<Renderer>().material = tempMaterial;
                        transform.parent.GetComponent<SnakeParent>().GetSnake()[0].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = tempMaterial;
                    }
                    else
                    {
                        transform.parent.GetComponent<SnakeParent>().GetSnake()[i].GetComponent<Renderer>().material = tempMaterial;
                        transform.parent.GetComponent<SnakeParent>().GetSnake()[i].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = tempMaterial;
                    }
                }
            }
        }
        else
        {
            Material tempMaterial = transform.parent.GetComponent<SnakeParent>().GetMaterials()[transform.parent.GetComponent<SnakeParent>().GetMaterials().Length - 1];
            material = tempMaterial;

            for (int i = 0; i < transform.parent.GetComponent<SnakeParent>().GetSnake().Count; i++)
            {
                if (i == 0)
                {
                    transform.parent.GetComponent<SnakeParent>().GetSnake()[0].GetComponent<Renderer>().material = tempMaterial;
                    transform.parent.GetComponent<SnakeParent>().GetSnake()[0].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = tempMaterial;
                }
                else
                {
                    transform.parent.GetComponent<SnakeParent>().GetSnake()[i].GetComponent<Renderer>().material = tempMaterial;
                    transform.parent.GetComponent<SnakeParent>().GetSnake()[i].transform.Find("ChildrenSnake").GetComponent<Renderer>().material = tempMaterial;
                }
            }
        }

        // Only the last list entry keeps its trail, tinted with the new material and cleared of
        // old points; all earlier entries have theirs switched off.
        int snakeCount = transform.parent.GetComponent<SnakeParent>().GetSnake().Count;
        for (int i = 0; i < snakeCount; i++)
        {
            if (i == snakeCount - 1)
            {
                transform.parent.GetComponent<SnakeParent>().GetSnake()[i].transform.parent.GetComponentInChildren<TrailRenderer>().enabled = true;
                if (material != null)
                {
                    transform.parent.GetComponent<SnakeParent>().GetSnake()[i].transform.parent.GetComponentInChildren<TrailRenderer>().startColor = material.color;
                }
                transform.parent.GetComponent<SnakeParent>().GetSnake()[i].transform.parent.GetComponentInChildren<TrailRenderer>().Clear();
            }
            else
            {
                transform.parent.GetComponent<SnakeParent>().GetSnake()[i].transform.parent.GetComponentInChildren<TrailRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// 返回最开始跟随的蛇的对象
    /// </summary>
    public GameObject GetSnake()
    {
        return mSnake;
    }

    /// <summary>
    /// 最开始蛇的位置和旋转的记录
    /// </summary>
    public void RecordFollow()
    {
        mFollowPosition.Add(mSnake.transform.position);
        mFollowRotation.Add(mSnake.transform.rotation);
        // Warm-up trace with mFollowCount 6: calls 1 to 5 raise the timer to 5 and pin the
        // follower to index 0; call 6 raises it to 6 and reads index 6 - 6 = 0; from call 7 on the
        // oldest pose is dropped, six poses remain, and index 0 is the pose from five calls
        // earlier. The constants 5 and 6 match the default mFollowCount.
        if (mFollowTimer >= mFollowCount)
        {
            mFollowPosition.RemoveAt(0);
            mFollowRotation.RemoveAt(0);
            if (mFollowSnake != null)
            {
                mFollowSnake.transform.position = mFollowPosition[0];
                mFollowSnake.transform.rotation = mFollowRotation[0];
            }
        }
        else
        {
            mFollowTimer++;
            if (mFollowTimer > 5)
            {
                if (mFollowSnake != null)
                {
                    mFollowSnake.transform.position = mFollowPosition[(int)mFollowTimer - 6];
                    mFollowSnake.transform.rotation = mFollowRotation[(int)mFollowTimer - 6];
                }
            }
            else
            {
                if (mFollowSnake != null)
                {
                    mFollowSnake.transform.position = mFollowPosition[0];
                    mFollowSnake.transform.rotation = mFollowRotation[0];
                }
            }
        }
    }

    /// <summary>
    /// 当子蛇踩了油桶 还未死亡的时候记录 子蛇和父物体的轨迹
    /// </summary>
    public void RecordFollowPosRota()
    {
        // Records only; the follower is not moved here.
        mFollowPosition.Add(mSnake.transform.position);
        mFollowRotation.Add(mSnake.transform.rotation);
        // Strict comparison: with mFollowCount 6 the timer climbs to 7 and the window settles at
        // seven poses; since mFollowTimer is shared, RecordFollow afterwards stays in its trimming
        // branch.
        if (mFollowTimer > mFollowCount)
        {
            mFollowPosition.RemoveAt(0);
            mFollowRotation.RemoveAt(0);
        }
        else
        {
            mFollowTimer++;
        }
    }
}
