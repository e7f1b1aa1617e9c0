using DG.Tweening;
using UnityEngine;

/// <summary>
/// The UI coin that flies to the coin counter when the snake eats a coin (or breaks a cube that
/// gives one), then goes back to GamePool.
/// </summary>
public class wUIGold : MonoBehaviour
{
    /// <summary>
    /// 飞行时间
    /// </summary>
    private const float mFlyTime = 0.5f;

    /// <summary>
    /// Flies from where it was placed to MapController.Instance.UICoin and gives itself back on
    /// arrival (at once if there is no counter).
    /// </summary>
    public void DoAnimation()
    {
        if (MapController.Instance == null || MapController.Instance.UICoin == null)
        {
            GamePool.Despawn(this);
            return;
        }
        transform.DOMove(MapController.Instance.UICoin.position, mFlyTime).SetEase(Ease.Linear).OnComplete(() =>
        {
            GamePool.Despawn(this);
        });
    }
}
