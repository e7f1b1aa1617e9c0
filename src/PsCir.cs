using UnityEngine;

/// <summary>
/// 圈的特效: the ring effect of the tutorial's jump; the snake plays it when it passes through
/// (tag_跳跃的圈的特效).
/// </summary>
public class PsCir : MonoBehaviour
{
    /// <summary>
    /// The ring's particles; those under this object when empty.
    /// </summary>
    public ParticleSystem[] mPs;

    public void PlayPs()
    {
        ParticleSystem[] arr = (mPs != null && mPs.Length > 0) ? mPs : GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i] == null)
            {
                continue;
            }
            arr[i].gameObject.SetActive(true);
            arr[i].Play();
        }
    }
}
