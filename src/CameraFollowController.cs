/*
 * Eases this camera toward the pose of the camera held by the first snake segment under its
 * SnakeParent parent, but only after SetIsFollow(true), since mIsFollow starts false.
 */
using UnityEngine;

/// <summary>
/// 摄像机跟随控制器
/// </summary>
public class CameraFollowController : MonoBehaviour
{
    private bool mIsFollow;   // 是否跟随
    private float mFollowSpeed = 10.0f;       // 跟随速度

    void Start()
    {

    }

    void FixedUpdate()
    {
        if (mIsFollow)
        {
            // The lerp factor is mFollowSpeed times the step time: with 10 and a 0.02 s fixed
            // step, each step closes 20% of the remaining gap in position and rotation.
            transform.position = Vector3.Lerp(transform.position,
                transform.parent.GetComponent<SnakeParent>().GetSnake()[0].GetComponent<SnakeController>().GetCamera().transform.position,
                mFollowSpeed * Time.deltaTime);
            transform.rotation = Quaternion.Lerp(transform.rotation,
                transform.parent.GetComponent<SnakeParent>().GetSnake()[0].GetComponent<SnakeController>().GetCamera().transform.rotation,
                mFollowSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// 设置摄像机跟随状态
    /// </summary>
    /// <param name="aIsFollow"></param>
    public void SetIsFollow(bool aIsFollow)
    {
        mIsFollow = aIsFollow;
    }
}
