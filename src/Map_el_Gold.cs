using UnityEngine;
using DG.Tweening;

public class Map_el_Gold : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    private void OnEnable()
    {
        Idle();
    }

    private void Idle()
    {
        // Stops the spin of an earlier use and resets the rotation so a reused coin always starts
        // its spin from the same angle.
        DOTween.Kill(transform);
        transform.localRotation = Quaternion.identity;

        // The yoyo loop turns the coin 360 degrees over 5 seconds, then turns it back the other
        // way.
        transform.DOLocalRotate(Vector3.up*360f, 5f, RotateMode.FastBeyond360).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
    }

    public void Move()
    {
        // Spawns a UI coin at the world coin's on-screen position, converted from viewport space
        // into UI-local space.
        Vector3 pos = MapController.Instance.snakeCam.WorldToViewportPoint(transform.position);
        Vector3 worldPos = RENLAVO.DDPositionAt.getPositionAt(pos.x, pos.y, true);
        wUIGold go = GamePool.SpawnUIGold_ui金币(this);
        go.transform.SetParent(MapController.Instance.UIParent);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = worldPos;
        go.DoAnimation();
    }
}
